namespace MisaZo.Web
{
    public partial class UserItemShortage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form;
    }
}
