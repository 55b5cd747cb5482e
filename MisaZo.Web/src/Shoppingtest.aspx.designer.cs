namespace MisaZo.Web
{
    public partial class Shoppingtest
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
