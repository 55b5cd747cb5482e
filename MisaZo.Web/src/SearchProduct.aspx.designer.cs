namespace MisaZo.Web
{
    public partial class SearchProduct
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
