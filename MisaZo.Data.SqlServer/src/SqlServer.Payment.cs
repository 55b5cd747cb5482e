/*
 * Records payment against an order found by its [OrderId] text. Both the amount received and the
 * paid flag are overwritten with the values passed. The method returns the affected row count,
 * which is 0 when no order has that id.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using System.Data.SqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// 订单付款：实收金额与付款状态
    /// </summary>
    public partial class SqlServer
    {
        public int EditOrderPaidFlag(string OrderId, decimal ReceiveSum, bool PaidFlag)
        {
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@ReceiveSum", SqlDbType.Decimal, 8, ReceiveSum),
                                      SqlHelper.MakeInParam("@PaidFlag", SqlDbType.Bit, 2, PaidFlag),
                                      SqlHelper.MakeInParam("@OrderId", SqlDbType.NVarChar, 50, OrderId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [ReceiveSum]=@ReceiveSum,[PaidFlag]=@PaidFlag where [OrderId]=@OrderId", para);
        }
    }
}
