namespace MisaZo.Web
{
    public partial class _ManagerPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm formserv;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSortField;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSortType;
    }
}
