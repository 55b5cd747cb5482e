/*
 * Page code-behind with an empty Page_Load and one form field; no logic runs here.
 */
using System;
using System.Web;
using System.Web.UI;

namespace MisaZo.Web
{
    public class Tenpay_Show : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
