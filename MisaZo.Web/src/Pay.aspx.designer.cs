namespace MisaZo.Web
{
    public partial class _Pay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
