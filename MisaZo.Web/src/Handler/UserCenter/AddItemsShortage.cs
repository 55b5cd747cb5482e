/*
 * HTTP handler that runs Member.AddItemShortage through CheckFront. CheckFront is set to require a
 * logged-in member before processing the context.
 */
using MisaZo.Web.Html;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Handler.UserCenter
{
    public class AddItemsShortage : System.Web.IHttpHandler
    {

        public void ProcessRequest(System.Web.HttpContext context)
        {
            MisaZo.Ajax.Member member = new MisaZo.Ajax.Member();
            MisaZo.Ajax.CheckFront check = new MisaZo.Ajax.CheckFront();
            check.Method = member.AddItemShortage;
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
