namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Article_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlArticleType;
        protected global::System.Web.UI.WebControls.TextBox txtCatName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::FredCK.FCKeditorV2.FCKeditor txtContent;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
