/*
 * Writes the HTML-encoded value of the Text request field to the response. The declared inputs are
 * not used, and the base Page_Load is not called.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace MisaZo.Web.Admin
{
    public class WebForm1 : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected HtmlInputText txtContent;
        protected HtmlInputText txtStartTime;
        protected HtmlInputText txtEndTime;
        protected HtmlInputText txtBottomConsumeCost;
        protected Button btnSearch;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(HttpUtility.HtmlEncode(Request["Text"].ToString()));
        }
 
    }
}
