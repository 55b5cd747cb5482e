namespace MisaZo.Web.Admin
{
    public partial class _Coupon_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblSerialNum;
        protected global::System.Web.UI.WebControls.CheckBox chkIsUsed;
        protected global::System.Web.UI.WebControls.TextBox txtFaceValue;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtBalance;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserId;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlMember;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtStartTime;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEndTime;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
