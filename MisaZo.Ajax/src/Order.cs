/*
 * Turns the session cart into a stored order and lets the logged-in member cancel, confirm receipt
 * of, or annotate their own orders. CreateOrder copies a saved address and HtmlCart totals into an
 * OrderInfo, inserts it, then writes the cart lines through HtmlCart, and clears the session cart
 * only when both succeed. The other handlers go through GetMemberOrder, which returns a row only
 * when the order's MemberId matches the cookie member. Every handler answers with a short
 * plain-text code or, on a successful order, the new order number.
 */
using System;
using System.Data;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;

namespace MisaZo.Ajax
{
    /// <summary>
    /// 会员订单：下单、取消、确认收货、买家备注
    /// </summary>
    public class Order
    {
        /// <summary>
        /// 用购物车中的商品下单(AddressId收货地址、PayModeId付款方式、ShipingModeId配送方式、MemberRemarks)：
        /// 回复订单号；-1购物车为空，-2收货地址不存在，0失败
        /// </summary>
        public void CreateOrder(HttpContext context)
        {
            // An empty cart is rejected before any address lookup or database write.
            if (HtmlCart.GetTotalQty() <= 0)
            {
                context.Response.Write("-1");
                return;
            }
            string memberId = MisaZoCookie.ReadMemberId();
            DataRow address = null;
            // The saved address chosen by AddressId supplies all the consignee and contact fields
            // copied below.
            using (DataSet ds = Shop.GetAddressListByAutoId(Util.GetPageParamsAndToInt("AddressId")))
            {
                if (Util.CheckDataSet(ds))
                {
                    address = ds.Tables[0].Rows[0];
                }
            }
            if (address == null)
            {
                context.Response.Write("-2");
                return;
            }
            OrderInfo oi = new OrderInfo();
            oi.Languages = MisaZoCookie.ReadMemberLanguage();
            oi.AddingTime = DateTime.Now;
            oi.ConsigneeName = address["Consignee"].ToString();
            oi.Address = address["Address"].ToString();
            oi.ZipCode = address["ZipCode"].ToString();
            oi.Telephone = address["Tel"].ToString();
            oi.CellPhone = address["CellPhone"].ToString();
            oi.Fax = address["Fax"].ToString();
            oi.Email = address["Email"].ToString();
            oi.MemberId = memberId;
            oi.MemberRemarks = Util.GetPageParams("MemberRemarks");
            oi.OrderId = HtmlCart.GetOrderNo();
            // A new order starts with status -1 and is unpaid, with nothing received.
            oi.OrderStatusId = -1;
            oi.PaidFlag = false;
            oi.PayModeId = Util.ChangeStrToInt(Util.GetPageParams("PayModeId"));
            //付款方式0为款到发货
            oi.IsPayByCard = oi.PayModeId == 0;
            oi.PICode = "";
            oi.ReceiveSum = 0;
            oi.DeliveryManId = 0;
            oi.ShipingModeId = Util.ChangeStrToInt(Util.GetPageParams("ShipingModeId"));
            oi.GoodsFee = HtmlCart.GetTotalCost();
            // The delivery fee depends on the shipping mode, the cart's total weight and the goods
            // total. TotalCost then adds the two, so goods of 100 with a fee of 10 give 110.
            oi.DeliveryFee = HtmlCart.GetDeliveryFee(oi.ShipingModeId, HtmlCart.GetTotalWeight(), oi.GoodsFee);
            oi.TotalCost = oi.GoodsFee + oi.DeliveryFee;
            oi.PointsDonation = HtmlCart.GetPointsDonation();
            oi.RelatingCoupons = "";
            // The order header is inserted first, and the cart lines are written only if that
            // succeeds. The details step must return exactly 1 to count as success.
            if (Shop.AddOrderInfo(oi) > 0 && HtmlCart.AddToDbOrderDetails() == 1)
            {
                // Both session entries are cleared only on success. After a failure the cart is
                // still there for another attempt.
                context.Session["Cart"] = null;
                context.Session["orderId"] = null;
                context.Response.Write(oi.OrderId);
            }
            else
            {
                context.Response.Write("0");
            }
        }

        /// <summary>
        /// 取消订单(AutoId)：1成功，0失败
        /// </summary>
        public void CancleOrder(HttpContext context)
        {
            int autoId = Util.GetPageParamsAndToInt("AutoId");
            // The order must belong to the cookie member before UpdateOrderStaus is called with
            // true.
            context.Response.Write(GetMemberOrder(autoId) != null && Shop.UpdateOrderStaus(autoId, true) > 0 ? "1" : "0");
        }

        /// <summary>
        /// 确认收货，订单转为最后一个订单状态(AutoId)：1成功，0失败
        /// </summary>
        public void SetOrderSuccessTran(HttpContext context)
        {
            int autoId = Util.GetPageParamsAndToInt("AutoId");
            DataRow dr = GetMemberOrder(autoId);
            // A missing order, another member's order, or a canceled one is rejected with "0"
            // before any status lookup.
            if (dr == null || Util.ChangeStrToBool(dr["IsCanceled"].ToString()))
            {
                context.Response.Write("0");
                return;
            }
            OrderStatus os = new OrderStatus();
            // Only the id and sort value are needed to find the final status.
            os.ColumnList = "[AutoId],[SortingValue]";
            os.PageIndex = 0;
            int statusId = 0;
            // The status with the largest SortingValue is taken as the final one. Rows of (3, sort
            // 10), (5, sort 30) and (4, sort 20) give statusId 5. On a tie, the strict > keeps the
            // first row read.
            int maxSortingValue = int.MinValue;
            using (DataSet ds = Shop.GetOrderStatus(os))
            {
                if (Util.CheckDataSet(ds))
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        int sortingValue = Util.ChangeStrToInt(row["SortingValue"].ToString());
                        if (sortingValue > maxSortingValue)
                        {
                            maxSortingValue = sortingValue;
                            statusId = Util.ChangeStrToInt(row["AutoId"].ToString());
                        }
                    }
                }
            }
            // The entity carries over the row's existing values for payment, delivery, totals and
            // remarks, so only the status changes.
            OrderInfo oi = new OrderInfo();
            oi.AutoId = autoId;
            oi.OrderStatusId = statusId;
            oi.TotalCost = Util.ChangeStrToDecimal(dr["TotalCost"].ToString());
            oi.IsCanceled = false;
            oi.BackRemarks = dr["BackRemarks"].ToString();
            oi.PaidFlag = Util.ChangeStrToBool(dr["PaidFlag"].ToString());
            oi.DeliveryTime = Util.ConvertToDateTime(dr["DeliveryTime"].ToString());
            oi.DeliveryManId = Util.ChangeStrToInt(dr["DeliveryManId"].ToString());
            oi.ExpressBillCode = dr["ExpressBillCode"].ToString();
            oi.ReceiveSum = Util.ChangeStrToDecimal(dr["ReceiveSum"].ToString());
            oi.IsDeliveried = Util.ChangeStrToBool(dr["IsDeliveried"].ToString());
            // If no status rows were found, statusId stays 0 and the handler answers "0" without
            // editing the order.
            context.Response.Write(statusId > 0 && Shop.EditOrderInfo(oi) > 0 ? "1" : "0");
        }

        /// <summary>
        /// 修改买家备注(AutoId、MemberRemarks)：1成功，0失败
        /// </summary>
        public void UpdateOrderMemberRemarks(HttpContext context)
        {
            int autoId = Util.GetPageParamsAndToInt("AutoId");
            context.Response.Write(GetMemberOrder(autoId) != null && Shop.EditOrderMemberRemarks(autoId, Util.GetPageParams("MemberRemarks")) > 0 ? "1" : "0");
        }

        /// <summary>
        /// 当前会员的订单，不存在或不属于该会员时为null
        /// </summary>
        private static DataRow GetMemberOrder(int autoId)
        {
            // This is the single ownership check shared by cancel, confirm and remarks. The row is
            // returned only when it exists and its MemberId equals the cookie member.
            using (DataSet ds = Shop.GetOrderInfo(autoId))
            {
                if (Util.CheckDataSet(ds) && ds.Tables[0].Rows[0]["MemberId"].ToString() == MisaZoCookie.ReadMemberId())
                {
                    return ds.Tables[0].Rows[0];
                }
            }
            return null;
        }
    }
}
