namespace MisaZo.Web
{
    public partial class ShoppingCart
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
