namespace MisaZo.Web
{
    public partial class UserSendGift
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblOrderId;
        protected global::System.Web.UI.WebControls.GridView griOrderInfo;
        protected global::System.Web.UI.WebControls.Button btnSendGift;
    }
}
