namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Department
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton lbDelAll;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected global::System.Web.UI.WebControls.GridView griDep;
        protected global::System.Web.UI.WebControls.Label lblTotalCount;
        protected global::System.Web.UI.WebControls.TextBox txtPageSize;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::System.Web.UI.WebControls.Label LblCurrent;
        protected global::System.Web.UI.WebControls.HyperLink btnFirst;
        protected global::System.Web.UI.WebControls.HyperLink btnPrior;
        protected global::System.Web.UI.WebControls.HyperLink btnNext;
        protected global::System.Web.UI.WebControls.HyperLink btnLast;
    }
}
