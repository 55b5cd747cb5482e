/*
 * Member registration page with an empty load handler. Rendering writes the registration HTML from
 * ProduceHtmlPage before the page's own output, so all content comes from that generator.
 */
using MisaZo.Common;
using MisaZo.Web.Html;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace MisaZo.Web.Members
{
    public class Register : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserRegFile());
            base.Render(writer);
        }
    }
}
