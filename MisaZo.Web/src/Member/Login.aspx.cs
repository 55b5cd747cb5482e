/*
 * Member login page. On first load, a member who is already logged in is redirected to
 * ~/UserCenter.aspx; otherwise rendering writes the login HTML from ProduceHtmlPage ahead of the
 * page's own output.
 */
using MisaZo.Common;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;

namespace MisaZo.Web.Members
{
    public class Login : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack && Util.IsMemberLogged())
            {
                base.Response.Redirect("~/UserCenter.aspx");
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserLoginFile());
            base.Render(writer);
        }
    }
}
