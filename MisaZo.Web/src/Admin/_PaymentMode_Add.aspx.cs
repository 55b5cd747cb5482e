/*
 * Adds an offline payment mode. It reads the name, account, payee, bank, details, remarks, sort
 * value and open flag from the form, and the language comes from the operator's current language.
 * The logo files are handled by the base page's GetPicPath. The record is saved only when
 * GetPicPath succeeds, and the result is then reported through AddAlert.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
	/// <summary>
	/// 付款方式添加
	/// </summary>
    public partial class _PaymentMode_Add : BackPageParent
    { 

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 99;
            base.Page_Load(sender, e);
        }

        #region 执行添加
        /// <summary>添加
        /// 目录： 执行添加
        /// </summary> 
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string bigName = string.Empty;
            string smallName = string.Empty;
            // Example: if no logo file is posted and the auto box is unchecked, this is false. An
            // uploaded file with any bytes, or a checked box, makes it true.
            bool isNeedChangeLogo = this.fileLogo.PostedFile.ContentLength > 0||this.cbxAutoSnail.Checked ;
            PaymentMode mode = new PaymentMode();
            // AddingTime is set from the server clock when the button is clicked.
            mode.AddingTime = System.DateTime.Now;
            mode.BackRemarks = this.txtBackRemarks.Text.Trim();
            mode.IsOpen = this.chkIsOpen.Checked;
            mode.Languages = ReadOperatorCurrLanguage();
            mode.PaymentModeDetails = this.txtPaymentModeDetails.Text.Trim();
            mode.PaymentModeName = this.txtPaymentModeName.Text.Trim();
            // The sort value text is converted with Util.ChangeStrToInt.
            mode.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            mode.AccountId = this.txtAccountId.Text.Trim();
            mode.Payee = this.txtPayee.Text.Trim();
            mode.BankName = this.txtBankName.Text.Trim();

            //文件路径处理
            if (base.GetPicPath(out bigName, out smallName, this.fileLogo, this.fileSmallLogo, this.DefaultPaymentLogo, this.DefaultPaymentLogo, PayModeBigLogoFolderPath, PayModeSmallLogoFolderPath, isNeedChangeLogo, this.cbxAutoSnail, null, this.DefaultPaymentLogo))
            {
                mode.BankLogo = bigName;
                mode.SmallBankLogo = smallName;
                base.AddAlert(Logic.Shop.AddPaymentMode(mode));
            }
        } 
        #endregion

        #region 绑定数据
        /// <summary> 
        ///目录： 绑定数据
        /// </summary> 
        protected override void BindData()
        {
            // The sorting value is prefilled from GetMaxSortingValue for MisaZo_PaymentMode in
            // the operator's current language.
            this.txtSortingValue.Text = Logic.Shop.GetMaxSortingValue("MisaZo_PaymentMode", ReadOperatorCurrLanguage());
        } 
        #endregion
    }
}
