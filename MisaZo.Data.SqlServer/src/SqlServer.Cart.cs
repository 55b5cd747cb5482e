/*
 * Sets an order's IsDeliveried flag through one parameterized update and returns the affected-row
 * count, 0 when no order has the AutoId.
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
    /// 购物车与结算：会员确认收货
    /// </summary>
    public partial class SqlServer
    {
        public int EditOrderIsDeliveried(int AutoId, bool IsDeliveried)
        {
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@IsDeliveried", SqlDbType.Bit, 2, IsDeliveried),
                                      SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId)
                                  };
            // Passing false clears the flag again.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [IsDeliveried]=@IsDeliveried where [AutoId]=@AutoId", para);
        }
    }
}
