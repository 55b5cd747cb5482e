/*
 * Member page whose content is the list built by ProduceHtmlPage.WriteUserReSiteNoteList, written
 * in Render before the page markup. The login check runs only on the first, non-postback load.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Center
{
    public partial class UserReSiteNote : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) { Util.CheckMemberLogStatusAndRedirect(); }
        }
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserReSiteNoteList());
            base.Render(writer);
        }
    }
}
