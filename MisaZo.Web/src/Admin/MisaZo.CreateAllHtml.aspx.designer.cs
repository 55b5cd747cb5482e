namespace MisaZo.Web.Admin
{
    public partial class MisaZo_CreateAllHtml
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
