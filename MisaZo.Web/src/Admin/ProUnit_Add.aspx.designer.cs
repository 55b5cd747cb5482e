namespace MisaZo.Web.Admin
{
	public partial class _ProUnit_Add
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox txtUnitName;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected global::System.Web.UI.WebControls.TextBox txtSummary;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected global::System.Web.UI.WebControls.TextBox txtRemarks;
		protected global::System.Web.UI.WebControls.Button btnAdd;
	}
}
