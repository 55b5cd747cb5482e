namespace MisaZo.Web
{
    public partial class UpdateOrderStaus
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
