/*
 * Answers a password recovery request: memberid, email and pwdtype go to
 * HtmlUser.RefreshMemberPwdAndSendMail, and its integer result is written as the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;
using MisaZo.Common;

namespace MisaZo.Web
{
    public partial class FindBackPwd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // All three parameters are required and pwdtype must parse as an int; otherwise an
            // exception is thrown before the refresh is attempted.
            string memberId= Request["memberid"].ToString();
            string email= Request["email"].ToString();
            int pwdtype =int.Parse( Request["pwdtype"].ToString());
            int result = HtmlUser.RefreshMemberPwdAndSendMail(memberId, email, pwdtype);

            Response.Write(result.ToString());
        }
    }
}
