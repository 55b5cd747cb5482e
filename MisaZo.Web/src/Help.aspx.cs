/*
 * Renders the generated help HTML ahead of the page's own markup; the load handler is empty and
 * there is no login check.
 */
using System;
using System.Web;
using System.Web.UI;

namespace MisaZo.Web
{
    /// <summary>
    /// 帮助页面
    /// </summary>
    public class Help : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(MisaZo.Web.Html.ProduceHtmlPage.WriteHelpFile());
            base.Render(writer);
        }
    }
}
