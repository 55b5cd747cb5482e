namespace MisaZo.Web.Admin
{
    public partial class MisaZo_MessageType_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtThemeName;
        protected global::System.Web.UI.WebControls.CheckBox ckbIsOpen;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
