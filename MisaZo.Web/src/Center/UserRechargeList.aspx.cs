/*
 * On every request, writes the HTML from ProduceHtmlPage.WriteUserRechargeListFile ahead of the
 * page's own markup. On the first GET it also calls Util.CheckMemberLogStatusAndRedirect;
 * postbacks skip that call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Web.Html;

namespace MisaZo.Web.Center
{
    public partial class UserRechargeList : System.Web.UI.Page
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
            writer.Write(ProduceHtmlPage.WriteUserRechargeListFile());
            base.Render(writer);
        }
    }
}
