/*
 * Writes the site note reply HTML from ProduceHtmlPage ahead of the page's own output; the load
 * handler is empty, so no login check runs here.
 */
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;
using System;
using System.Web.UI;

namespace MisaZo.Web.Center
{
    public class UserAddReSiteNote : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteReplySiteNote());
            base.Render(writer);
        }
    }
}
