/*
 * Page that requires a logged-in member: Util.CheckMemberLogStatusAndRedirect runs before the base
 * Page_Load.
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
    public partial class _Message : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Util.CheckMemberLogStatusAndRedirect();
            base.Page_Load(sender, e);
        }
    }
}
