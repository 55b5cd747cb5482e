namespace MisaZo.Web.Admin
{
    public partial class _News
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtTitle;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtContent;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAddingTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtPublisher;
        protected global::System.Web.UI.WebControls.DropDownList DDlIsPublished;
        protected global::System.Web.UI.WebControls.DropDownList DDlIsTop;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.LinkButton lbDelAll;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected global::System.Web.UI.WebControls.GridView griNews;
        protected global::System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected global::System.Web.UI.WebControls.LinkButton lbtnNext;
        protected global::System.Web.UI.WebControls.LinkButton lbtnLast;
        protected global::System.Web.UI.WebControls.TextBox txtGoPage;
    }
}
