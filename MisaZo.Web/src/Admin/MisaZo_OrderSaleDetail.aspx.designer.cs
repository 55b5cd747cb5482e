namespace MisaZo.Web.Admin
{
    public partial class MisaZo_OrderSaleDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView griOrderSaleDetail;
    }
}
