namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Css_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtTempFile;
        protected global::System.Web.UI.WebControls.Button btnCss;
    }
}
