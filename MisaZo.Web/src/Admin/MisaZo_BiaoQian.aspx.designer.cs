namespace MisaZo.Web.Admin
{
    public partial class MisaZo_BiaoQian
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
