namespace MisaZo.Web.Admin
{
    public partial class _DeliveryMode_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtDeliveryModeName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtStartingWeight;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvStartingweight;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revStartingweight;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgOldPic;
        protected global::System.Web.UI.WebControls.TextBox txtPlusFeeWeight;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPlusFeeWeight;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPlusFeeWeight;
        protected global::System.Web.UI.WebControls.TextBox txtDefaultFee;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDefaultFee;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revDefaultFee;
        protected global::System.Web.UI.WebControls.TextBox txtDefaultPlusFee;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDefaultPlusFee;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revDefaultPlusFee;
        protected global::System.Web.UI.WebControls.TextBox txtNoChargeNum;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidValue;
        protected global::System.Web.UI.WebControls.TextBox txtSortingValue;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.CheckBoxList cblAvailableAreas;
        protected global::System.Web.UI.WebControls.CheckBox chkIsOpen;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.TextBox txtBackRemarks;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fileRelatingPic;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
