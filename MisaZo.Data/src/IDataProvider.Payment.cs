/*
 * Declares calls that record an order's received sum and paid flag by order number, and add to a
 * member's balance and consumption.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 订单付款：实收金额与付款状态
    /// </summary>
    public partial interface IDataProvider
    {
        int EditOrderPaidFlag(string OrderId, decimal ReceiveSum, bool PaidFlag);
        int AddMemberBalanceAndConsume(Member m, decimal moneySum);
    }
}
