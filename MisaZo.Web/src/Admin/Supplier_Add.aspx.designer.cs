namespace MisaZo.Web.Admin
{
	public partial class _Supplier_Add
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox txtSupplierName;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected global::System.Web.UI.WebControls.TextBox txtSite;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator revUrl;
		protected global::System.Web.UI.WebControls.TextBox txtAddress;
		protected global::System.Web.UI.WebControls.TextBox txtEmail;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected global::System.Web.UI.WebControls.TextBox txtTel;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected global::System.Web.UI.WebControls.TextBox txtCellPhone;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected global::System.Web.UI.WebControls.TextBox txtContact;
		protected global::System.Web.UI.WebControls.TextBox txtFax;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected global::System.Web.UI.WebControls.TextBox txtPostCode;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected global::System.Web.UI.WebControls.TextBox txtRemarks;
		protected global::System.Web.UI.WebControls.Button btnAdd;
	}
}
