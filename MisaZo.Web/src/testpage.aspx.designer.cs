namespace MisaZo.Web
{
    public partial class testpage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
