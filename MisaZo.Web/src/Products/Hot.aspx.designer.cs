namespace MisaZo.Web.Products
{
    public partial class Hot
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
