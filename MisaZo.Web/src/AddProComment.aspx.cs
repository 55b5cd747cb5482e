/*
 * Accepts a product comment posted by AJAX and answers with a status code as the whole response
 * body. It first reads the config row and stops with -3 when commenting is off or no row comes
 * back. It then masks banned words in the decoded content, rejects the content with -2 if it is
 * under the site minimum, and fills a ProComment entity. A logged-in member's comment goes through
 * Shop.CheckProductCommentStatus before Shop.AddProComment. A visitor gets 0 and a cookie holding
 * the current URL for the login flow.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Web
{
    public class AddProComment : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string strErrorMessage = "对不起,商品评论功能暂未开启";
            MisaZo.Entity.ConfigController entity = new MisaZo.Entity.ConfigController();
            // Page 1 with size 1 fetches only the first config row, which is all the CommentOpen
            // test reads.
            entity.PageIndex = 1;
            entity.PageSize = 1;
            entity.ColumnList = "*";
            using (System.Data.DataSet ds = MisaZo.Logic.Shop.GetConfigcontroller(entity))
            {
                if (Util.CheckDataSet(ds))
                {
                    if (!Util.ChangeStrToBool(ds.Tables[0].Rows[0]["CommentOpen"].ToString()))
                    {
                        //如果没开启评论
                        Response.Write("-3");
                        return;
                    }
                }
                else
                {
                    Response.Write("-3");
                    return;
                }
            }
            //最少评论字数
            int MinimumCommentLength = Web.Html.HtmlContent.GetSiteInfo.CommentBottomCharNum;
            //不雅词汇
            string ImproperVocabulary = Web.Html.HtmlContent.GetSiteInfo.CommentFilteringWords;

            //评论标题
            string strTitle = Server.UrlDecode(Request["Title"].ToString());
            //评论内容
            string strContent = Server.UrlDecode(Request["Content"].ToString());
            //评论商品ID
            int intProId = int.Parse(Request["ProId"].ToString());
            //邮箱
            string strEmail = Request["Email"].ToString();
            //总评分
            int intTotalMarks = int.Parse(Request["Marks"].ToString());

            MisaZo.Entity.ProComment proCommentEntity = new MisaZo.Entity.ProComment();

            //过滤不雅词汇
            if (ImproperVocabulary.Length > 0)
            {
                // The word list is '|'-separated and each entry is replaced in the content only,
                // not in the title. With list "a|b", content "ab" becomes "**不雅语****不雅语**".
                if (ImproperVocabulary.Contains("|"))
                {
                    for (int i = 0; i < ImproperVocabulary.Split('|').Length; i++)
                    {
                        strContent = strContent.Replace(ImproperVocabulary.Split('|')[i], "**不雅语**");

                    }
                }
                else
                {
                    strContent = strContent.Replace(ImproperVocabulary, "**不雅语**");
                }

            }
            // Length is measured after masking, so each replaced word counts as the 7-character
            // marker, not as its own length.
            if (strContent.Length < MinimumCommentLength)
            {
                Response.Write("-2");
                return;
            }
            proCommentEntity.Content = strContent;
            proCommentEntity.Email = strEmail;
            proCommentEntity.Ip = Util.GetUserIP();
            proCommentEntity.IsChecked = false;
            proCommentEntity.IsReplied = false;
            proCommentEntity.IsShielded = false;
            proCommentEntity.Languages = MisaZoCookie.ReadMemberLanguage();
            proCommentEntity.MemberId = MisaZoCookie.ReadMemberId();
            proCommentEntity.ProId = intProId;
            proCommentEntity.Title = strTitle;
            proCommentEntity.ReplierName = "";
            proCommentEntity.ReplyingContent = "";
            proCommentEntity.ReplyingTime = System.DateTime.Now;
            proCommentEntity.Marks = intTotalMarks;

            if (MisaZoCookie.ReadMemberId() != "")
            {
                //如果是会员已登录,检查该商品的评论状态
                int errCode = MisaZo.Logic.Shop.CheckProductCommentStatus(proCommentEntity.MemberId, intProId);
                // A status of 0 lets the comment be saved. Statuses -1 and -2 are answered as -5
                // and -4, and any other status writes nothing.
                if (errCode == 0)
                {
                    int result = MisaZo.Logic.Shop.AddProComment(proCommentEntity);
                    if (result > 0)
                    {
                        Response.Write("1");
                    }
                    else
                    {
                        Response.Write("-1");
                    }
                }
                else if (errCode == -1)
                {
                    Response.Write("-5");
                    return;
                }
                else if (errCode == -2)
                {
                    Response.Write("-4");
                    return;
                }
            }
            else
            {
                // Stores this request's URL in a cookie for the login flow; the response is then
                // 0, the not-logged-in answer.
                MisaZoCookie.WriteLoginUrlCookie(Request.Url.ToString());
                Response.Write("0");
            }
        }
    }
}
