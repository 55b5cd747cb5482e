namespace MisaZo.Web.Admin
{
    public partial class _Category
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton lbDelAll;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
    }
}
