/*
 * Declares provider calls used by Ajax handlers: route and city lookups, transaction and inquiry
 * lists by product, and edits to order remarks and site notes addressed by AutoId.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 前台及后台Ajax处理：导航路由验证、城市区域、商品成交记录
    /// </summary>
    public partial interface IDataProvider
    {
        DataSet GetNavTypeByRouteName(string routeName);
        DataSet GetCityAreaListByCityName(string cityName);
        DataSet GetTransActionRecord(int proId);
        DataSet GetProInquiryByProId(int proId);
        int EditOrderMemberRemarks(int AutoId, string MemberRemarks);
        int EditSiteNote(int AutoId, string MemberId, string Title, string Content);
        int EditReSiteNoteIsOld(int AutoId, string MemberId);
    }
}
