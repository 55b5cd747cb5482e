/*
 * Answers a member-id check with the plain text "OK" or "NO", using HtmlUser.CheckMemberId with
 * the MemberId, Email and Roler request values.
 */
namespace MisaZo.Web
{
    using MisaZo.Common;
    using MisaZo.Web.Html;
    using System;
    using System.Web;
    using System.Web.UI;

    public class CheckMemberId1 : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                string memberId = base.Request["MemberId"].ToString();
                string email = base.Request["Email"].ToString();
                // When Roler converts to 0, CheckMemberId is called with false; every other
                // converted value calls it with true, so "2" takes the true branch.
                int roler = Util.ChangeStrToInt(base.Request["Roler"].ToString());
                if (roler == 0)
                {
                    if (MisaZo.Web.Html.HtmlUser.CheckMemberId(memberId, email, false))
                    {
                        base.Response.Write("OK");
                    }
                    else
                    {
                        base.Response.Write("NO");
                    }
                }
                else if (MisaZo.Web.Html.HtmlUser.CheckMemberId(memberId, email, true))
                {
                    base.Response.Write("OK");
                }
                else
                {
                    base.Response.Write("NO");
                }
            }
        }
    }
}
