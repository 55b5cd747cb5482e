namespace MisaZo.Web.Admin
{
    public partial class MisaZo_SaleTargetAnalyse
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
