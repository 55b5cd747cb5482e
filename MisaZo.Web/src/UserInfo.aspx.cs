/*
 * Shows a member's information. On a first, non-postback request it calls
 * Util.CheckMemberLogStatusAndRedirect, and calls HtmlUser.EditMember when the action request
 * value is reg. Rendering writes ProduceHtmlPage.WriteMemberInfo ahead of the page's own markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;
using MisaZo.Web.Html;
namespace MisaZo.Web
{
    public class UserInfo : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //检查登录状态
                Util.CheckMemberLogStatusAndRedirect();

                // The comparison is case-sensitive, so only the exact text "reg" triggers the
                // member edit.
                if (Request["action"] == "reg")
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
