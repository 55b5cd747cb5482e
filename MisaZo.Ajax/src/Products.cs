/*
 * Front-end product endpoints for comments, inquiries, transaction records and messages. The
 * readers build HTML fragments from Shop data sets, encoding member-entered fields, and write them
 * straight to the response. The writers follow one order: check a site switch through
 * IsConfigOpen, filter banned words with FilterWords, enforce the site's minimum length on the
 * filtered text, fill an entity from request parameters, cookies and the client IP, then save
 * through Shop and report the outcome as a code or a message.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;

namespace MisaZo.Ajax
{
    /// <summary>
    /// 商品：评论、咨询、成交记录、留言
    /// </summary>
    public class Products
    {
        /// <summary>
        /// 发表商品评论(ProId、Title、Content、Email、Marks)：1成功，-1失败，-2字数不足，-3评论未开启，-4/-5不能评论该商品
        /// </summary>
        public void AddProComment(HttpContext context)
        {
            // The switch is checked before any parameter is read, so a closed feature answers -3
            // whatever was posted.
            if (!IsConfigOpen("CommentOpen"))
            {
                context.Response.Write("-3");
                return;
            }
            string content = FilterWords(Util.GetPageParams("Content"), HtmlContent.GetSiteInfo.CommentFilteringWords);
            // Length is measured after filtering, so each replaced word counts as the
            // seven-character marker. For example, content "ab" with banned word "b" becomes 8
            // characters.
            if (content.Length < HtmlContent.GetSiteInfo.CommentBottomCharNum)
            {
                context.Response.Write("-2");
                return;
            }
            ProComment proComment = new ProComment();
            proComment.Content = content;
            proComment.Email = Util.GetPageParams("Email");
            proComment.Ip = Util.GetUserIP();
            // Comments are stored unchecked and unreplied, unlike messages, which SaveMessage
            // stores as checked.
            proComment.IsChecked = false;
            proComment.IsReplied = false;
            proComment.IsShielded = false;
            proComment.Languages = MisaZoCookie.ReadMemberLanguage();
            // MemberId comes from the member cookie and is empty when there is no member cookie.
            // It is passed as is to the status check below.
            proComment.MemberId = MisaZoCookie.ReadMemberId();
            proComment.ProId = Util.GetPageParamsAndToInt("ProId");
            proComment.Title = Util.GetPageParams("Title");
            proComment.ReplierName = "";
            proComment.ReplyingContent = "";
            proComment.ReplyingTime = DateTime.Now;
            proComment.Marks = Util.ChangeStrToInt(Util.GetPageParams("Marks"));
            //检查该商品的评论状态
            int errCode = Shop.CheckProductCommentStatus(proComment.MemberId, proComment.ProId);
            // The status codes are swapped on the way out: -1 from the check answers "-5" and -2
            // answers "-4". Any other value lets the comment be saved, and a positive return from
            // the save counts as success.
            if (errCode == -1)
            {
                context.Response.Write("-5");
            }
            else if (errCode == -2)
            {
                context.Response.Write("-4");
            }
            else
            {
                context.Response.Write(Shop.AddProComment(proComment) > 0 ? "1" : "-1");
            }
        }

        /// <summary>
        /// 商品评论第pageIndex页(ProId、pageIndex)
        /// </summary>
        public void GetProComment(HttpContext context)
        {
            int pageIndex = Util.ChangeStrToInt(Util.GetPageParams("pageIndex"));
            // A pageIndex that is not above zero is replaced by page 1 before rendering.
            context.Response.Write(HtmlContent.GenJqueryPaginationProComment(pageIndex > 0 ? pageIndex : 1, Util.GetPageParamsAndToInt("ProId")));
        }

        /// <summary>
        /// 商品咨询及回复(ProId)
        /// </summary>
        public void GetProInquiry(HttpContext context)
        {
            StringBuilder sb = new StringBuilder();
            // When CheckDataSet rejects the data set, nothing is appended and the reply is an
            // empty string.
            using (DataSet ds = Shop.GetProInquiryByProId(Util.GetPageParamsAndToInt("ProId")))
            {
                if (Util.CheckDataSet(ds))
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        sb.Append("<ul class=\"commentsection\" >\r\n<li class=\"commenttitle\">\r\n[");
                        // Member ID, title and content are HTML-encoded before they go into the
                        // markup.
                        sb.Append(HttpUtility.HtmlEncode(row["MemberId"].ToString()));
                        sb.Append("]于" + Util.ConvertToDateTime(row["AddingTime"].ToString()) + "咨询:" + HttpUtility.HtmlEncode(row["Title"].ToString()) + "</li>\r\n<li class=\"commentcontent\">\r\n");
                        sb.Append(HttpUtility.HtmlEncode(row["Content"].ToString()) + "</li>\r\n");
                        if (Util.ChangeStrToBool(row["IsReplied"].ToString()))
                        {
                            sb.Append("<li class=\"replytitle\">\r\n回复于" + Util.ConvertToDateTime(row["ReplyingTime"].ToString()) + "</li>\r\n");
                            sb.Append("<li class=\"replycontent\">\r\n" + row["ReplyingContent"].ToString() + "</li>\r\n");
                        }
                        sb.Append("</ul>\r\n");
                    }
                }
            }
            context.Response.Write(sb.ToString());
        }

        /// <summary>
        /// 商品详细页的成交记录(ProId)
        /// </summary>
        public void GetTransActionRecord(HttpContext context)
        {
            StringBuilder sb = new StringBuilder();
            // The header row is written even when there are no records.
            sb.Append("<ul class=\"lchtitle\"><li>买家</li><li>价格</li><li>数量</li><li>成交时间</li></ul>\r\n");
            using (DataSet ds = Shop.GetTransActionRecord(Util.GetPageParamsAndToInt("ProId")))
            {
                if (Util.CheckDataSet(ds))
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        string memberId = row["MemberId"].ToString();
                        //买家帐号只显示首字
                        memberId = memberId.Length > 1 ? memberId.Substring(0, 1) + "***" : memberId;
                        // For example, "alice" is shown as "a***", while a one-character ID is
                        // shown unmasked. The masked value is still HTML-encoded.
                        sb.Append("<ul class=\"lchtitle1\"><li>" + HttpUtility.HtmlEncode(memberId) + "</li>");
                        // Price is fixed to two decimals, so 12.5 renders as 12.50.
                        sb.Append("<li>" + Util.ChangeStrToDecimal(row["UnitPrice"].ToString()).ToString("0.00") + "</li>");
                        sb.Append("<li>" + row["ItemNum"].ToString() + "</li>");
                        sb.Append("<li>" + Util.ConvertToDateTime(row["AddingTime"].ToString()) + "</li></ul>\r\n");
                    }
                }
            }
            context.Response.Write(sb.ToString());
        }

        /// <summary>
        /// 会员留言(Title、Content、TypeId)
        /// </summary>
        public void AddMessage(HttpContext context)
        {
            // The cookie member ID is passed even when it is empty, and the message is never
            // flagged anonymous here.
            context.Response.Write(SaveMessage(MisaZoCookie.ReadMemberId(), false));
        }

        /// <summary>
        /// 游客意见(Title、Content、TypeId)，未登录时匿名
        /// </summary>
        public void AddGuestIdea(HttpContext context)
        {
            string memberId = MisaZoCookie.ReadMemberId();
            // A visitor with a member ID is saved under that ID and not as anonymous. Otherwise
            // the fixed anonymous label is stored and IsAnonymous is true.
            context.Response.Write(SaveMessage(memberId.Length > 0 ? memberId : "匿名", memberId.Length == 0));
        }

        /// <summary>
        /// Shared by AddMessage and AddGuestIdea. It returns the text to send back, checking the
        /// switch and then the filtered length before it builds and saves the message.
        /// </summary>
        private static string SaveMessage(string memberId, bool isAnonymous)
        {
            if (!IsConfigOpen("MessageLeavingOpen"))
            {
                return "对不起!本功能系统未开启!";
            }
            string content = FilterWords(Util.GetPageParams("Content"), HtmlContent.GetSiteInfo.MessageFilteringWords);
            if (content.Length < HtmlContent.GetSiteInfo.MessageBottomCharNum)
            {
                return "对不起!您输入的留言内容不得少于系统设置的字符数!";
            }
            Message message = new Message();
            message.Title = Util.GetPageParams("Title");
            message.Content = content;
            message.Ip = Util.GetUserIP();
            message.IsChecked = true;
            message.IsReplyed = false;
            message.IsShielded = false;
            message.IsAnonymous = isAnonymous;
            message.IsSubject = false;
            message.Type = Util.GetPageParams("TypeId");
            message.MemberId = memberId;
            return Shop.AddMessage(message) > 0 ? "您已成功留言!" : "留言失败!";
        }

        /// <summary>
        /// 系统开关是否开启
        /// </summary>
        private static bool IsConfigOpen(string columnName)
        {
            // Reads page 1 with page size 1 and all columns, so only the first configuration row
            // is consulted. When there is no usable data, the switch counts as closed.
            ConfigController entity = new ConfigController();
            entity.PageIndex = 1;
            entity.PageSize = 1;
            entity.ColumnList = "*";
            using (DataSet ds = Shop.GetConfigcontroller(entity))
            {
                return Util.CheckDataSet(ds) && Util.ChangeStrToBool(ds.Tables[0].Rows[0][columnName].ToString());
            }
        }

        /// <summary>
        /// 过滤不雅词汇(以|分隔)
        /// </summary>
        private static string FilterWords(string content, string words)
        {
            // A null or empty word list leaves the content unchanged.
            if (!string.IsNullOrEmpty(words))
            {
                foreach (string word in words.Split('|'))
                {
                    // Empty pieces, such as those from "a||b" or a trailing separator, are
                    // skipped, because string.Replace rejects an empty search string.
                    if (word.Length > 0)
                    {
                        // Replacement is ordinal and case-sensitive. Words run in list order over
                        // the already-filtered text, so a later word can also match inside an
                        // inserted marker.
                        content = content.Replace(word, "**不雅语**");
                    }
                }
            }
            return content;
        }
    }
}
