namespace MisaZo.Web.Admin
{
    public partial class MisaZo_ArticleType_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblAutoId;
        protected global::System.Web.UI.WebControls.TextBox txtCatName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.CheckBox ckbIsOpen;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
