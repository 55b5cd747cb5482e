namespace MisaZo.Web
{
    public partial class FlowDone
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
