/*
 * Handles the payment page for a shop order. It loads the order by id through Shop, works out the
 * amount due, applies a member's coupon against that amount, and sends the order to an external
 * payment site. The amount due is always read through HtmlCart.GetOrderInfo via GetPayTotalCost,
 * so PayCallBackValue and SendPay use the figure stored at the moment of the call. Coupon use runs
 * from PayCallBackValue into CouponBackValue, which checks that the order belongs to the member id
 * in the cookie, then lowers the coupon balance, writes a usage log and updates the order, in that
 * order.
 */
#region
using System;
using System.Data;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Plugin.Pay;
#endregion
namespace MisaZo.Web.Html
{
    /// <summary>
    /// 付款相关
    /// </summary>
    public partial class HtmlPay
    {
        #region 获取批款所需的订单信息
        /// <summary>
        /// 获取批款所需的订单信息
        /// </summary>
        public static OrderInfo GetPayList()
        {
            OrderInfo info = new OrderInfo();
            // Request[...] also searches form, cookie and server values, and a request with no
            // orderId throws on ToString before any lookup.
            info.OrderId = HttpContext.Current.Request["orderId"].ToString();
            using (DataSet ds1 = Shop.GetOrderInfoByOrderId(info.OrderId))
            {
                if (!Util.CheckDataSet(ds1))
                {
                    // When no order is found, the caller gets an info with only OrderId set and
                    // every other field at its default.
                    return info;
                }
                // Only the first returned row is used.
                DataRow r = ds1.Tables[0].Rows[0];
                info.TotalCost = Util.ChangeStrToDecimal(r["TotalCost"].ToString());
                info.DeliveryFee = Util.ChangeStrToDecimal(r["DeliveryFee"].ToString());
                info.PayModeId = Util.ChangeStrToInt(r["PayModeId"].ToString());
                info.IsPayByCard = Util.ChangeStrToBool(r["IsPayByCard"].ToString());

            }
            return info;
        }
        #endregion
        #region

        /// <summary>
        /// 获取订单应付的总额
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <param name="orderTotalCost">应付总额</param>
        /// <returns></returns>
        public static string GetPayTotalCost(string orderId, decimal orderTotalCost)
        {
            // The figure comes from the stored order and is formatted with two decimals, e.g. 12.5
            // becomes "12.50".
            return HtmlCart.GetOrderInfo(orderId).TotalCost.ToString("0.00");
        }
        #endregion

        #region 付款页优惠券填写后所得值
        /// <summary>
        /// 付款页优惠券填写后所得值
        /// </summary>
        /// <param name="eventArgument">付款页回传值</param>
        /// <returns></returns>
        public static string PayCallBackValue(string eventArgument)
        {
            string strResult = string.Empty;
            // The expected shape is "event:couponText!any?orderId", e.g. "coupon:ABC!x?2001" gives
            // event "coupon", coupon text "ABC" and order "2001"; a missing ':', '!' or '?' makes
            // an index throw.
            string[] strPrarmaters = eventArgument.Split(':');
            string do_event = strPrarmaters[0].ToString();
            string vt_value = strPrarmaters[1].ToString();
            string[] vt_values = vt_value.Split('!');
            string vt_value_txt = vt_values[0].ToString();
            string[] vt_value_txts = vt_values[1].Split('?');
            string OrderId = vt_value_txts[1].ToString();
            // The total round-trips through the two-decimal string before it is used as a number.
            decimal PayTotalCost = Util.ChangeStrToDecimal(GetPayTotalCost(OrderId, 0));
            // Only "coupon" is handled; any other event returns an empty string.
            switch (do_event)
            {
                case "coupon":
                    if (string.IsNullOrEmpty(vt_value_txt))
                    {
                        // The reply keeps the same "message?total" shape as the success branch.
                        strResult = "请输入优惠券编号?" + PayTotalCost;
                    }
                    else
                    {
                        // Concatenation runs left to right, so the second total is read after
                        // CouponBackValue has made its updates.
                        strResult = CouponBackValue(vt_value_txt, OrderId, PayTotalCost) + "?" + GetPayTotalCost(OrderId, PayTotalCost);
                    }
                    break;
            }
            return strResult;
        }
        /// <summary>
        /// 优惠券处理
        /// </summary>
        /// <param name="couponId"></param>
        /// <param name="OrderId"></param>
        /// <param name="PayTotalCost"></param>
        /// <returns></returns>
        private static string CouponBackValue(string couponId, string OrderId, decimal PayTotalCost)
        {
            string backStr = string.Empty;
            // Refuses orders whose member differs from the member id in the cookie.
            if (HtmlCart.GetOrderInfo(OrderId).MemberId != MisaZoCookie.ReadMemberId())
            {
                return "未能找到该订单";
            }
            Coupon coupon = new Coupon();
            // Column order matters because the row is read by position: r[0] is AutoId and r[1] is
            // Balance.
            coupon.ColumnList = "[AutoId],[Balance],[EndTime]";
            coupon.IsUsed = false;
            coupon.SerialNum = couponId;
            coupon.UserId = MisaZoCookie.ReadMemberId();
            decimal balance = 0;
            decimal yuanbalance = 0;
            using (DataSet ds2 = Shop.SearchCoupon(coupon))
            {
                if (Util.CheckDataSet(ds2))
                {
                    DataRow r = ds2.Tables[0].Rows[0];
                    DateTime eTime = Util.ConvertToDateTime(r["EndTime"].ToString());
                    // A coupon is still usable up to and including its EndTime.
                    if (DateTime.Compare(eTime, System.DateTime.Now) >= 0)
                    {
                        balance = Util.ChangeStrToDecimal(r[1].ToString());
                        coupon.AutoId = Util.ChangeStrToInt(r[0].ToString());
                        // 相关处理
                        if (balance > 0)
                        {
                            // E.g. balance 100 and cost 30 leave 70 and deduct 30; balance 20 and
                            // cost 30 deduct 20 and leave 0; an equal cost also takes the else
                            // branch and leaves 0.
                            if (PayTotalCost < balance)
                            {
                                balance -= PayTotalCost;
                                yuanbalance = PayTotalCost;
                            }
                            else
                            {
                                yuanbalance = balance;
                                balance = 0;
                            }
                            coupon.Balance = balance;
                            // The log and the order update happen only when the balance update
                            // reports affected rows; otherwise backStr stays empty.
                            if (Shop.EditCouponBalance(coupon) > 0)
                            {
                                CouponLog log = new CouponLog();
                                log.CouponId = coupon.AutoId;
                                log.MemberId = MisaZoCookie.ReadMemberId();
                                log.OrderId = OrderId;
                                log.ConsumeSum = yuanbalance;
                                if (Shop.AddCouponLog(log) > 0)
                                {
                                    backStr = "使用优惠券抵去" + yuanbalance + "；余额:" + balance;
                                }
                                // Runs whether or not the log insert succeeded, so the order can
                                // be updated while the returned message is empty.
                                Shop.EditOrderWhenCoupon(couponId, yuanbalance, OrderId);
                            }
                        }
                        else
                        {
                            backStr = "你的优惠券余额为0，不可用";
                        }
                    }
                    else
                    {
                        backStr = "当前优惠券已过期";
                    }
                }
                else
                {
                    // Reached whenever no row matches the filter, which also covers a wrong serial
                    // or a coupon already marked used.
                    backStr = "当前优惠券不属于您,不可转让";
                }
            }
            return backStr;
        }
        #endregion

        #region

        /// <summary>
        /// 付款页
        /// </summary>
        /// <param name="orderId"></param>
        public static void SendPay(string orderId)
        {
            OrderInfo info = new OrderInfo();
            info.OrderId = orderId;
            // Same order lookup as GetPayList, plus AutoId, which the item-count query below
            // needs.
            using (DataSet ds1 = Shop.GetOrderInfoByOrderId(info.OrderId))
            {
                if (!Util.CheckDataSet(ds1))
                {
                    HttpContext.Current.Response.Write("未能找到该订单");
                    return;
                }
                DataRow r = ds1.Tables[0].Rows[0];
                info.AutoId = Util.ChangeStrToInt(r["AutoId"].ToString());
                info.TotalCost = Util.ChangeStrToDecimal(r["TotalCost"].ToString());
                info.DeliveryFee = Util.ChangeStrToDecimal(r["DeliveryFee"].ToString());
                info.PayModeId = Util.ChangeStrToInt(r["PayModeId"].ToString());
                info.IsPayByCard = Util.ChangeStrToBool(r["IsPayByCard"].ToString());
            }
            // The amount due is read again through HtmlCart instead of using info.TotalCost.
            string payTotalCost = GetPayTotalCost(orderId, info.TotalCost);
            if (Util.ChangeStrToDecimal(payTotalCost) > 0)
            {
                if (info.IsPayByCard.Value)
                {
                }
                else
                {
                    #region 处理支付功能
                    string ipddogUserid = "0";
                    decimal sumCount = 0;
                    OrderDetails odCondition = new OrderDetails();
                    odCondition.OrderAutoId = info.AutoId;
                    // The query asks for a sum of ItemNum; the loop adds up every returned row in
                    // case more than one comes back.
                    odCondition.ColumnList = "sum([ItemNum])";
                    odCondition.PageIndex = 0;
                    using (DataSet ds2 = Shop.SearchOrderDetail(odCondition))
                    {
                        if (Util.CheckDataSet(ds2))
                        {
                            for (int j = 0; j < ds2.Tables[0].Rows.Count; j++)
                            {
                                DataRow detailRow = ds2.Tables[0].Rows[j];
                                sumCount += Util.ChangeStrToDecimal(detailRow[0].ToString());
                            }
                        }
                    }
                    // The item total is truncated to a whole number, e.g. 3.0 becomes "3", and is
                    // passed to the payment jump under this name.
                    ipddogUserid = decimal.Truncate(sumCount).ToString();
                    string extrales = "";
                    Member member = new Member();
                    member.MemberId = MisaZoCookie.ReadMemberId();
                    decimal memberBalance = Shop.GetMemberBalance(member);
                    // The external payment site is used only when the member's balance is below
                    // the amount due.
                    if (memberBalance >= Util.ChangeStrToDecimal(payTotalCost))
                    {
                    }
                    else
                    {
                        // PayModeId selects which payment site the order is sent to, along with
                        // the order id and the amount string.
                        SubmitToThirdPart.JumpToTppmSiteByPayModeId(extrales, info.PayModeId, orderId, "-", "-", ipddogUserid, payTotalCost);
                    }
                    #endregion
                }
            }
            else
            {
                // An order with nothing left to pay goes to the user centre; Response.Redirect
                // ends the current response.
                HttpContext.Current.Response.Redirect("usercenter.aspx");
            }
        }
        #endregion
    }
}
