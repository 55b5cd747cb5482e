/*
 * Shows the member's site-note page. On first load it checks the member login status through
 * Util.CheckMemberLogStatusAndRedirect, and Render writes the generated HTML before the page's own
 * markup.
 */
namespace MisaZo.Web.Center
{
    using MisaZo.Common;
    using MisaZo.Web.Html;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class UserAddSiteNote : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteSiteNote());
            base.Render(writer);
        }
    }
}
