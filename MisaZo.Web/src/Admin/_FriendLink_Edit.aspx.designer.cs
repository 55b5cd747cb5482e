namespace MisaZo.Web.Admin
{
    public partial class _FriendLink_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.CheckBox chklinkType;
        protected global::System.Web.UI.WebControls.TextBox txtlinkText;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgOldPic;
        protected global::System.Web.UI.WebControls.TextBox txtlinkUrl;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revLinkUrl;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile filePicPath;
        protected global::System.Web.UI.WebControls.CheckBox chkLinkStatus;
        protected global::System.Web.UI.WebControls.TextBox txtSortingValue;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label lblAddingTime;
        protected global::System.Web.UI.WebControls.Label lblAlteringTime;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
