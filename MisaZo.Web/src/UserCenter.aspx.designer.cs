namespace MisaZo.Web
{
    public partial class _UserCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
