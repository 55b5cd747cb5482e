/*
 * Records an order's payment by writing the amount received and the paid flag together to the
 * MisaZo_OrderInfo row whose [OrderId] string matches.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MySql.Data.MySqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// 订单付款：实收金额与付款状态
    /// </summary>
    public partial class MySql
    {
        public int EditOrderPaidFlag(string OrderId, decimal ReceiveSum, bool PaidFlag)
        {
            MySqlParameter[] para = {
                                      MySqlHelper.MakeInParam("?ReceiveSum", MySqlDbType.Decimal, 8, ReceiveSum),
                                      MySqlHelper.MakeInParam("?PaidFlag", MySqlDbType.Bit, 2, PaidFlag),
                                      MySqlHelper.MakeInParam("?OrderId", MySqlDbType.VarChar, 50, OrderId)
                                  };
            // Both columns are set in one statement, so the amount and the flag change together.
            // An OrderId that matches no order updates no row.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [ReceiveSum]=?ReceiveSum,[PaidFlag]=?PaidFlag where [OrderId]=?OrderId", para);
        }
    }
}
