namespace MisaZo.Web.Admin
{
    public partial class _IPAccessConfig_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblAutoId;
        protected global::System.Web.UI.WebControls.TextBox txtIpToShield;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.CheckBox chkIsShielded;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtShieldStartTime;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtShieldEndTime;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtShieldReason;
        protected global::System.Web.UI.WebControls.Label lblLanguages;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
