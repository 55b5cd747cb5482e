/*
 * HTTP handler that runs Order.SetOrderSuccessTran through CheckFront. CheckFront is set to
 * require a logged-in member before it processes the request context.
 */
using System.Linq;
using MisaZo.Web.Html;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Handler.Shopping
{
    public class SetOrderTransSuccess : System.Web.IHttpHandler
    {
        public void ProcessRequest(System.Web.HttpContext context)
        {
            MisaZo.Ajax.Order orders = new MisaZo.Ajax.Order();
            MisaZo.Ajax.CheckFront check = new MisaZo.Ajax.CheckFront();
            check.IsNeedMemberLogin = true;
            check.Method = orders.SetOrderSuccessTran;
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
