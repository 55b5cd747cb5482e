/*
 * Member center home page. On first load it runs the member login check, and rendering writes the
 * user center HTML from ProduceHtmlPage ahead of the page's own output.
 */
using MisaZo.Common;
using MisaZo.Logic;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;

namespace MisaZo.Web.Center
{
    public class Index : Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserCenterFile());
            base.Render(writer);
        }
    }
}
