namespace MisaZo.Web.Admin
{
    public partial class _SignOut
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
