/*
 * Address-edit page rendered from ProduceHtmlPage.WriteUpdateUserAddressFile. First load checks
 * the member's login and, when the request has action=login, calls HtmlUser.UpdateAddressList. Any
 * postback is redirected to UserAddress.aspx.
 */
using System;
using System.Web.UI;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public partial class UserAddressUpdate : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();

                if (Request["action"] == "login")
                {
                    HtmlUser.UpdateAddressList();
                }
            }
            else
            {
                Response.Redirect("UserAddress.aspx");
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUpdateUserAddressFile());
            base.Render(writer);
        }

    }
}
