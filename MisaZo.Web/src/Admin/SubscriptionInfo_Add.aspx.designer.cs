namespace MisaZo.Web.Admin
{
	public partial class _SubscriptionInfo_Add
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox txtEmail;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmail;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;
		protected global::System.Web.UI.WebControls.CheckBox chkStatus;
		protected global::System.Web.UI.WebControls.TextBox txtBackRemarks;
		protected global::System.Web.UI.WebControls.Button btnAdd;
	}
}
