/*
 * Serves the HTML from ProduceHtmlPage.WriteUserOrderInfoFile. The first request goes through the
 * member login check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Caching;
using MisaZo.Web.Html;
using MisaZo.Common;

namespace MisaZo.Web.Center
{
    public class UserOrderInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the login check; only the initial request runs it.
            if (!IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Generated HTML is written ahead of the base control output.
            writer.Write(ProduceHtmlPage.WriteUserOrderInfoFile());
            base.Render(writer);
        }

    }
}
