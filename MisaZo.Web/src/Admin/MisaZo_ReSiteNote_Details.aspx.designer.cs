namespace MisaZo.Web.Admin
{
	public partial class MisaZo_ReSiteNote_Details
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.Label lblMemberId;
		protected global::System.Web.UI.WebControls.Label lblAddingTime;
		protected global::System.Web.UI.WebControls.TextBox txtReTitle;
		protected global::System.Web.UI.WebControls.TextBox txtReContent;
	}
}
