/*
 * Member points page: on first load it calls Util.CheckMemberLogStatusAndRedirect, and Render
 * writes the HTML from ProduceHtmlPage.WriteUserPointFile ahead of the page's own output.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.Html;

namespace MisaZo.Web.Center
{
    public class UserPoint : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // Postbacks skip the login check.
            if (!IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();

            }
            
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserPointFile());
            base.Render(writer);
        }
    }
}
