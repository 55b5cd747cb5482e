namespace MisaZo.Web
{
    public partial class AddConsigneeInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
