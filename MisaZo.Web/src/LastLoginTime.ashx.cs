/*
 * HTTP handler that records a member's last login time. It passes the request's MemberId value to
 * Shop.SetLastLoginTime and sends back an empty plain-text response.
 */
using System.Web;
using System.Web.Services;
using MisaZo.Logic;

namespace MisaZo.Web
{
    /// <summary>
    /// LastLoginTime 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class LastLoginTime : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            int rtv = Shop.SetLastLoginTime(context.Request["MemberId"].ToString());
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET use a fresh handler instance for each request.
                return false;
            }
        }
    }
}
