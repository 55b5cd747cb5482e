namespace MisaZo.Web.Admin
{
    public partial class MisaZo_CreateIndexHtml
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
