namespace MisaZo.Web
{
    public partial class Pay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
