namespace MisaZo.Web
{
    public partial class UserLogin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
    }
}
