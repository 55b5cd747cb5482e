namespace MisaZo.Web
{
    public partial class shoppingcart2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
