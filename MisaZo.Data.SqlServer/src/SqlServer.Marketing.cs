/*
 * Admin-side upkeep of stored search keywords: a paged list sorted by how often each keyword was
 * queried, a lookup by row id, and update and delete by row id. Each call goes straight to
 * SqlHelper with parameterised SQL. The update and the delete return the affected row count, which
 * is 0 when no row has the id.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class SqlServer
    {
        #region 后台搜索关键字
        public DataSet GetQueryWords(QueryWords qw)
        {
            return SqlHelper.RunSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_QueryWords", qw.ColumnList, null, qw.PageSize, qw.PageIndex, "[QueryNum]"));
        }
        public DataSet GetQueryWords(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_QueryWords where [AutoId]=@AutoId", param);
        }
        /// <summary>
        /// Rewrites only the keyword text, query count and status; the adder, adder IP and adding
        /// time set at insert keep their values.
        /// </summary>
        public int UpdateQueryWords(QueryWords qw)
        {
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@KeyWords",SqlDbType.NVarChar,100,qw.KeyWords),
                SqlHelper.MakeInParam("@QueryNum",SqlDbType.Int,4,qw.QueryNum),
                SqlHelper.MakeInParam("@Status",SqlDbType.Bit,2,qw.Status),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,qw.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_QueryWords set [KeyWords]=@KeyWords,[QueryNum]=@QueryNum,[Status]=@Status where [AutoId]=@AutoId", param);
        }
        public int DelQueryWords(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_QueryWords where [AutoId]=@AutoId", param);
        }
        #endregion
    }
}
