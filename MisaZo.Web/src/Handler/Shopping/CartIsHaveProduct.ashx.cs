/*
 * Ajax endpoint that reports whether the cart holds products. A CheckFront runs
 * Cart.CartIsHaveProduct through AjaxProccess without requiring a member login, and
 * IRequiresSessionState gives the request session access.
 */
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using MisaZo.Ajax;

namespace MisaZo.Web.Handler.Shopping
{
    /// <summary>
    /// 此处理用来判断购物车中是否有商品
    /// </summary>
    public class CartIsHaveProduct : IHttpHandler, IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            CheckFront chkFront = new CheckFront();
            MisaZo.Ajax.Cart cart = new Cart();
            // A visitor who is not logged in can still ask about the cart.
            chkFront.IsNeedMemberLogin = false;
            chkFront.Method = new MethodAction(cart.CartIsHaveProduct);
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
