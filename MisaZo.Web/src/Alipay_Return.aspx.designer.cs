public partial class Alipay_Return
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
