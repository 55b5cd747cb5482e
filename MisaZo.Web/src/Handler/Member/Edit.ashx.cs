/*
 * Answers every request with the plain-text body "Hello World"; it reads nothing from the request
 * and keeps no state.
 */
using System.Web;

namespace MisaZo.Web.Handler.Member
{
    public class Edit : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Write("Hello World");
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
