/*
 * Maintains the back-office list of search keywords: paging the list sorted on [QueryNum], loading
 * one entry, overwriting its keyword, count and status, and deleting it.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class Access
    {
        #region 后台搜索关键字
        public DataSet GetQueryWords(QueryWords qw)
        {
            // Uses no condition and no parameters, so every keyword row is paged.
            return AccessHelper.RunSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_QueryWords", qw.ColumnList, null, qw.PageSize, qw.PageIndex, "[QueryNum]"));
        }
        public DataSet GetQueryWords(int AutoId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_QueryWords where [AutoId]=@AutoId", param);
        }
        /// <summary>
        /// All three values are overwritten, so qw must hold the current count and status even when
        /// only the keyword changes. The parameters follow placeholder order.
        /// </summary>
        public int UpdateQueryWords(QueryWords qw)
        {
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@KeyWords",OleDbType.VarChar,100,qw.KeyWords),
                AccessHelper.MakeInParam("@QueryNum",OleDbType.Integer,4,qw.QueryNum),
                AccessHelper.MakeInParam("@Status",OleDbType.Boolean,2,qw.Status),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,qw.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_QueryWords set [KeyWords]=@KeyWords,[QueryNum]=@QueryNum,[Status]=@Status where [AutoId]=@AutoId", param);
        }
        public int DelQueryWords(int AutoId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId) };
            // Returns 0 when no keyword has that AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_QueryWords where [AutoId]=@AutoId", param);
        }
        #endregion
    }
}
