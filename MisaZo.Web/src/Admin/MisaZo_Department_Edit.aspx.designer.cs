namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Department_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlDepName;
        protected global::System.Web.UI.WebControls.TextBox txtDepName;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkTopRank;
        protected global::System.Web.UI.WebControls.Label lblAddingTime;
        protected global::System.Web.UI.WebControls.Label lblAlteringTime;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
