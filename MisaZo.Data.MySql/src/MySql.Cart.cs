/*
 * Stores a member's delivery confirmation by setting the IsDeliveried flag on one order header.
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
    /// 购物车与结算：会员确认收货
    /// </summary>
    public partial class MySql
    {
        public int EditOrderIsDeliveried(int AutoId, bool IsDeliveried)
        {
            MySqlParameter[] para = {
                                      MySqlHelper.MakeInParam("?IsDeliveried", MySqlDbType.Bit, 2, IsDeliveried),
                                      MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId)
                                  };
            // Writes whatever bool is given, so the same call can also clear the flag; returns 0
            // when no order has that AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [IsDeliveried]=?IsDeliveried where [AutoId]=?AutoId", para);
        }
    }
}
