/*
 * Signs the operator out: it ends forms authentication, clears the operator state and the session,
 * then uses script to send the parent frame to Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Security;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 注销类
    /// </summary>
    public partial class _SignOut : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            FormsAuthentication.SignOut();
            MisaZo.Common.Util.OperatorExit();
            Session.Clear();
            Response.Write("<script>window.parent.location='Default.aspx'</script>");
        }
    }
}
