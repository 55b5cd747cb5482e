/*
 * Ajax endpoint that runs Cart.Add through CheckFront.AjaxProccess with IsNeedMemberLogin set to
 * false.
 */
using System.Web;
using MisaZo.Ajax;
using MisaZo.Json;
using MisaZo.Json.Util;


namespace MisaZo.Web.Handler.Shopping
{
    /// <summary>
    /// IRequiresSessionState gives this handler read-write session access during the request.
    /// </summary>
    public class AddToCart : IHttpHandler,System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            CheckFront cf = new CheckFront();
            Cart cart = new Cart();
            cf.IsNeedMemberLogin = false;
            cf.Method = cart.Add;
            cf.AjaxProccess(context);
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
