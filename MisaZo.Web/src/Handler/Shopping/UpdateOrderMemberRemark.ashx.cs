/*
 * Endpoint for a member who updates the buyer remark on an order. CheckFront is set to require a
 * member login and to call Order.UpdateOrderMemberRemarks, and AjaxProccess then runs the request
 * through it.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Ajax;
namespace MisaZo.Web.Handler.Shopping
{
    /// <summary>
    /// 会员修改订单的买家备注
    /// </summary>
    public class UpdateOrderMemberRemark : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            CheckFront check = new CheckFront();
            Order order = new Order();
            check.IsNeedMemberLogin = true;
            check.Method = new MethodAction(order.UpdateOrderMemberRemarks);
            check.AjaxProccess(context);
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
