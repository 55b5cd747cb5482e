/*
 * Declares provider operations for operator history messages, product inquiries, shortage replies,
 * and site notes with their replies. Overloads taking an AutoId address one record, while those
 * taking an entity carry its fields.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 客户反馈：操作员历史留言、商品咨询、缺货登记回复、站内短信
    /// </summary>
    public partial interface IDataProvider
    {
        DataSet GetMemberHistoryMessage(int AutoId);
        DataSet GetMemberHistoryMessage(HistoryMessage hm);
        int EditMemberHistoryMessage(HistoryMessage hm);

        DataSet GetProInquiry(int AutoId);
        DataSet GetProInquiry(ProInquiry pi);
        DataSet SearchProInquiry(ProInquiry pi);
        int ReplyProInquiry(ProInquiry pi);
        int DelProInquiry(int AutoId);

        int ReplyItemShortage(ItemShortage IS);

        DataSet SearchSiteNote(SiteNote sn);
        int DelSiteNote(int AutoId);
        DataSet SearchReSiteNote(ReSiteNote rsn);
        DataSet GetReSiteNote(int AutoId);
        int AddReSiteNote(ReSiteNote rsn);
        int DelReSiteNote(int AutoId);
    }
}
