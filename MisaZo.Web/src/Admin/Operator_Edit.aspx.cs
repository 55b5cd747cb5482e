/*
 * Edits an administrator account. BindData reads the id from the Autoid page parameter, loads the
 * operator through Shop.GetOperator, fills the labels and text boxes, and keeps the rights list in
 * ViewState. On an unreadable parameter or an empty result it shows the matching tip instead. The
 * edit handler collects the form values, passes the password text and "SHA1" to EncryptPassword,
 * and sends the stored rights list back unchanged. It reports Shop.EditOperator's result through
 * EditAlert. Rights value 15 gates the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class _Operator_Edit : BackPageParent
    {
        protected HtmlForm form1;
        protected Label lblAccountId;
        protected TextBox txtPassword;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtConfirmPwd;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected CompareValidator CompareValidator1;
        protected TextBox txtName;
        protected TextBox txtEmail;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtCellPhone;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtRemarks;
        protected Label lblAddingTime;
        protected Label lblAlteringTime;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 15;
            base.Page_Load(sender, e);
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            Operator myOperator = new Operator();
            myOperator.AutoId = this.GetPageParamsAndToInt("autoid");
            myOperator.Password = this.EncryptPassword(this.txtPassword.Text.Trim(), "SHA1");
            myOperator.Name = this.txtName.Text.Trim();
            myOperator.Email = this.txtEmail.Text.Trim();
            myOperator.CellPhone = this.txtCellPhone.Text.Trim();
            // The rights list cannot be edited on this page; it is the ViewState entry BindData
            // stored, so the edit relies on that earlier load having run.
            myOperator.RightsList = this.ViewState["rightslist"].ToString();
            myOperator.Remarks = this.txtRemarks.Text.Trim();
            int iResult = Shop.EditOperator(myOperator);
            this.EditAlert(iResult, null);
        }

        protected override void BindData()
        {
            int sAutoId = this.GetPageParamsAndToInt("Autoid");
            // GetPageParamsAndToInt's result is compared with PageParamReadErrorParams, and only a
            // different value leads to a database read.
            if (sAutoId != PageParamReadErrorParams)
            {
                DataSet m_DataSet = Shop.GetOperator(sAutoId);
                try
                {
                    if (m_DataSet.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = m_DataSet.Tables[0].Rows[0];//从记录集中读取数据
                        //信息显示
                        this.lblAccountId.Text = dr["AccountId"].ToString();
                        this.txtPassword.Text = dr["Password"].ToString();
                        this.txtConfirmPwd.Text = dr["Password"].ToString();
                        this.txtCellPhone.Text = dr["CellPhone"].ToString();
                        this.txtEmail.Text = dr["Email"].ToString();
                        this.txtName.Text = dr["Name"].ToString();
                        this.txtRemarks.Text = dr["Remarks"].ToString();
                        this.lblAddingTime.Text = dr["AddingTime"].ToString();
                        this.lblAlteringTime.Text = dr["AlteringTime"].ToString();
                        // Kept so that btnEdit_Click can send the same rights list back with the
                        // edited fields.
                        this.ViewState["rightslist"] = dr["rightslist"].ToString();
                        m_DataSet.Dispose();
                    }
                    else
                    {
                        // When no row exists for the id, NonDataTip is shown and the form fields
                        // keep their defaults.
                        this.NonDataTip();
                    }
                }
                finally
                {
                    //清除无效数据
                    if (m_DataSet != null)
                        m_DataSet.Dispose();
                }
            }
            else
            {
                this.PageParamReadErrorTip();
            }
        }
    }
}
