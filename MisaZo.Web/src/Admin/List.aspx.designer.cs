namespace MisaZo.Web.Admin
{
    public partial class _NavItems
    {
        protected global::System.Web.UI.WebControls.LinkButton lbDelAll;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected global::System.Web.UI.WebControls.GridView griNavItems;
        protected global::System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected global::System.Web.UI.WebControls.LinkButton lbtnNext;
        protected global::System.Web.UI.WebControls.LinkButton lbtnLast;
        protected global::System.Web.UI.WebControls.TextBox txtGoPage;
    }
}
