/*
 * Public page whose Render writes an article list, built from a template by
 * ProduceHtmlPage.WriteArticleList, before the page's own output.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;


namespace MisaZo.Web
{
    public class BiddingArea : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The arguments are the list title, the placeholder token in the template, and the
            // template path.
            writer.Write(ProduceHtmlPage.WriteArticleList("招投标区", "$misazo_biddingarealist$", "/Template/biddingarea.htm"));
            base.Render(writer);
        }
    }
}
