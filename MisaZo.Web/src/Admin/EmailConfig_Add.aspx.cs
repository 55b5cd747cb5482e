/*
 * Adds one mail configuration record. The add handler copies the trimmed address, password, SMTP
 * server, POP server and carbon-copy address, plus the IsOpen check box, into an EmailConfig. It
 * tags the record with the operator's current language, passes it to Shop.AddEmailConfig and shows
 * the result through AddAlert. Rights value 137 gates the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class _EmailConfig_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtEmail;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator10;
        protected TextBox txtPwd;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtSmtpServer;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtEmailCarbonCopy;
        protected TextBox txtPopServer;
        protected CheckBox cbxIsOpen;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 137;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            EmailConfig Emailconfig = new EmailConfig();
            Emailconfig.Email = this.txtEmail.Text.Trim();
            Emailconfig.EmailCarbonCopy = this.txtEmailCarbonCopy.Text.Trim();
            Emailconfig.PopServer = this.txtPopServer.Text.Trim();
            // The password is trimmed like the other fields, so leading or trailing spaces typed
            // into it are not saved.
            Emailconfig.Pwd = this.txtPwd.Text.Trim();
            Emailconfig.SmtpServer = this.txtSmtpServer.Text.Trim();
            Emailconfig.IsOpen = this.cbxIsOpen.Checked;
            // The language comes from the operator's current setting, not from the form, so the
            // record is stored under whatever language the operator is working in.
            Emailconfig.Languages = this.ReadOperatorCurrLanguage();
            this.AddAlert(MisaZo.Logic.Shop.AddEmailConfig(Emailconfig), null);
        }
    }
}
