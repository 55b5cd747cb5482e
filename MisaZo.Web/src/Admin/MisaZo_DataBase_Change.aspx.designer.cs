namespace MisaZo.Web.Admin
{
    public partial class _ChangeDataBase
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Value;
        protected global::System.Web.UI.WebControls.Label lblDBType;
        protected global::System.Web.UI.WebControls.RadioButtonList rblDBType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow Access;
        protected global::System.Web.UI.WebControls.TextBox txtAccPath;
        protected global::System.Web.UI.WebControls.Button btnSee;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow sql;
        protected global::System.Web.UI.WebControls.TextBox txtServerAdd;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow sql1;
        protected global::System.Web.UI.WebControls.TextBox txtDataBase;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow sql2;
        protected global::System.Web.UI.WebControls.TextBox txtDBUserName;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow sql3;
        protected global::System.Web.UI.WebControls.TextBox txtDBPwd;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow RePwd;
        protected global::System.Web.UI.WebControls.TextBox txtRePwd;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Button btnTest;
        protected global::System.Web.UI.WebControls.Button btnChange;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl FileText;
    }
}
