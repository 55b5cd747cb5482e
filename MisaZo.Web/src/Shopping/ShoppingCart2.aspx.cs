/*
 * Second shopping cart page. The first load runs the member login check, and rendering writes the
 * cart HTML from ProduceHtmlPage before the page's own output.
 */
using MisaZo.Common;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;

namespace MisaZo.Web.Shopping
{
    public class ShoppingCart2 : Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteShoppingCartFile2());
            base.Render(writer);
        }
    }
}
