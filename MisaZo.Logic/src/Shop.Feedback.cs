/*
 * Customer-feedback operations for the back office: an operator's message history, product
 * inquiries and their replies, replies to stock-shortage registrations, and site notes between
 * operators and members. Most methods forward to the provider unchanged, and ids given as strings
 * are parsed with Util.ChangeStrToInt first. GetReSiteNote is the exception: it turns the first
 * returned row into a ReSiteNote object.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;
using MisaZo.Plugin;
using System.Web.UI.WebControls;

namespace MisaZo.Logic
{
    /// <summary>
    /// 客户反馈：操作员历史留言、商品咨询、缺货登记回复、站内短信
    /// </summary>
    public partial class Shop
    {
        #region 历史留言
        public static DataSet GetMemberHistoryMessage(int AutoId)
        {
            return provider.GetMemberHistoryMessage(AutoId);
        }

        public static DataSet GetMemberHistoryMessage(HistoryMessage hm)
        {
            return provider.GetMemberHistoryMessage(hm);
        }

        public static int EditMemberHistoryMessage(HistoryMessage hm)
        {
            return provider.EditMemberHistoryMessage(hm);
        }
        #endregion

        #region 商品咨询
        public static DataSet GetProInquiry(int AutoId)
        {
            return provider.GetProInquiry(AutoId);
        }

        public static DataSet GetProInquiry(ProInquiry pi)
        {
            return provider.GetProInquiry(pi);
        }

        public static DataSet SearchProInquiry(ProInquiry pi)
        {
            return provider.SearchProInquiry(pi);
        }

        public static int ReplyProInquiry(ProInquiry pi)
        {
            return provider.ReplyProInquiry(pi);
        }

        public static int DelProInquiry(string AutoId)
        {
            // The string id is parsed before the delete, and the provider's return value is passed
            // back unchanged.
            return provider.DelProInquiry(Util.ChangeStrToInt(AutoId));
        }
        #endregion

        #region 缺货登记回复
        public static int ReplyItemShortage(ItemShortage IS)
        {
            return provider.ReplyItemShortage(IS);
        }
        #endregion

        #region 站内短信
        public static DataSet SearchSiteNote(SiteNote sn)
        {
            return provider.SearchSiteNote(sn);
        }

        public static int DelSiteNote(string AutoId)
        {
            return provider.DelSiteNote(Util.ChangeStrToInt(AutoId));
        }

        public static DataSet SearchReSiteNote(ReSiteNote rsn)
        {
            return provider.SearchReSiteNote(rsn);
        }

        /// <summary>
        /// 读取一条发给会员的站内短信；没有该记录时各属性保持默认值
        /// </summary>
        public static ReSiteNote GetReSiteNote(int AutoId)
        {
            // The object is created before the lookup, so a missing record still yields a non-null
            // ReSiteNote. Callers can tell a missing note from a real one only by its empty
            // fields. AutoId is never copied from the row, but the caller already holds it.
            ReSiteNote rsn = new ReSiteNote();
            using (DataSet ds = provider.GetReSiteNote(AutoId))
            {
                if (Util.CheckDataSet(ds))
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // Each column is read with ToString and, where needed, converted with a Util
                    // helper. A DBNull value therefore arrives as an empty string, and the mapping
                    // does not depend on the database column types.
                    rsn.MemberId = dr["MemberId"].ToString();
                    rsn.OperatorId = dr["OperatorId"].ToString();
                    rsn.Title = dr["Title"].ToString();
                    rsn.Content = dr["Content"].ToString();
                    rsn.IsOld = Util.ChangeStrToBool(dr["IsOld"].ToString());
                    rsn.AddingTime = Util.ConvertToDateTime(dr["AddingTime"].ToString());
                }
            }
            return rsn;
        }

        public static int AddReSiteNote(ReSiteNote rsn)
        {
            return provider.AddReSiteNote(rsn);
        }

        public static int DelReSiteNote(int AutoId)
        {
            return provider.DelReSiteNote(AutoId);
        }
        #endregion
    }
}
