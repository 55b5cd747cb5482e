/*
 * Address update page. On first load it runs the member login check and, when the action value is
 * "login", calls HtmlUser.UpdateAddressList. Any postback is redirected to UserAddress.aspx.
 * Rendering writes the address update HTML before the page's own output.
 */
using MisaZo.Common;
using MisaZo.Web.Html;
using System;
using System.Web.UI;

namespace MisaZo.Web.Center
{
    public class UserAddressUpdate : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
                if (base.Request["action"] == "login")
                {
                    HtmlUser.UpdateAddressList();
                }
            }
            else
            {
                base.Response.Redirect("UserAddress.aspx");
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUpdateUserAddressFile());
            base.Render(writer);
        }
    }
}
