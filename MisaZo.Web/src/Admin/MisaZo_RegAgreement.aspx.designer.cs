namespace MisaZo.Web.Admin
{
    public partial class MisaZo_RegAgreement
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::FredCK.FCKeditorV2.FCKeditor txtRegText;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
