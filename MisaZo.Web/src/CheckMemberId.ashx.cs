/*
 * Answers an HTTP request with the plain text "OK" or "NO", depending on HtmlUser.CheckMemberId
 * for the posted member id and email. The Roler parameter picks the boolean passed along: 0 gives
 * false and any other number gives true.
 */
using System.Web;
using System.Web.Services;

using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Web.Html;
using MisaZo.Web.UI;

namespace MisaZo.Web
{
    /// <summary>
    /// 用于异步验证用户名称
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class CheckMemberId : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // All three parameters must be present, since ToString on a missing value throws
            // before any check runs.
            string memberId = context.Request["MemberId"].ToString();
            string email = context.Request["Email"].ToString();
            int roler = Util.ChangeStrToInt(context.Request["Roler"].ToString());
            if (roler == 0)
            {
                if (HtmlUser.CheckMemberId(memberId, email, false))
                {
                    context.Response.Write("OK"); //发回响应
                }
                else
                {
                    context.Response.Write("NO"); //发回响应
                }
            }
            else
            {
                if (HtmlUser.CheckMemberId(memberId,email,true))
                {
                    context.Response.Write("OK"); //发回响应
                }
                else
                {
                    context.Response.Write("NO"); //发回响应
                }
            }
        }

        public bool IsReusable
        {
            get
            {
                // False means ASP.NET will not reuse this handler instance for other requests.
                return false;
            }
        }
    }
}
