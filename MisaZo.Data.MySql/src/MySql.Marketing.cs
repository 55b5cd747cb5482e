/*
 * Admin-side access to MisaZo_QueryWords: a paged list ordered by [QueryNum], plus lookup, update
 * and delete of one keyword row by [AutoId]. Each method builds its SQL, binds values through
 * MySqlHelper.MakeInParam and hands both to a MySqlHelper runner, with no state shared between
 * calls.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class MySql
    {
        #region 后台搜索关键字
        public DataSet GetQueryWords(QueryWords qw)
        {
            // No filter is passed, so every keyword row can appear. The column list, page size and
            // page index come from qw, and the sort column is always [QueryNum].
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_QueryWords", qw.ColumnList, null, qw.PageSize, qw.PageIndex, "[QueryNum]"));
        }
        public DataSet GetQueryWords(int AutoId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_QueryWords where [AutoId]=?AutoId", param);
        }
        public int UpdateQueryWords(QueryWords qw)
        {
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?KeyWords",MySqlDbType.VarChar,100,qw.KeyWords),
                MySqlHelper.MakeInParam("?QueryNum",MySqlDbType.Int32,4,qw.QueryNum),
                MySqlHelper.MakeInParam("?Status",MySqlDbType.Bit,2,qw.Status),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,qw.AutoId)
            };
            // Adder, AdderIp and AddingTime are not in the SET list, so the record of who added
            // the keyword is kept across edits.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_QueryWords set [KeyWords]=?KeyWords,[QueryNum]=?QueryNum,[Status]=?Status where [AutoId]=?AutoId", param);
        }
        public int DelQueryWords(int AutoId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_QueryWords where [AutoId]=?AutoId", param);
        }
        #endregion
    }
}
