namespace MisaZo.Web.Admin
{
    public partial class _Advertisement
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCatname;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtLinkText;
        protected global::System.Web.UI.WebControls.CheckBox ckbIsOpen;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.LinkButton lbDelAll;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected global::System.Web.UI.WebControls.GridView griAdvertisement;
        protected global::System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected global::System.Web.UI.WebControls.LinkButton lbtnNext;
        protected global::System.Web.UI.WebControls.LinkButton lbtnLast;
        protected global::System.Web.UI.WebControls.TextBox txtGoPage;
    }
}
