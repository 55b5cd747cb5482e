namespace MisaZo.Web
{
    public partial class ShippingAddress
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidValuesList;
    }
}
