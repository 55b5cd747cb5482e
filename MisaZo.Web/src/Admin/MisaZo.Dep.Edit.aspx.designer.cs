namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Dep_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlDepName;
        protected global::System.Web.UI.WebControls.TextBox txtDepname;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
