namespace MisaZo.Web
{
    public partial class shoppingcart3
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
