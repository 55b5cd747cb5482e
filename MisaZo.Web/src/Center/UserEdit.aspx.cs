/*
 * Shows the member's profile page. On the first request it checks login status and runs
 * HtmlUser.EditMember when the action parameter is "reg". Render writes the generated member-info
 * HTML ahead of the page's own markup.
 */
namespace MisaZo.Web.Center
{
    using MisaZo.Common;
    using MisaZo.Logic;
    using MisaZo.Web.Html;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class UserEdit : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
                if (base.Request["action"] == "reg")
                {
                    HtmlUser.EditMember();
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteMemberInfo());
            base.Render(writer);
        }
    }
}
