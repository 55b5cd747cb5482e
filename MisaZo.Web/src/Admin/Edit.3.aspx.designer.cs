namespace MisaZo.Web.Admin
{
    public partial class _SubscriptionInfo_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblAutoId;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;
        protected global::System.Web.UI.WebControls.Label lblAddingTime;
        protected global::System.Web.UI.WebControls.Label lblAlteringTime;
        protected global::System.Web.UI.WebControls.CheckBox cbxStatus;
        protected global::System.Web.UI.WebControls.TextBox txtBackRemarks;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
