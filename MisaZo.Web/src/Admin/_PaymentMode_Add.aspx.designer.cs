namespace MisaZo.Web.Admin
{
    public partial class _PaymentMode_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtPaymentModeName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtAccountId;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox txtPayee;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox txtBankName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fileLogo;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox cbxAutoSnail;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fileSmallLogo;
        protected global::System.Web.UI.WebControls.TextBox txtSortingValue;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtPaymentModeDetails;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtBackRemarks;
        protected global::System.Web.UI.WebControls.CheckBox chkIsOpen;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
