namespace MisaZo.Web.Admin
{
    public partial class _Order_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
