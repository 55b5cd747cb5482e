/*
 * Handles checkout steps: paying an order from the member's balance, confirming delivery and
 * listing pick-up places in an area. UserPay reads the order and checks it, asks provider to take
 * the payment, and records the spending only afterwards. The other two build their argument and
 * pass it to provider.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Logic
{
    /// <summary>
    /// 购物车与结算：余额支付订单、确认收货、自提点
    /// </summary>
    public partial class Shop
    {
        /// <summary>
        /// 会员用账户余额支付订单(AutoId)：0成功，-1余额不足，-2订单不存在、不属于该会员、已取消或已付款，-3失败
        /// </summary>
        public static int UserPay(string memberId, int orderAutoId)
        {
            OrderInfo oi = new OrderInfo();
            using (DataSet ds = provider.GetOrderInfo(orderAutoId))
            {
                if (!Util.CheckDataSet(ds))
                {
                    return -2;
                }
                DataRow dr = ds.Tables[0].Rows[0];
                // Ownership is an exact, case-sensitive string match on MemberId. Paid or canceled
                // orders are refused before any payment is attempted.
                if (dr["MemberId"].ToString() != memberId || Util.ChangeStrToBool(dr["PaidFlag"].ToString()) || Util.ChangeStrToBool(dr["IsCanceled"].ToString()))
                {
                    return -2;
                }
                // Only OrderId and TotalCost are copied out, and this happens inside the using
                // block before the DataSet is disposed.
                oi.OrderId = dr["OrderId"].ToString();
                oi.TotalCost = Util.ChangeStrToDecimal(dr["TotalCost"].ToString());
            }
            Member m = new Member();
            m.MemberId = memberId;
            int result = provider.HandleMemberONlinePayRecord(m, oi);
            // A -1 from provider passes through as -1, and any other result of 0 or less becomes
            // -3.
            if (result == -1)
            {
                return -1;
            }
            if (result <= 0)
            {
                return -3;
            }
            // The consumption record is written only after a positive payment result, with
            // TotalCost as the sum. Its return value does not change the 0 returned.
            ConsumeRecord cr = new ConsumeRecord();
            cr.MemberId = memberId;
            cr.OrderId = oi.OrderId;
            cr.ConsumeSum = oi.TotalCost;
            cr.OccuringTime = DateTime.Now;
            provider.AddConsumeRecord(cr);
            return 0;
        }

        /// <summary>
        /// 会员确认收到订单(AutoId)的商品
        /// </summary>
        public static int UserConfirmGoodsDelivery(int orderAutoId)
        {
            // Always passes true, and the result is provider's int unchanged.
            return provider.EditOrderIsDeliveried(orderAutoId, true);
        }

        /// <summary>
        /// 某区域内的自提点
        /// </summary>
        public static DataSet GetPickUpPlaceByAreaName(string areaName)
        {
            PickUpPlace pp = new PickUpPlace();
            pp.Region = areaName;
            pp.ColumnList = "*";
            // 0 replaces the default page of 1, and SqlBuilder treats a page index of 0 as
            // unpaged.
            pp.PageIndex = 0;
            return provider.SearchPickUpPlace(pp);
        }
    }
}
