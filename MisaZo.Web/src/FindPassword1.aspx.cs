/*
 * Password-recovery page whose output comes from ProduceHtmlPage.WriteFindBackPwdInfo. That HTML
 * is written before the normal page render, and the load handler does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;
using MisaZo.Common;

namespace MisaZo.Web
{
    public partial class FindPassword1 : System.Web.UI.Page
    {
        #region Load
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(MisaZo.Web.Html.ProduceHtmlPage.WriteFindBackPwdInfo());
            base.Render(writer);
        }
    }
}
