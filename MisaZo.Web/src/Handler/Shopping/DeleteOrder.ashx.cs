/*
 * Ajax endpoint that cancels an order: CheckFront runs Order.CancleOrder through AjaxProccess, and
 * IsNeedMemberLogin is true so a logged-in member is required.
 */
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using MisaZo.Ajax;

namespace MisaZo.Web.Handler.Shopping
{
    /// <summary>
    /// DeleteOrder 的摘要说明
    /// </summary>
    public class DeleteOrder : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            CheckFront chkFront = new CheckFront();
            
            MisaZo.Ajax.Order odr = new Order();
            // The login flag and the method are both set before AjaxProccess runs the method.
            chkFront.IsNeedMemberLogin = true;
            chkFront.Method = new MethodAction(odr.CancleOrder);
            chkFront.AjaxProccess(context);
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
