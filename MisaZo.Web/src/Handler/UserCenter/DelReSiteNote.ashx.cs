/*
 * HTTP handler that passes the request through CheckFront to the member action that deletes a site
 * note reply, with member login required. IsReusable returns false, so each instance serves one
 * request.
 */
using MisaZo.Ajax;
using System.Web;

namespace MisaZo.Web.Handler.UserCenter
{
    public class DelReSiteNote : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Member myaction = new MisaZo.Ajax.Member();

            CheckFront front = new CheckFront();
            front.Method = myaction.DelReSiteNote;
            front.IsNeedMemberLogin = true;
            front.AjaxProccess(context);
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
