namespace MisaZo.Web.Admin
{
    public partial class _FriendLink_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.RadioButtonList rblLinkType;
        protected global::System.Web.UI.WebControls.CheckBox chkCheckStatus;
        protected global::System.Web.UI.WebControls.TextBox txtLinkText;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtLinkUrl;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revLinkUrl;
        protected global::System.Web.UI.WebControls.TextBox txtSortingValue;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile filePicPath;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
