/*
 * Records an order's payment by writing the received sum and the paid flag onto the order row
 * found by its OrderId string. It returns the number of rows changed, which is 0 when no order has
 * that id.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using System.Data.OleDb;

namespace MisaZo.Data
{
    /// <summary>
    /// 订单付款：实收金额与付款状态
    /// </summary>
    public partial class Access
    {
        public int EditOrderPaidFlag(string OrderId, decimal ReceiveSum, bool PaidFlag)
        {
            OleDbParameter[] para = {
                                      AccessHelper.MakeInParam("@ReceiveSum", OleDbType.Decimal, 8, ReceiveSum),
                                      AccessHelper.MakeInParam("@PaidFlag", OleDbType.Boolean, 2, PaidFlag),
                                      AccessHelper.MakeInParam("@OrderId", OleDbType.VarChar, 50, OrderId)
                                  };
            // OleDb binds parameters by position, so the array order must follow the placeholders
            // in the SQL.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [ReceiveSum]=@ReceiveSum,[PaidFlag]=@PaidFlag where [OrderId]=@OrderId", para);
        }
    }
}
