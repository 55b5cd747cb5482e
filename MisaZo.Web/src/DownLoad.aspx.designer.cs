namespace MisaZo.Web
{
    public partial class DownLoad
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
