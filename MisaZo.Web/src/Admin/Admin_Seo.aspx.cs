/*
 * Admin SEO page class that derives directly from the ASP.NET Page and holds only its form control
 * and a load handler with no statements.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace MisaZo.Web.Admin
{
    public class _Seo : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
    
        }
    }
}
