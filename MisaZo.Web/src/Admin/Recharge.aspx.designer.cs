namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Recharge
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.RadioButtonList rblType;
        protected global::System.Web.UI.WebControls.TextBox txtMemberId;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Label lblExistsTips;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMemberId;
        protected global::System.Web.UI.WebControls.TextBox txtHandleNum;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDealNum;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revDealNum;
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrencyName;
        protected global::System.Web.UI.WebControls.DropDownList ddlPayType;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
