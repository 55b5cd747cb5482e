/*
 * Renders the page by writing the HTML from ProduceHtmlPage.WriteUserLoginFile ahead of the page's
 * own rendered output.
 */
using System;
using System.Web;
using System.Web.UI;
using MisaZo.Web.Html;

namespace MisaZo.Web.Center
{
    public class UserLogin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserLoginFile());
            base.Render(writer);
        }
    }
}
