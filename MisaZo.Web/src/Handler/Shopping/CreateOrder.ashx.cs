/*
 * HTTP endpoint for order creation. Each request builds a CheckFront that requires a logged-in
 * member and runs Order.CreateOrder through AjaxProccess, and IRequiresSessionState gives it
 * session access.
 */
using System.Web;
using System.Web.SessionState;
using MisaZo.Common;
namespace MisaZo.Web.Handler.Shopping
{
    public class CreateOrder :  IHttpHandler, IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.CheckFront check = new MisaZo.Ajax.CheckFront();
            MisaZo.Ajax.Order method = new MisaZo.Ajax.Order();
            check.IsNeedMemberLogin = true;
            check.Method = method.CreateOrder;
            
            check.AjaxProccess(context);
        }
        

        public bool IsReusable
        {
            get
            {
                return false;            }
        }
    }
}
