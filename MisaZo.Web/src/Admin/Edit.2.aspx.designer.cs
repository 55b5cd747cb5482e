namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Member_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblMemberId;
        protected global::System.Web.UI.WebControls.Label lblFullName;
        protected global::System.Web.UI.WebControls.Label lblPassword;
        protected global::System.Web.UI.WebControls.Label lblPwdHint;
        protected global::System.Web.UI.WebControls.Label lblPwdHintAnswer;
        protected global::System.Web.UI.WebControls.TextBox txtPwd;
        protected global::System.Web.UI.WebControls.Label lblTelephone;
        protected global::System.Web.UI.WebControls.Label lblCellPhone;
        protected global::System.Web.UI.WebControls.TextBox txtRePwd;
        protected global::System.Web.UI.WebControls.Label lblFax;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.Label lblOrigin;
        protected global::System.Web.UI.WebControls.Label lblSex;
        protected global::System.Web.UI.WebControls.Label lblZipCode;
        protected global::System.Web.UI.WebControls.Label lblBrithday;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.Label lblQQ;
        protected global::System.Web.UI.WebControls.Label lblMsn;
        protected global::System.Web.UI.WebControls.Label lblOtherContactMethod;
        protected global::System.Web.UI.WebControls.Label lblCompanyName;
        protected global::System.Web.UI.WebControls.Label lblFirmContactMethod;
        protected global::System.Web.UI.WebControls.Label lblAlteringTime;
        protected global::System.Web.UI.WebControls.Label lblLastLogingTime;
        protected global::System.Web.UI.WebControls.Label lblLoginNum;
        protected global::System.Web.UI.WebControls.Label lblTotalConsumingSum;
        protected global::System.Web.UI.WebControls.TextBox txtPointNum;
        protected global::System.Web.UI.WebControls.TextBox txtAccountBalance;
        protected global::System.Web.UI.WebControls.Label lblRankId;
        protected global::System.Web.UI.WebControls.DropDownList ddlRankId;
        protected global::System.Web.UI.WebControls.Label lblRegIP;
        protected global::System.Web.UI.WebControls.Label lblRecommendManId;
        protected global::System.Web.UI.WebControls.DropDownList ddlIsVerified;
        protected global::System.Web.UI.WebControls.DropDownList ddlIsBanned;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtBanTime;
        protected global::System.Web.UI.WebControls.TextBox txtBanPeriod;
        protected global::System.Web.UI.WebControls.Label lblAddingTime;
        protected global::System.Web.UI.WebControls.TextBox txtBackRemarks;
        protected global::System.Web.UI.WebControls.Button btnEdit;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    }
}
