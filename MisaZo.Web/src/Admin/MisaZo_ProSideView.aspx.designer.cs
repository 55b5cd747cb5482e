namespace MisaZo.Web.Admin
{
    public partial class MisaZo_ProSideView
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel pAnglePics;
        protected global::System.Web.UI.WebControls.DataList dlSideViews;
        protected global::System.Web.UI.WebControls.CheckBox cbxWaterMark;
        protected global::System.Web.UI.WebControls.Label lblTips;
        protected global::System.Web.UI.WebControls.Panel pAddPics;
        protected global::System.Web.UI.WebControls.Button btnUpload;
    }
}
