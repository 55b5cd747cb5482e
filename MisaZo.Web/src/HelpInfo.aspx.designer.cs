namespace MisaZo.Web
{
    public partial class HelpInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
