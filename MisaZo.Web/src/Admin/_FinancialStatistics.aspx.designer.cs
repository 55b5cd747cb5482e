namespace MisaZo.Web.Admin
{
    public partial class _FinancialStatistics
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
