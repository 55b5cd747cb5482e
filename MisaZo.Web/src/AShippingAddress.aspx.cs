/*
 * Saves the shipping and billing step of checkout as an order record and answers an AJAX call with
 * "1" or "0". Page_Load reads eleven URL-decoded request values and puts them into an OrderInfo.
 * It adds cart figures from HtmlCart, the site delivery fee and member data read from
 * MisaZoCookie. It then inserts the order if HtmlCart has no record under the current order
 * number, and otherwise updates that record. The written digit is the whole reply.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Web.Html;
using MisaZo.Logic;

namespace MisaZo.Web
{
    public partial class AShippingAddress : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every one of the eleven parameters read here is required: a missing key makes
            // Request[...] return null, and ToString throws before anything is saved.
            string fetchAddress = Server.UrlDecode(Request["fetchAddress"].ToString());
            string address = Server.UrlDecode(Request["address"].ToString());
            string postCode = Server.UrlDecode(Request["postCode"].ToString());
            string consigneeName = Server.UrlDecode(Request["consigneeName"].ToString());

            string cellPhone = Server.UrlDecode(Request["cellPhone"].ToString());
            string tel = Server.UrlDecode(Request["tel"].ToString());
            string taiTou = Server.UrlDecode(Request["taiTou"].ToString());
            string faPiaoNeiRong = Server.UrlDecode(Request["faPiaoNeiRong"].ToString());

            // Both flags arrive as text and are turned into bools by Util.ChangeStrToBool.
            bool needBill = Util.ChangeStrToBool(Server.UrlDecode(Request["needBill"].ToString()));
            bool isNeedDelivery = Util.ChangeStrToBool(Server.UrlDecode(Request["isNeedDelivery"].ToString()));
            string remarks = Server.UrlDecode(Request["remarks"].ToString());

            string language = MisaZoCookie.ReadMemberLanguage();
            DateTime addTime = DateTime.Now;//方便添加订单明细

            OrderInfo orderInfo = new OrderInfo();
            orderInfo.Languages = language;
            orderInfo.AddingTime = addTime;
            orderInfo.Address = address;
            orderInfo.BackRemarks = "";
            orderInfo.CellPhone = cellPhone;
            orderInfo.ConsigneeName = consigneeName;
            orderInfo.CouponSum = 0;

            orderInfo.DeliveryFee = HtmlContent.GetSiteInfo.DeliveryFee;
            orderInfo.DeliveryManId = 0;
            orderInfo.Email = "";
            orderInfo.ExpressBillCode = "";

            orderInfo.FaPiaoNeiRong = faPiaoNeiRong;
            orderInfo.Fax = "";
            orderInfo.FetchGoodsAddress = fetchAddress;
            orderInfo.GoodsFee = HtmlCart.GetTotalCost();

            orderInfo.IsCanceled = false;
            orderInfo.IsDeliveried = false;
            orderInfo.IsNeedBill = needBill;
            orderInfo.IsNeedDelivery = isNeedDelivery;
            orderInfo.IsPayByCard = null;

            orderInfo.MemberId = MisaZoCookie.ReadMemberId();
            orderInfo.MemberRemarks = "";
            // The order number comes from HtmlCart.GetOrderNo and is looked up again below, so a
            // second call with the same order number edits the stored record instead of adding
            // another.
            orderInfo.OrderId = HtmlCart.GetOrderNo();
            orderInfo.OrderStatusId = -1;

            orderInfo.PaidFlag = false;
            orderInfo.PayModeId = 0;
            orderInfo.PICode = "";
            orderInfo.PointDeducted = false;
            orderInfo.PointHandled = false;
            orderInfo.PointsDonation = HtmlCart.GetPointsDonation();

            orderInfo.ReceiveSum = 0;
            orderInfo.RelatingCoupons = "";
            orderInfo.ShipingModeId = 0;
            orderInfo.TaiTou = taiTou;
            orderInfo.TaxFee = 0;

            orderInfo.Telephone = tel;
            orderInfo.MemberRemarks = remarks;

            // The delivery fee is set to zero when the customer does not need delivery, replacing
            // the site fee set above; the total below uses the value chosen here.
            if (!isNeedDelivery)
            {
                orderInfo.DeliveryFee = 0;
            }
            else
            {
                orderInfo.DeliveryFee = HtmlContent.GetSiteInfo.DeliveryFee;
            }
            // The total is the cart's goods cost plus delivery plus tax, and tax is 0 here: with
            // goods of 100 and a site fee of 10, delivery gives 110 and no delivery gives 100.
            orderInfo.TotalCost = HtmlCart.GetTotalCost() + orderInfo.DeliveryFee + orderInfo.TaxFee;
            orderInfo.TotalPointCost = HtmlCart.GetCartAllPointsInNeed();
            orderInfo.ZipCode = postCode;
            string result;

            // Insert or update depends on whether an order already exists under the current order
            // number; both paths write "1" only when the Shop call reports more than zero, and "0"
            // otherwise.
            if (HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo()) == null)
            {
                if (Shop.AddOrderInfo(orderInfo) > 0)
                {
                    result = "1";
                }
                else
                {
                    result = "0";
                }
            }
            else//修改
            {
                if (Shop.EditOrderInfoWhenShoppingAddress(orderInfo) > 0)
                {
                    result = "1";
                }
                else
                {
                    result = "0";
                }
            }

            Response.Write(result);
        }
    }
}
