/*
 * Renders the shop home page by writing the HTML from ProduceHtmlPage.WriteIndexFile ahead of the
 * page's own markup.
 */
using System;
using System.Web.UI;

using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    /// <summary>
    /// 生成商城首页
    /// </summary>
    public partial class Index : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteIndexFile());
            base.Render(writer);
        }
    }
}
