/*
 * Cart update endpoint that runs Cart.Update through CheckFront without requiring a login, so
 * shoppers who are not logged in can use it. It implements IRequiresSessionState, which makes
 * ASP.NET load session state for the request; the other handlers here do not.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Ajax;
namespace MisaZo.Web.Handler.Shopping
{
    /// <summary>
    /// 购物车修改未登录会员购物车数量以及登录会员购物车信息合并
    /// </summary>
    public class ChangeCartInfo : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            CheckFront check = new CheckFront();
            Cart cart = new Cart();
            

            check.IsNeedMemberLogin=false;
            check.Method = new MethodAction(cart.Update);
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
