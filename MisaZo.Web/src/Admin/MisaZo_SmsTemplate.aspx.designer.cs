namespace MisaZo.Web.Admin
{
    public partial class MisaZo_SmsTemplate
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
