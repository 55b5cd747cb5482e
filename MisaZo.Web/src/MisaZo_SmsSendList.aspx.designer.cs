namespace MisaZo.Web
{
    public partial class MisaZo_SmsSendList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlAccountId;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtContent;
        protected global::System.Web.UI.WebControls.TextBox txtMobile;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSendTime;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected global::System.Web.UI.WebControls.LinkButton lbDelAll;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected global::System.Web.UI.WebControls.GridView griSmsSend;
        protected global::System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected global::System.Web.UI.WebControls.LinkButton lbtnNext;
        protected global::System.Web.UI.WebControls.LinkButton lbtnLast;
        protected global::System.Web.UI.WebControls.TextBox txtGoPage;
    }
}
