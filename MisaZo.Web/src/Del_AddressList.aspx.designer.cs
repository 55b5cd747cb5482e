namespace MisaZo.Web
{
    public partial class DelAddressList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
