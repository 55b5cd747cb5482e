/*
 * Takes a product comment sent as the Title, Content, ProId and Email request values. It fills a
 * ProComment with those values, the caller's IP, the member id and language read from cookies, and
 * unchecked, unreplied and unshielded flags. The comment is stored through Shop.AddProComment only
 * when the member id cookie is not empty. The plain-text reply reports success when the add
 * returns a positive number and failure otherwise. Without a member id, it saves the current URL
 * in a login cookie and asks the visitor to log in.
 */
using System;
using System.Web;
using System.Web.Services;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
namespace MisaZo.Web
{
    //增加一评论
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AddProcommend : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string title = context.Request["Title"].ToString();
            string content = context.Request["Content"].ToString();
            // A ProId that is not a number makes int.Parse throw before any comment is built or
            // stored.
            int proid = int.Parse(context.Request["ProId"].ToString());
            string email = context.Request["Email"].ToString();
            ProComment proComment = new ProComment();
            proComment.Content = content;
            proComment.Email = email;
            proComment.Ip = Util.GetUserIP();
            proComment.IsChecked = false;
            proComment.IsReplied = false;
            proComment.IsShielded = false;
            proComment.Languages = MisaZoCookie.ReadMemberLanguage();
            proComment.MemberId = MisaZoCookie.ReadMemberId();
            proComment.ProId = proid;
            proComment.Title = title;
            proComment.ReplierName = "";
            proComment.ReplyingContent = "";
            proComment.ReplyingTime = DateTime.Now;
            int iresult;
            // The entity is built before this check, so an anonymous request still builds it but
            // never reaches Shop.AddProComment.
            if (MisaZoCookie.ReadMemberId() != "")
            {
                iresult = Shop.AddProComment(proComment);
                if (iresult > 0)
                {
                    context.Response.Write("评论提交成功!");
                }
                else
                {
                    context.Response.Write("评论失败!");
                }
            }
            else
            {
                MisaZoCookie.WriteLoginUrlCookie(context.Request.Url.ToString());
                context.Response.Write("对不起!请登录后再留言!");
            }
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler instance for each request
                // instead of reusing one.
                return false;
            }
        }
    }
}
