/*
 * Answers password-recovery requests with plain text produced by HtmlUser. Roler chooses the step:
 * 1 passes the user name and email to FindMemberId, 2 passes the name and hint to FindPwdHint, and
 * 3 passes the name and new password to EditPwd. Any other value writes an empty response. Session
 * access is declared, and IsReusable returns false, so each request gets its own handler instance.
 */
using System.Web;
using System.Web.Services;
using MisaZo.Common;
using MisaZo.Web.Html;


namespace MisaZo.Web
{
    /// <summary>                  
    /// 找回密码的业务逻辑处理页面                     
    /// </summary>   
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class FindPassword : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // context.Request[...] searches the query string, form, cookies and server variables,
            // so these fields can arrive by GET or POST.
            int Roler = Util.ChangeStrToInt(context.Request["Roler"].ToString());
            string UserName = context.Request["UserName"].ToString();
            string message = "";
            if (Roler == 1)
            {
                string Email = context.Request["Email"].ToString();
                message = HtmlUser.FindMemberId(UserName, Email);
            }
            else if (Roler == 2)
            {
                string PwdHint = context.Request["PwdHint"].ToString();
                message = HtmlUser.FindPwdHint(UserName, PwdHint);
            }
            else if (Roler == 3)
            {
                string Pwd = context.Request["Pwd"].ToString();
                message = HtmlUser.EditPwd(UserName, Pwd);
            }

            context.Response.Write(message);


        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
