namespace MisaZo.Web.Admin
{
    public partial class _SideView
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblProId;
        protected global::System.Web.UI.WebControls.FileUpload fulLargeViewPath;
        protected global::System.Web.UI.WebControls.FileUpload fulSmallViewPath;
        protected global::System.Web.UI.WebControls.TextBox txtSortingValue;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
