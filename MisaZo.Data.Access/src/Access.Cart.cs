/*
 * Records whether a member has confirmed receipt of an order by writing the IsDeliveried flag of
 * one MisaZo_OrderInfo row.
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
    /// 购物车与结算：会员确认收货
    /// </summary>
    public partial class Access
    {
        public int EditOrderIsDeliveried(int AutoId, bool IsDeliveried)
        {
            OleDbParameter[] para = {
                                      AccessHelper.MakeInParam("@IsDeliveried", OleDbType.Boolean, 2, IsDeliveried),
                                      AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId)
                                  };
            // The flag parameter comes before @AutoId because OLE DB binds parameters by position.
            // The result is the affected-row count, which is 0 when no order has that AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [IsDeliveried]=@IsDeliveried where [AutoId]=@AutoId", para);
        }
    }
}
