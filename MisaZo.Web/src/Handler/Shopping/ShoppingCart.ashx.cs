/*
 * Handler that sets a plain-text content type and passes the request context to
 * Products.AddGuestIdea.
 */
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Handler.Shopping
{
    /// <summary>
    ///ShoppingCart 的摘要说明
    /// </summary>
    public class GuestIdea : IHttpHandler
    {

        /// <summary>
        /// This class does not implement IRequiresSessionState, so no session state is loaded and
        /// HttpContext.Session is null during this call.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            int prams = context.Request.Params.Count;

            MisaZo.Ajax.Products products = new MisaZo.Ajax.Products();
            products.AddGuestIdea(context);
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
