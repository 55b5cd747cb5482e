/*
 * Renders member-centre fragments for the member whose ID MisaZoCookie.ReadMemberId returns: sent
 * or received site notes, one note's details, the point log, product inquiries and referred
 * members. Paged lists take the Page request parameter, falling back to 1 when it is not positive,
 * and ask for 16 rows. They report the total through an out parameter, filled by a second query
 * with ColumnList set to count(*). List rows become ul blocks of li cells with col classes, and
 * titles, contents and remarks are HTML-encoded. A query with no usable data adds nothing, leaving
 * an empty string or a count of 0.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Html
{
    public partial class HtmlUser
    {
        #region 站内短信
        /// <summary>
        /// 会员发出的(isReply为false)或收到的(isReply为true)站内短信列表
        /// </summary>
        public static string GetUserSiteNoteList(bool isReply, out int recordCount)
        {
            recordCount = 0;
            StringBuilder sb = new StringBuilder();
            // Any result of 0 or below falls back to page 1. For example, Page=-3 gives 1 and
            // Page=4 gives 4.
            int pageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            // Two passes build the same filter. Pass 0 uses ColumnList * to fetch the page rows,
            // and pass 1 sends count(*) to get the total for the pager.
            for (int n = 0; n < 2; n++)
            {
                DataSet ds;
                // isReply picks the received-note query (ReSiteNote with GetMemberReSiteNote);
                // otherwise the sent-note query (SiteNote with GetMemberSiteNote) runs. Both are
                // filtered by the cookie's member ID.
                if (isReply)
                {
                    ReSiteNote rsn = new ReSiteNote();
                    rsn.MemberId = MisaZoCookie.ReadMemberId();
                    rsn.ColumnList = n == 0 ? "*" : "count(*)";
                    rsn.PageSize = 16;
                    rsn.PageIndex = pageIndex;
                    ds = MisaZo.Logic.Shop.GetMemberReSiteNote(rsn);
                }
                else
                {
                    SiteNote sn = new SiteNote();
                    sn.MemberId = MisaZoCookie.ReadMemberId();
                    sn.ColumnList = n == 0 ? "*" : "count(*)";
                    sn.PageSize = 16;
                    sn.PageIndex = pageIndex;
                    ds = MisaZo.Logic.Shop.GetMemberSiteNote(sn);
                }
                // The using block disposes this pass's DataSet even when continue leaves the block
                // early.
                using (ds)
                {
                    // A pass without usable data is skipped. On pass 1 this leaves recordCount at
                    // 0.
                    if (!Util.CheckDataSet(ds))
                    {
                        continue;
                    }
                    if (n == 1)
                    {
                        // The count query returns one cell. For example, 37 notes give recordCount
                        // 37, which the page writers pass to ReplacePageList.
                        recordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                        continue;
                    }
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string id = dr["AutoId"].ToString();
                        sb.Append("<ul>\r\n");
                        // Type=Re is the flag GetUserSiteNoteDetails checks to load the note from
                        // the received-note side.
                        sb.Append("<li class=\"col1\"><a href=\"/Center/UserSiteNoteDetails.aspx?Id=" + id + (isReply ? "&Type=Re" : "") + "\">" + HttpUtility.HtmlEncode(dr["Title"].ToString()) + "</a></li>\r\n");
                        sb.Append("<li class=\"col2\">" + Util.ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy-MM-dd HH:mm") + "</li>\r\n");
                        sb.Append("<li class=\"col3\">");
                        if (isReply)
                        {
                            sb.Append("<a href=\"/Center/UserAddReSiteNote.aspx?Id=" + id + "\">回复</a> ");
                        }
                        // The script call gets the note ID and the action name, and received notes
                        // use DelReSiteNote.
                        sb.Append("<a href=\"javascript:DelSiteNote(" + id + ",'" + (isReply ? "DelReSiteNote" : "DelSiteNote") + "')\">删除</a></li>\r\n");
                        sb.Append("</ul>\r\n");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 一条站内短信(Type=Re为收到的)，只显示属于当前会员的
        /// </summary>
        public static string GetUserSiteNoteDetails()
        {
            // A received note loads straight into a ReSiteNote. A sent note's row is copied into
            // the same object, so one ownership check and one rendering path serve both kinds.
            int id = Util.GetPageParamsAndToInt("Id");
            ReSiteNote rsn = new ReSiteNote();
            bool isReply = Util.GetPageParams("Type") == "Re";
            if (isReply)
            {
                rsn = MisaZo.Logic.Shop.GetReSiteNote(id);
            }
            else
            {
                using (DataSet ds = MisaZo.Logic.Shop.GetSiteNote(id))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        rsn.MemberId = dr["MemberId"].ToString();
                        rsn.Title = dr["Title"].ToString();
                        rsn.Content = dr["Content"].ToString();
                        rsn.AddingTime = Util.ConvertToDateTime(dr["AddingTime"].ToString());
                    }
                }
            }
            // A note that was not found (empty MemberId) and a note that belongs to another member
            // both get the same not-found message.
            if (string.IsNullOrEmpty(rsn.MemberId) || rsn.MemberId != MisaZoCookie.ReadMemberId())
            {
                return "对不起!该短信不存在!";
            }
            // Only received notes get a reply link, and it points at the same Id.
            return "<h3>" + HttpUtility.HtmlEncode(rsn.Title) + "</h3>\r\n<p>" + rsn.AddingTime.ToString("yyyy-MM-dd HH:mm") + "</p>\r\n<div>" + HttpUtility.HtmlEncode(rsn.Content) + "</div>\r\n"
                + (isReply ? "<a href=\"/Center/UserAddReSiteNote.aspx?Id=" + id + "\">回复</a>" : "");
        }
        #endregion

        #region 积分记录
        /// <summary>
        /// Point history for the current member. Each row shows a sign and PointSum, then the
        /// remark and the time. Rows and total come from two calls with the same PointLog.
        /// </summary>
        public static string GetUserPointLog(out int recordCount)
        {
            recordCount = 0;
            StringBuilder sb = new StringBuilder();
            PointLog pl = new PointLog();
            pl.MemberId = MisaZoCookie.ReadMemberId();
            pl.ColumnList = "*";
            pl.PageSize = 16;
            pl.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.GetMemberPointLog(pl))
            {
                if (Util.CheckDataSet(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        sb.Append("<ul>\r\n");
                        // IsPlus picks the sign. For example, PointSum 50 shows as +50 when IsPlus
                        // is true and as -50 when it is false.
                        sb.Append("<li class=\"col1\">" + (Util.ChangeStrToBool(dr["IsPlus"].ToString()) ? "+" : "-") + dr["PointSum"].ToString() + "</li>\r\n");
                        sb.Append("<li class=\"col2\">" + HttpUtility.HtmlEncode(dr["Remarks"].ToString()) + "</li>\r\n");
                        sb.Append("<li class=\"col3\">" + Util.ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy-MM-dd HH:mm") + "</li>\r\n");
                        sb.Append("</ul>\r\n");
                    }
                }
            }
            // Reusing pl keeps MemberId and the paging settings, so only the column list changes
            // and the query becomes a count.
            pl.ColumnList = "count(*)";
            using (DataSet ds = MisaZo.Logic.Shop.GetMemberPointLog(pl))
            {
                if (Util.CheckDataSet(ds))
                {
                    recordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 商品咨询
        /// <summary>
        /// Product inquiries by the current member, with the title linking to the product by ProId
        /// and the reply in col4. It uses the same row-then-count pattern as the point log.
        /// </summary>
        public static string GetUserProInquiry(out int recordCount)
        {
            recordCount = 0;
            StringBuilder sb = new StringBuilder();
            ProInquiry pi = new ProInquiry();
            pi.MemberId = MisaZoCookie.ReadMemberId();
            pi.ColumnList = "*";
            pi.PageSize = 16;
            pi.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.GetMemberProInquiry(pi))
            {
                if (Util.CheckDataSet(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        sb.Append("<ul>\r\n");
                        // The link is relative, going one folder up from the member-centre pages
                        // to the product detail page.
                        sb.Append("<li class=\"col1\"><a href=\"../prodetail.aspx?proId=" + dr["ProId"].ToString() + "\">" + HttpUtility.HtmlEncode(dr["Title"].ToString()) + "</a></li>\r\n");
                        sb.Append("<li class=\"col2\">" + HttpUtility.HtmlEncode(dr["Content"].ToString()) + "</li>\r\n");
                        sb.Append("<li class=\"col3\">" + Util.ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy-MM-dd HH:mm") + "</li>\r\n");
                        sb.Append("<li class=\"col4\">" + HttpUtility.HtmlEncode(dr["ReplyingContent"].ToString()) + "</li>\r\n");
                        sb.Append("</ul>\r\n");
                    }
                }
            }
            pi.ColumnList = "count(*)";
            using (DataSet ds = MisaZo.Logic.Shop.GetMemberProInquiry(pi))
            {
                if (Util.CheckDataSet(ds))
                {
                    recordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 推荐的会员
        /// <summary>
        /// Members referred by the current member, shown with their ID and date only. This list has
        /// no paging and no count.
        /// </summary>
        public static string GetUserPromotionList()
        {
            StringBuilder sb = new StringBuilder();
            using (DataSet ds = MisaZo.Logic.Shop.GetPromotionMember(MisaZoCookie.ReadMemberId()))
            {
                if (Util.CheckDataSet(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        sb.Append("<ul>\r\n");
                        sb.Append("<li class=\"col1\">" + HttpUtility.HtmlEncode(dr["MemberId"].ToString()) + "</li>\r\n");
                        sb.Append("<li class=\"col2\">" + Util.ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy-MM-dd") + "</li>\r\n");
                        sb.Append("</ul>\r\n");
                    }
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
