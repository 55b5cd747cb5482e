/*
 * Produces the About page from ProduceHtmlPage.WriteAboutFile. Render writes the string that
 * method returns first, then the page's own markup through base.Render, so the response holds
 * both.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Web.Html;


namespace MisaZo.Web.Content
{
    public class About : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 重载render方法，生成静态页面文件!
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteAboutFile());
            base.Render(writer);
        }
    }
}
