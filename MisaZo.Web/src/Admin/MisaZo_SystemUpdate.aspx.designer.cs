namespace MisaZo.Web.Admin
{
    public partial class MisaZo_SystemUpdate
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
    }
}
