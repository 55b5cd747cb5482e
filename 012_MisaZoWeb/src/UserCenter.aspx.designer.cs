namespace MisaZo.Web
{
    public partial class UserCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
