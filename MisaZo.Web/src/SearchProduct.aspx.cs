/*
 * Serves the product search page by writing the HTML from ProduceHtmlPage.WriteSearchListFile
 * ahead of the page's own rendered markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public partial class SearchProduct : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected override void Render(HtmlTextWriter writer)
        {
            // Written before base.Render, so the generated list comes first in the response.
            writer.Write(ProduceHtmlPage.WriteSearchListFile());
            base.Render(writer);
        }
    }
}
