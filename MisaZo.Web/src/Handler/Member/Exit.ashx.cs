/*
 * HTTP handler that sends each request through CheckFront to the member Exit action with member
 * login required. IsReusable is false, so instances are not reused across requests.
 */
using MisaZo.Ajax;
using System.Web;

namespace MisaZo.Web.Handler.Member
{
    public class Exit : IHttpHandler
    {
        
        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Member myaction = new MisaZo.Ajax.Member();

            CheckFront front = new CheckFront();
            front.IsNeedMemberLogin = true;
            front.Method = myaction.Exit;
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
