/*
 * On first load, redirects members who are not logged in. Render writes the HTML from
 * ProduceHtmlPage.WriteUserSiteNoteDetails before the page's own output.
 */
using System;
using System.Web;
using System.Web.UI;
using MisaZo.Common;
using MisaZo.Web.Html;

namespace MisaZo.Web.Center
{
    public class UserSiteNoteDetails : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //检查会员是否已登录，未登录则跳转
                Util.CheckMemberLogStatusAndRedirect();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserSiteNoteDetails());
            base.Render(writer);
        }
    }
}
