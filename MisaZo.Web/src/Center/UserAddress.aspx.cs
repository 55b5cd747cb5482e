/*
 * Member address page. The first, non-postback load sends visitors who are not logged in away
 * through CheckMemberLogStatusAndRedirect and, when action=login, runs HtmlUser.AddressList.
 * Render writes the address HTML from ProduceHtmlPage before the page's own markup.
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

namespace MisaZo.Web.Center
{
    public class UserAddress : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack == false)
            {
                //判断用户是否已经登录
                Util.CheckMemberLogStatusAndRedirect();

                string flag = Request["action"];
                // Any other action value, or none, skips the address list step.
                if (flag == "login")
                {
                    HtmlUser.AddressList();
                }

            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string strResult= MisaZo.Web.Html.ProduceHtmlPage.WriteUserAddressFile();
           
            writer.Write(strResult);
            base.Render(writer);
        }
    }
}
