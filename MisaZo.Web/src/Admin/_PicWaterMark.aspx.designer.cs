namespace MisaZo.Web.Admin
{
    public partial class _PicWaterMark
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.RadioButtonList rblMarkType;
        protected global::System.Web.UI.WebControls.TextBox txtTextInfo;
        protected global::System.Web.UI.WebControls.CheckBox chkIsBlod;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgPicPath;
        protected global::System.Web.UI.WebControls.DropDownList ddlFontColor;
        protected global::System.Web.UI.WebControls.DropDownList ddlFontFamily;
        protected global::System.Web.UI.WebControls.DropDownList ddlFontSize;
        protected global::System.Web.UI.WebControls.DropDownList ddlShadowColor;
        protected global::System.Web.UI.WebControls.TextBox txtTransparency;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTransparency;
        protected global::System.Web.UI.WebControls.RadioButtonList rblShowLocation;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile filePicPath;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
