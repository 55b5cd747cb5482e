/*
 * Admin editor for one SMS account configuration. BindData loads the row named by the Autoid query
 * parameter, remembers its key in ViewState and fills the form. The save handler reads that key
 * back, builds an Sms model and, when the account is marked open, calls Shop.SetSmsConfigIsOpen
 * before saving with EditSmsConfig.
 */
using System;
using System.Data;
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
    public class MisaZo_SmsConfig_Edit : BackPageParent
    {
        protected HtmlForm form1;
        protected Label lblAccount;
        protected TextBox txtPassword;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtRePassword;
        protected CompareValidator CompareValidator1;
        protected TextBox txtPrice;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected TextBox txtServiceUrl;
        protected CheckBox ckbIsOpen;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 181;
            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            // The query parameter is "Autoid"; PageParamReadErrorParams comes back when it cannot
            // be read as an int.
            int autoId = base.GetPageParamsAndToInt("Autoid");
            if (autoId != PageParamReadErrorParams)
            {
                DataSet ds = Shop.GetSmsConfig(autoId);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow drow = ds.Tables[0].Rows[0];
                    // The key is kept in ViewState so the postback save knows which record to
                    // update without reading the query string again.
                    this.ViewState["AutoId"] = drow["AutoId"].ToString();
                    this.lblAccount.Text = drow["Account"].ToString();
                    // The stored password fills both boxes, so the compare validator passes when
                    // the operator leaves them as loaded.
                    this.txtPassword.Text = drow["password"].ToString();
                    this.txtRePassword.Text = drow["password"].ToString();
                    this.txtPrice.Text = drow["price"].ToString();
                    this.txtServiceUrl.Text = drow["ServiceUrl"].ToString();
                    this.ckbIsOpen.Checked = base.ChangeStrToBool(drow["IsOpen"].ToString());
                    ds.Dispose();
                }
                else
                {
                    base.NonDataTip();
                }
            }
            else
            {
                base.PageParamReadErrorTip();
            }
        }


        /// <summary>
        /// Handles the save despite its name, and needs ViewState["AutoId"] from an earlier
        /// BindData. The account name is only displayed and is not written back.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Sms smsModel = new Sms();
            smsModel.AutoId = Util.ChangeStrToInt(this.ViewState["AutoId"].ToString());
            smsModel.IsOpen = this.ckbIsOpen.Checked;
            smsModel.Password = this.txtPassword.Text.Trim();
            smsModel.Price = Util.ChangeStrToDecimal(this.txtPrice.Text.Trim());
            smsModel.ServiceUrl = this.txtServiceUrl.Text.Trim();
            // SetSmsConfigIsOpen runs before EditSmsConfig, so whatever it changes is written
            // first and this record's own IsOpen value is saved last.
            if (smsModel.IsOpen == true)
            {
                Shop.SetSmsConfigIsOpen();
            }
            MsgBox.EditAlert(Shop.EditSmsConfig(smsModel));
        }
    }
}
