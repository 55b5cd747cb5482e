/*
 * Handles the admin sign-in form. The submitted password is hashed with SHA1 through
 * EncryptPassword and checked by Shop.CheckOperatorWhenLogon. Every attempt, whether it succeeds
 * or fails, is recorded as a LoginLog with the caller's IP and the current time. On success, an
 * operator cookie carrying the returned key is written for OperatorCookieCycleNum days, and forms
 * authentication redirects the user onward. On failure, an alert script is registered once.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// Login 的摘要说明
    /// </summary>
    public partial class Login : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            HandleLogin();
        }

        /// <summary>
        /// 处理登陆
        /// </summary>
        private void HandleLogin()
        {
            Operator op = new Operator();
            string userName = txtUserName.Value.Trim();
            // Only the hash goes on the Operator. The plain text is trimmed first, so leading or
            // trailing spaces are not part of the password.
            string password = EncryptPassword(txtUserPwd.Value.Trim(), "SHA1");
            op.AccountId = userName;
            op.Password = password;
            string MD5Key = string.Empty;
            string ip = GetUserIP();

            bool isOK = false;
            LoginLog log = new LoginLog();
            log.AccountId = userName;
            log.IsMember = false;
            log.Languages = "";
            log.LogIp = ip;
            log.OccuringTime = DateTime.Now;
            // MD5Key is filled in by the check and is used only when the login succeeds, as the
            // cookie value.
            isOK = Shop.CheckOperatorWhenLogon(op, out MD5Key);
            if (isOK)
            {
                TimeSpan ts = TimeSpan.FromDays(OperatorCookieCycleNum);
                WriteOperatorCookie(userName, MD5Key, ts, string.Empty);
                log.LogResult = "登陆成功！";
                Shop.AddLoginLog(log);
                // Passing true makes the forms-authentication cookie persistent.
                FormsAuthentication.RedirectFromLoginPage(userName, true);
            }
            else
            {
                log.LogResult = "登陆失败！";
                Shop.AddLoginLog(log);
                // The key check keeps the alert script from being registered twice in one request.
                if (!this.Page.IsStartupScriptRegistered("logon_error"))
                {
                    this.Page.RegisterStartupScript("logon_error", "<script type='text/javascript'>alert('" + "登陆失败！" + "');</script>");
                }
            }
        }
    }
}
