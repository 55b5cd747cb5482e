namespace MisaZo.Web.Admin
{
    public partial class MisaZo_CreateContentHtml
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
