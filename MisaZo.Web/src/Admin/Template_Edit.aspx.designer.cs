namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Template_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtTempName;

        protected global::System.Web.UI.WebControls.TextBox txtTempPath;

        protected global::System.Web.UI.WebControls.RadioButtonList rblInUse;

        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
