/*
 * Calls Shop.SetLastLoginTime for the MemberId request value and writes the returned integer as
 * the whole response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Logic;

namespace MisaZo.Web
{
    public class LastLoginTime1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int result = MisaZo.Logic.Shop.SetLastLoginTime(Request["MemberId"].ToString());
            Response.Write(result.ToString());
        }
    }
}
