namespace MisaZo.Web.Admin
{
    public partial class MisaZo_SaleTotalStatistics
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
