/*
 * Creates a back-office operator account from the form fields when btnAdd is clicked, after
 * Page_Load has set the rights values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class _Operator_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtAccountId;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtPassword;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected CompareValidator CompareValidator1;
        protected TextBox txtName;
        protected TextBox txtEmail;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtCellPhone;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtRemarks;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 14;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {          
            Operator operatorValue = new Operator();
            // Every text field is trimmed before it is stored on the entity.
            operatorValue.AccountId = txtAccountId.Text.Trim();
            operatorValue.CellPhone = txtCellPhone.Text.Trim();
            operatorValue.Email = txtEmail.Text.Trim();          
            operatorValue.Name = txtName.Text.Trim();
            // The trimmed password is hashed with SHA1 through EncryptPassword, so surrounding
            // spaces never reach the stored value and the entity holds only the hash.
            operatorValue.Password = base.EncryptPassword(txtPassword.Text.Trim(), "SHA1");
            // Every new operator starts with the fixed rights list -1|-2 rather than values taken
            // from the form.
            operatorValue.RightsList = "-1|-2";
            operatorValue.Remarks = txtRemarks.Text.Trim();
            // AddOperator's return value goes to AddAlert unchanged, with no message text.
            base.AddAlert(MisaZo.Logic.Shop.AddOperator(operatorValue), null);
        }
    }
}
