/*
 * Member page whose only server logic is the login check in Page_Load, which runs on every
 * request, postbacks included.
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
    public partial class UserInfo : System.Web.UI.Page
    {
        /// <summary>
        /// member
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Util.CheckMemberLogStatusAndRedirect();
        }
    }
}
