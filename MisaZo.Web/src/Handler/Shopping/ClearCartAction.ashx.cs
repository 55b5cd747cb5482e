/*
 * HTTP handler that empties the shopping cart: it sets Cart.Clear as the Method delegate of a
 * CheckFront and lets AjaxProccess handle the request. IRequiresSessionState gives it access to
 * session state.
 */
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.Html;
using MisaZo.Common;

namespace MisaZo.Web.Handler.Shopping
{
    /// <summary>
    /// ClearCartAction 的摘要说明
    /// </summary>
    public class ClearCart : IHttpHandler, IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.CheckFront ajaxMgr = new MisaZo.Ajax.CheckFront();
            MisaZo.Ajax.Cart cart = new MisaZo.Ajax.Cart();
            ajaxMgr.Method = new MisaZo.Ajax.MethodAction(cart.Clear);
            ajaxMgr.AjaxProccess(context);
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
