/*
 * Renders the page by writing the HTML from ProduceHtmlPage.WriteBoundComputerFile ahead of the
 * page's own markup; Page_Load does nothing.
 */
namespace MisaZo.Web
{
    using MisaZo.Common;
    using MisaZo.Web.Html;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class boundcomputer : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteBoundComputerFile());
            base.Render(writer);
        }
    }
}
