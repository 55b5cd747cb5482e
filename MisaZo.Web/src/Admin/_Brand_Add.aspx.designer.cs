namespace MisaZo.Web.Admin
{
    public partial class _Brand_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox cbxDisplayMode;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox cbxAutoSnail;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fileLargePic;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fileSmallPic;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtFirmSiteUrl;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtSortingValue;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.RadioButtonList rblIsRecommended;
        protected global::FredCK.FCKeditorV2.FCKeditor txtBriefintro;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
