/*
 * Checkout step where a logged-in member gives a shipping address. Page_Load sends the visitor
 * back to ShoppingCart.aspx when the session cart is missing or empty, and for action=order it
 * creates a new order through HtmlCart. The address arrives through a client callback:
 * RaiseCallbackEvent splits the pipe-separated argument and adds or edits the order row for the
 * current order number. It stores "1" or "0" in CallBackValue, which GetCallbackResult returns to
 * the browser.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.Html;
using MisaZo.Plugin.Pay;


namespace MisaZo.Web
{
    /// <summary>
    /// 送货地址选择页面
    /// </summary>
    public partial class ShippingAddress : System.Web.UI.Page, ICallbackEventHandler
    {
        /// <summary>
        /// 页面html输出
        /// </summary>
        protected String html = "</body></html>";
        /// <summary>
        /// The value returned to the client callback. It stays "0" unless a save in
        /// RaiseCallbackEvent reports affected rows.
        /// </summary>
        private string CallBackValue = "0";
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Login is checked on every request, postbacks included, before the cart checks.
            Util.CheckMemberLogStatusAndRedirect();
            if (!IsPostBack)
            {
                if (Session["Cart"] == null)
                {
                    Response.Redirect("ShoppingCart.aspx");
                }
                else
                {
                    DataTable dtCart = (DataTable)Session["Cart"];
                    if (dtCart.Rows.Count < 1)
                    {
                        Response.Redirect("ShoppingCart.aspx");
                    }
                }
                // Response.Redirect with one argument ends the request, so this runs only when the
                // cart holds rows.
                if (Request["action"] == "order")
                {
                    HtmlCart.CreateNewOrder();                    
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {          
            writer.Write(ProduceHtmlPage.WriteShipppingAddressFile());
            base.Render(writer);
        }


        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            string objValue = Server.UrlDecode(eventArgument);
            // Fields must arrive in this order: consignee, email, tel, address, zip, cell phone,
            // fax, remarks. With fewer than eight parts the indexing throws
            // IndexOutOfRangeException.
            string[] valueArray = objValue.Split('|');
            AddressList adList = new AddressList();
            adList.Consignee = valueArray[0];
            adList.Email = valueArray[1];
            adList.Tel = valueArray[2];
            adList.Address = valueArray[3];
            adList.ZipCode = valueArray[4];
            adList.CellPhone = valueArray[5];
            adList.Fax = valueArray[6];
            adList.Remarks = valueArray[7];
            adList.MemberId = MisaZoCookie.ReadMemberId();
            // The application-wide lock is held until UnLock at the end, so concurrent requests
            // run this order save one at a time.
            HttpContext.Current.Application.Lock();
            OrderInfo orderInfo = new OrderInfo();
            if (HttpContext.Current.Session["Cart"] != null)
            {

                string memberLanguage = MisaZoCookie.ReadMemberLanguage();
                DateTime addingTime = DateTime.Now;
                orderInfo = new OrderInfo();
                orderInfo.Languages = memberLanguage;
                orderInfo.AddingTime = addingTime;
                orderInfo.Address = adList.Address.Trim();
                orderInfo.CellPhone = adList.CellPhone.Trim();
                orderInfo.ConsigneeName = adList.Consignee.Trim();
                orderInfo.Telephone = adList.Tel;
                orderInfo.Email = adList.Email;
                orderInfo.Fax = adList.Fax;
                orderInfo.ZipCode = adList.ZipCode;
                orderInfo.IsPayByCard = false;
                orderInfo.MemberId = MisaZoCookie.ReadMemberId();
                orderInfo.MemberRemarks = adList.Remarks;
                orderInfo.OrderId = HtmlCart.GetOrderNo();
                // A new order starts with status -1, payment and shipping mode ids of 0, and all
                // amounts at zero.
                orderInfo.OrderStatusId = -1;
                orderInfo.PaidFlag = false;
                orderInfo.PayModeId = 0;
                orderInfo.PICode = "";
                orderInfo.ReceiveSum = 0;
                orderInfo.ShipingModeId = 0;
                orderInfo.DeliveryFee = 0;
                orderInfo.TotalCost = 0;
                orderInfo.PointsDonation = 0;
                orderInfo.RelatingCoupons = "";
                orderInfo.GoodsFee = 0;
                orderInfo.PageIndex = 0;
                orderInfo.ColumnList = "*";
                // If no order exists yet for the current order number, it is inserted; otherwise
                // the existing row is updated. Either way, a positive row count sets "1".
                if (HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo()) == null)
                {

                    if (Logic.Shop.AddOrderInfo(orderInfo) > 0)
                    {
                        CallBackValue = "1";
                    }
                    else
                    {
                        CallBackValue = "0";
                    }
                }
                else
                {
                    if (Logic.Shop.EditOrderInfoWhenShoppingAddress(orderInfo) > 0)
                    {
                        CallBackValue = "1";
                    }
                    else
                    {
                        CallBackValue = "0";
                    }
                }
            }
            HttpContext.Current.Application.UnLock();
        }
    }
}
