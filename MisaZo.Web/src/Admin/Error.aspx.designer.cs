namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Error
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
