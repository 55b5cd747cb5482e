/*
 * Edits one payment mode. BindData loads the row named by the "autoid" query parameter into the
 * form, puts its id in lblAutoId and keeps both logo paths in ViewState. On save, btnEdit_Click
 * reads the id back from that label and builds a PaymentMode from the trimmed form fields. It then
 * passes the stored logo paths to base.GetPicPath, which returns the big and small paths to save.
 * Logic.Shop.EditPaymentMode runs only when GetPicPath returns true.
 */
using System;
using System.Data;
using MisaZo.Common;
using MisaZo.Web.UI;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
	/// <summary>
	/// 付款方式编辑
	/// </summary>
	public partial class _PaymentMode_Edit : BackPageParent
	{
		/// <summary>
		/// The rights flag and value 100 are set before base.Page_Load so that the base load uses
		/// them.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 100;
            base.Page_Load(sender, e);
		}


        #region 执行编辑
        /// <summary> 
        ///目录： 执行编辑
        /// </summary> 
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // Both names are filled by GetPicPath through its out parameters.
            string bigName = string.Empty;
            string smallName = string.Empty;
            // && binds tighter than ||, so the logo changes when a file was uploaded or when the
            // auto-thumbnail box is ticked.
            bool isNeedChangeLogo = this.fileLogo.PostedFile != null && fileLogo.PostedFile.ContentLength > 0 || cbxAutoSnail.Checked;
            PaymentMode mode = new PaymentMode();
            // The id comes from the label that BindData filled, not from the query string, so the
            // loaded record is the one saved.
            mode.AutoId = Util.ChangeStrToInt(this.lblAutoId.Text.Trim());
            mode.BackRemarks = this.txtBackRemarks.Text.Trim();
            mode.IsOpen = chkIsOpen.Checked;
            mode.PaymentModeDetails = txtPaymentModeDetails.Text.Trim();
            mode.PaymentModeName = this.txtPaymentModeName.Text.Trim();
            mode.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            mode.AccountId = txtAccountId.Text.Trim();
            mode.Payee = txtPayee.Text.Trim();
            // Languages and AddingTime are not set here, unlike on the add page.
            mode.BankName = txtBankName.Text.Trim();                


            //文件路径处理
            if (base.GetPicPath(out bigName, out smallName, this.fileLogo, this.fileSmallLogo, this.ViewState["BankLogo"].ToString(), this.ViewState["SmallBankLogo"].ToString(), PayModeBigLogoFolderPath, PayModeSmallLogoFolderPath, isNeedChangeLogo, this.cbxAutoSnail, this.imgOldPic, this.DefaultPaymentLogo))
            {
                // When GetPicPath returns false, nothing is saved and no edit alert is shown here.
                mode.BankLogo = bigName;
                mode.SmallBankLogo = smallName;
                base.EditAlert(Logic.Shop.EditPaymentMode(mode));
            }
        } 
        #endregion
        #region 绑定数据
        /// <summary> 
        ///目录： 绑定数据
        /// </summary> 
        protected override void BindData()
        {
            // The key is the lowercase "autoid". -100 marks a missing or unreadable id.
            int autoId = base.GetPageParamsAndToInt("autoid");
            // A sentinel result means the id was missing or unreadable, so the error tip is shown
            // and nothing is bound.
            if (autoId != PageParamReadErrorParams)
            {
                using (DataSet modelPayment = Logic.Shop.GetPaymentMode(autoId))
                {
                    // An id with no matching row shows the no-data tip and leaves the form empty.
                    if (modelPayment.Tables[0].Rows.Count > 0)
                    {
                        DataRow rowPayment = modelPayment.Tables[0].Rows[0];

                        this.lblAddingTime.Text = rowPayment["AddingTime"].ToString();
                        this.lblAlteringTime.Text = rowPayment["AlteringTime"].ToString();
                        this.lblAutoId.Text = rowPayment["AutoId"].ToString();
                        this.txtBackRemarks.Text = rowPayment["BackRemarks"].ToString();
                        this.txtPaymentModeDetails.Text = rowPayment["PaymentModeDetails"].ToString();
                        this.txtPaymentModeName.Text = rowPayment["PaymentModeName"].ToString();
                        this.txtSortingValue.Text = rowPayment["SortingValue"].ToString();
                        // IsOpen is read as text and turned into a bool for the checkbox.
                        this.chkIsOpen.Checked = ChangeStrToBool(rowPayment["IsOpen"].ToString());
                        this.txtAccountId.Text = rowPayment["AccountId"].ToString();
                        this.txtPayee.Text = rowPayment["Payee"].ToString();
                        this.txtBankName.Text = rowPayment["BankName"].ToString();
                        // The preview shows the stored big logo, and imgOldPic is also handed to
                        // GetPicPath on save.
                        this.imgOldPic.Src = rowPayment["BankLogo"].ToString();
                        // Both logo paths are kept across postbacks so that GetPicPath can keep
                        // them or replace them on save.
                        this.ViewState["BankLogo"] = rowPayment["BankLogo"].ToString();
                        this.ViewState["SmallBankLogo"] = rowPayment["SmallBankLogo"].ToString();
                    }
                    else
                        base.NonDataTip();
                }
            }
            else
                base.PageParamReadErrorTip();
        }
        #endregion
	}
}
