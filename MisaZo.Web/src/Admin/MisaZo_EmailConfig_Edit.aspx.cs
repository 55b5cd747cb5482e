/*
 * Loads one email configuration record, chosen by the "autoid" page parameter, into the form and
 * saves the operator's edits back. BindData fills the labels and text boxes from the first row
 * that Shop.GetEmailConfig returns. It keeps the stored password in ViewState and does not put it
 * in the password box. btnEdit_Click rebuilds an EmailConfig from the form, taking the id from
 * lblAutoId and the language from the operator's current language. It then reports the result of
 * Shop.EditEmailConfig through MsgBox.EditAlert.
 */
namespace MisaZo.Web.Admin
{
    using MisaZo.Common;
    using MisaZo.Entity;
    using MisaZo.Logic;
    using MisaZo.Web.UI;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class MisaZo_EmailConfig_Edit : BackPageParent
    {
        protected Button btnEdit;
        protected CheckBox cbxIsOpen;
        protected HtmlForm form1;
        protected Label lblAddingTime;
        protected Label lblAlteringTime;
        protected Label lblAutoId;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RegularExpressionValidator RegularExpressionValidator10;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtEmail;
        protected TextBox txtEmailCarbonCopy;
        protected TextBox txtPopServer;
        protected TextBox txtPwd;
        protected TextBox txtSmtpServer;

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            EmailConfig t = new EmailConfig();
            t.AutoId = Util.ChangeStrToInt(this.lblAutoId.Text);
            t.EmailCarbonCopy = this.txtEmailCarbonCopy.Text.Trim();
            t.Email = this.txtEmail.Text.Trim();
            t.PopServer = this.txtPopServer.Text.Trim();
            // An empty password box means keep the current password: the value BindData put in
            // ViewState["Pwd"] is sent instead, so saving the other fields does not blank it.
            t.Pwd = (this.txtPwd.Text.Trim().Length == 0) ? this.ViewState["Pwd"].ToString() : this.txtPwd.Text.Trim();
            t.SmtpServer = this.txtSmtpServer.Text.Trim();
            t.IsOpen = this.cbxIsOpen.Checked;
            t.Languages = this.ReadOperatorCurrLanguage();
            MsgBox.EditAlert(Shop.EditEmailConfig(t), null);
        }

        protected override void BindData()
        {
            int pageParamsAndToInt = base.GetPageParamsAndToInt("autoid");
            // When the parameter cannot be read, or the query returns no rows, nothing is loaded
            // and the form stays empty.
            if (pageParamsAndToInt != PageParamReadErrorParams)
            {
                DataSet set = Shop.GetEmailConfig(pageParamsAndToInt);
                if (set.Tables[0].Rows.Count > 0)
                {
                    DataRow row = set.Tables[0].Rows[0];
                    this.lblAutoId.Text = row["AutoId"].ToString();
                    this.lblAddingTime.Text = row["AddingTime"].ToString();
                    this.lblAlteringTime.Text = row["AlteringTime"].ToString();
                    this.txtEmail.Text = row["Email"].ToString();
                    this.txtEmailCarbonCopy.Text = row["EmailCarbonCopy"].ToString();
                    this.txtPopServer.Text = row["PopServer"].ToString();
                    this.cbxIsOpen.Checked = base.ChangeStrToBool(row["IsOpen"].ToString());
                    this.txtSmtpServer.Text = row["SmtpServer"].ToString();
                    // The password goes only to ViewState so that the edit handler can fall back
                    // to it; txtPwd is left as it is.
                    this.ViewState["Pwd"] = row["Pwd"].ToString();
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights flags are set first so they are already in place when base.Page_Load
            // runs; 138 is the rights value this page passes.
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 138;
            base.Page_Load(sender, e);
        }
    }
}
