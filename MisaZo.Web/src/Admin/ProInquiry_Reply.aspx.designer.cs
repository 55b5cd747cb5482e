namespace MisaZo.Web.Admin
{
    public partial class MisaZo_ProInquiry_Reply
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblProId;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Label lblContent;
        protected global::System.Web.UI.WebControls.CheckBox ckbIsChecked;
        protected global::System.Web.UI.WebControls.Label lblAddingTime;
        protected global::System.Web.UI.WebControls.Label lblAlteringTime;
        protected global::System.Web.UI.WebControls.CheckBox ckbIsReplied;
        protected global::System.Web.UI.WebControls.TextBox txtShieldReason;
        protected global::System.Web.UI.WebControls.Label lblIsReply;
        protected global::System.Web.UI.WebControls.TextBox txtReplyingContent;
        protected global::System.Web.UI.WebControls.TextBox txtReplierName;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
