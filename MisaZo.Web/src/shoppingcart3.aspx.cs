/*
 * Third shopping-cart step. The login check runs on every request, and a first load with no cart,
 * or an empty cart DataTable, in Session["Cart"] is sent back to ShoppingCart.aspx. Render writes
 * the generated step HTML, and client callbacks are passed to HtmlCart.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;
using MisaZo.Common;
namespace MisaZo.Web
{
    public partial class shoppingcart3 : System.Web.UI.Page, ICallbackEventHandler
    {
        protected string html = "</body></html>";
        #region page load
        protected void Page_Load(object sender, EventArgs e)
        {
            // This check sits outside the IsPostBack test, so it also runs on postbacks and
            // callbacks.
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
        #endregion

        #region 呈现静态html

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(MisaZo.Web.Html.ProduceHtmlPage.WriteShoppingCartFile3());
            base.Render(writer);
        }
        #endregion
        string CallBackValue = string.Empty;

        #region ICallbackEventHandler 成员

        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            // An empty or all-whitespace argument submits the cart as order details and returns
            // AddToDbOrderDetails' result as text. Any other argument goes to
            // HtmlCart.CallBackValue, and its string is returned through GetCallbackResult.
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
