namespace MisaZo.Web.Admin
{
    public partial class MisaZo_PickUpPlace_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblAutoId;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlProName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlCityName;
        protected global::System.Web.UI.WebControls.HiddenField hidCityName;
        protected global::System.Web.UI.WebControls.TextBox txtRegion;
        protected global::System.Web.UI.WebControls.TextBox txtEntityShopName;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
