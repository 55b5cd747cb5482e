namespace MisaZo.Web.Admin
{
    public partial class MisaZo_CreateProductHtml
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
