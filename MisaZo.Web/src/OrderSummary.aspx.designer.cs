namespace MisaZo.Web
{
    public partial class OrderSummary
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
