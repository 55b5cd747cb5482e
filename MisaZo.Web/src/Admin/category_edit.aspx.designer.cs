namespace MisaZo.Web.Admin
{
    public partial class _Category_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblCatId;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox cbxTopCat;
        protected global::System.Web.UI.WebControls.DropDownList ddlParentId;
        protected global::System.Web.UI.WebControls.TextBox txtCatName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtCatSortValue;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.CheckBox chkCatIsPublished;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidVal;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlCopyCustomAttributes;
        protected global::System.Web.UI.WebControls.TextBox txtCatRemarks;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
