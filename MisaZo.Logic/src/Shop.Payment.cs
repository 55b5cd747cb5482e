/*
 * Marks a member's order as paid, either from the member's account balance or after an external
 * payment confirmation. Both methods first load the order and return 0 if it is missing, belongs
 * to another member or is already flagged paid. The balance path caps the payment at the balance
 * and updates the order's received sum and paid flag. Only when that update reports a changed row
 * does it take the amount off the balance and write a consumption record.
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
    /// 订单付款：账户余额支付、支付宝付款成功
    /// </summary>
    public partial class Shop
    {
        /// <summary>
        /// 用会员账户余额支付订单(OrderId)的未付金额：余额足够时订单付清，不足时余额全部抵付、订单仍为未付款。
        /// 返回修改的订单数，0为订单不存在、不属于该会员、已付款或余额为0
        /// </summary>
        public static int BalanceSuccessPay(string memberId, string orderId)
        {
            decimal totalCost = 0;
            decimal receiveSum = 0;
            using (DataSet ds = provider.GetOrderInfoByOrderId(orderId))
            {
                if (!Util.CheckDataSet(ds))
                {
                    return 0;
                }
                DataRow dr = ds.Tables[0].Rows[0];
                if (dr["MemberId"].ToString() != memberId || Util.ChangeStrToBool(dr["PaidFlag"].ToString()))
                {
                    return 0;
                }
                totalCost = Util.ChangeStrToDecimal(dr["TotalCost"].ToString());
                receiveSum = Util.ChangeStrToDecimal(dr["ReceiveSum"].ToString());
            }
            Member m = new Member();
            m.MemberId = memberId;
            decimal balance = provider.GetMemberBalance(m);
            decimal unpaid = totalCost - receiveSum;
            if (balance <= 0 || unpaid <= 0)
            {
                return 0;
            }
            // Example: TotalCost 100, ReceiveSum 30 and balance 50 give unpaid 70 and paySum 50,
            // so ReceiveSum becomes 80 and the paid flag stays false. With a balance of 90, paySum
            // is 70 and the order is flagged paid.
            decimal paySum = balance >= unpaid ? unpaid : balance;
            int result = provider.EditOrderPaidFlag(orderId, receiveSum + paySum, paySum == unpaid);
            if (result > 0)
            {
                // The balance is reduced by passing a negative amount.
                provider.AddMemberBalanceAndConsume(m, -paySum);
                ConsumeRecord cr = new ConsumeRecord();
                cr.MemberId = memberId;
                cr.OrderId = orderId;
                cr.ConsumeSum = paySum;
                cr.OccuringTime = DateTime.Now;
                provider.AddConsumeRecord(cr);
            }
            return result;
        }

        /// <summary>
        /// 支付宝确认付款后，会员的订单(OrderId)改为已付清。返回修改的订单数
        /// </summary>
        public static int AlipaySuccessPay(string memberId, string orderId)
        {
            decimal totalCost = 0;
            using (DataSet ds = provider.GetOrderInfoByOrderId(orderId))
            {
                if (!Util.CheckDataSet(ds))
                {
                    return 0;
                }
                DataRow dr = ds.Tables[0].Rows[0];
                if (dr["MemberId"].ToString() != memberId || Util.ChangeStrToBool(dr["PaidFlag"].ToString()))
                {
                    return 0;
                }
                totalCost = Util.ChangeStrToDecimal(dr["TotalCost"].ToString());
            }
            // The received sum is set to the full TotalCost, regardless of any part paid earlier.
            return provider.EditOrderPaidFlag(orderId, totalCost, true);
        }
    }
}
