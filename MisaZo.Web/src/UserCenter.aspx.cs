/*
 * Member centre page. On first load it runs Util's member login-status check, and at render time
 * it writes the HTML from WriteUserCenterFile ahead of the page's own markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
namespace MisaZo.Web
{
    public partial class _UserCenter : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
            }
        }
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(MisaZo.Web.Html.ProduceHtmlPage.WriteUserCenterFile());
            base.Render(writer);
        }
    }
}
