namespace MisaZo.Web.Admin
{
    public partial class MisaZo_EmailReceive
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
