/*
 * HTTP handler that runs Member.AddSiteNote through CheckFront. CheckFront is set to require a
 * logged-in member before processing the context.
 */
using MisaZo.Web.Html;
using MisaZo.Common;
using MisaZo.Logic;


namespace MisaZo.Web.Handler.UserCenter
{
    public class AddSiteNote : System.Web.IHttpHandler
    {

        public void ProcessRequest(System.Web.HttpContext context)
        {
            MisaZo.Ajax.Member member = new MisaZo.Ajax.Member();
            MisaZo.Ajax.CheckFront check = new MisaZo.Ajax.CheckFront();
            check.Method = member.AddSiteNote;
            check.IsNeedMemberLogin = true;
            check.AjaxProccess(context);
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler for each request.
                return false;
            }
        }

    }
}
