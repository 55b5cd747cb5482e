namespace MisaZo.Web.Admin
{
    public partial class _ImportorExportDB
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
