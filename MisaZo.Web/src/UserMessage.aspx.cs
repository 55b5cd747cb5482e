/*
 * Member message page. On a first load it runs the login check
 * Util.CheckMemberLogStatusAndRedirect, then stores a message through HtmlUser.AddMemberMessage
 * when a txtTitle value is present. Postbacks skip both, and Render writes the generated message
 * page ahead of base.Render's output.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.UI;
using MisaZo.Common;
using MisaZo.Web.Html;
namespace MisaZo.Web
{
    public class UserMessage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
                // Request's default indexer searches the query string and the form among other
                // collections, so a plain form post carrying txtTitle also triggers the save.
                if (Request["txtTitle"] != null)
                {
                    HtmlUser.AddMemberMessage();
                    return;
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserMessageFile());
            base.Render(writer);
        }
    }
}
