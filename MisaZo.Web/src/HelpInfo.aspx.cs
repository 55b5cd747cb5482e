/*
 * Serves the help detail page: Render writes the HTML from ProduceHtmlPage.WriteHelpFileDetails,
 * followed by the page's own markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public partial class HelpInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 重写页面Render事件
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteHelpFileDetails());
            base.Render(writer);
        }

            
    }
}
