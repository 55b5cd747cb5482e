/*
 * Member page that checks login only on the first load, so postbacks skip the check. It writes the
 * HTML from ProduceHtmlPage.WriteUserPayRecordFile before the page's own markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.Html;
using MisaZo.Plugin.Pay;
namespace MisaZo.Web
{
    public partial class UserPayRecord : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserPayRecordFile());
            base.Render(writer);
        }
    }
}
