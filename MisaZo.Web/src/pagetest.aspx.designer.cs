namespace MisaZo.Web
{
    public partial class pagetest
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
