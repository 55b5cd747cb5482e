/*
 * Order confirmation step of checkout. Page_Load runs the login check on every request. On the
 * first load it sends the visitor back to ShoppingCart.aspx when the session cart is missing or
 * has no rows. Render writes the generated page HTML before the markup. Client callbacks arrive
 * through ICallbackEventHandler: ASP.NET calls RaiseCallbackEvent and then GetCallbackResult, with
 * CallBackValue carrying the result between them.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;
using MisaZo.Common;

namespace MisaZo.Web
{
    public partial class ShoppingCartConfirm : System.Web.UI.Page, System.Web.UI.ICallbackEventHandler
    {
        protected string html = "</body></html>";
        private string CallBackValue = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            Util.CheckMemberLogStatusAndRedirect();
            if (!IsPostBack)
            {
                if (Session["Cart"] == null)
                {
                    Response.Redirect("ShoppingCart.aspx");
                }
                else
                {
                    DataTable dt = (DataTable)Session["Cart"];
                    if (dt.Rows.Count < 1)
                    {
                        Response.Redirect("ShoppingCart.aspx");
                    }
                }
            }
        }
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteShoppingCartFile3());
            base.Render(writer);
        }

        #region ICallbackEventHandler 成员

        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            // A blank or whitespace-only argument saves the cart as order details and returns that
            // call's result as text; any other argument is passed to HtmlCart.CallBackValue.
            if (eventArgument.Trim().Length == 0)
            {
                CallBackValue = HtmlCart.AddToDbOrderDetails().ToString();
            }
            else
            {
                CallBackValue = HtmlCart.CallBackValue(eventArgument);
            }
        }

        #endregion
    }
}
