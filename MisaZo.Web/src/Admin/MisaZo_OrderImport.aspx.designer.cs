namespace MisaZo.Web.Admin
{
    public partial class MisaZo_OrderImport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
