/*
 * Writes the registration agreement HTML from ProduceHtmlPage ahead of the page's own output; the
 * load handler does nothing.
 */
using MisaZo.Common;
using System;
using System.Web.UI;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public class RegAgreement : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteRegAgreement());
            base.Render(writer);
        }
    }
}
