namespace MisaZo.Web.Admin
{
    public partial class MisaZo_UserFund
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtMemberID;
        protected global::System.Web.UI.WebControls.TextBox txtStartBalance;
        protected global::System.Web.UI.WebControls.TextBox txtEndBalance;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revStartBalance;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revEndBalance;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.LinkButton lbDelAll;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected global::System.Web.UI.WebControls.GridView griUserFund;
        protected global::System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected global::System.Web.UI.WebControls.LinkButton lbtnNext;
        protected global::System.Web.UI.WebControls.LinkButton lbtnLast;
        protected global::System.Web.UI.WebControls.TextBox txtGoPage;
        protected global::System.Web.UI.WebControls.Label lblNonDataTips;
    }
}
