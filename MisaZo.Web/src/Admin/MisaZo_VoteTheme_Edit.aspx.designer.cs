namespace MisaZo.Web.Admin
{
    public partial class _VoteTheme_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblAutoId;
        protected global::System.Web.UI.WebControls.TextBox txtThemeContent;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.CheckBox chkThemeOpen;
        protected global::System.Web.UI.WebControls.Label lblAddingTime;
        protected global::System.Web.UI.WebControls.Label lblAlteringTime;
        protected global::System.Web.UI.WebControls.TextBox txtSortingValue;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
