/*
 * Builds the HTML for one page of a product's comments, for a jQuery pager to load. A filter
 * entity selects the product's comments that are checked, replied and not shielded, sorted by
 * adding time. Shop.SearchProComment runs the filter, and each returned row becomes one ul block
 * holding the member ID, the comment and the reply. When no usable data set comes back, the result
 * is an empty string.
 */
using System;
using System.Text;
using System.Web;
using System.Data;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Html
{
    public partial class HtmlContent
    {
        #region 商品评论(jQuery分页)
        /// <summary>
        /// 商品评论的第pageIndex页，与GetProComment相同的标记
        /// </summary>
        public static string GenJqueryPaginationProComment(int pageIndex, int proId)
        {
            ProComment comment = new ProComment();
            comment.ProId = proId;
            comment.IsChecked = true;
            comment.IsReplied = true;
            comment.IsShielded = false;
            comment.SortingName = "[AddingTime]";
            // Every field read in the loop below must appear in this list. DataRow falls back to a
            // case-insensitive name match, so row["Content"] and row["ReplyingTime"] still find
            // [content] and [replyingtime].
            comment.ColumnList = "[autoid],[addingtime],[memberid],[replyingcontent],[replyingtime],[content]";
            comment.PageSize = PageSize;
            // PageSize is shared by the class, and pageIndex picks the page. For example, page 2
            // returns the second block of PageSize comments.
            comment.PageIndex = pageIndex;
            StringBuilder sb = new StringBuilder();
            using (DataSet ds = Shop.SearchProComment(comment))
            {
                if (Util.CheckDataSet(ds))
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        sb.Append("<ul class=\"commentsection\" >\r\n<li class=\"commenttitle\">\r\n[");
                        // The member ID and the comment text are HTML-encoded before they go into
                        // the markup.
                        sb.Append(HttpUtility.HtmlEncode(row["memberid"].ToString()));
                        sb.Append("]于" + Util.ConvertToDateTime(row["addingtime"].ToString()) + "写道:<li class=\"commentcontent\">\r\n");
                        sb.Append(HttpUtility.HtmlEncode(row["Content"].ToString()) + "</li>\r\n");
                        sb.Append("<li class=\"replytitle\">\r\n回复于" + Util.ConvertToDateTime(row["ReplyingTime"].ToString()) + "</li>\r\n");
                        sb.Append("<li class=\"replycontent\">\r\n" + row["ReplyingContent"].ToString() + "</li>\r\n</ul>\r\n");
                    }
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
