/*
 * Serves a news list page by writing the HTML returned from ProduceHtmlPage.WriteNewsListFile into
 * the response ahead of the page's own rendered markup.
 */
using System;
using System.Web;
using MisaZo.Web.Html;
using MisaZo.Web;

namespace MisaZo.Web
{
    using System.Xml.XPath;
    using System.Xml.Xsl;

    /// <summary>
    /// News 的摘要说明
    /// </summary>
    public class _News : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteNewsListFile());
            base.Render(writer);
        }
    }
}
