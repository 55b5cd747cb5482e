/*
 * Stores and queries login records in MisaZo_LoginLog, with each method rebuilding the shared
 * builder field and running its text through MySqlHelper. Adds stamp OccuringTime with the current
 * time and deletes key on AutoId. Reads return the whole table, rows for one Languages value, or a
 * page built by MySqlHelper.SqlBuilder. SearchLoginLog starts from an always-true where clause and
 * appends one condition and one parameter per filled search field, so any mix of filters,
 * including none, yields valid SQL.
 */
using System;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
using MisaZo.Common;
using System.Collections;
using System.Web;

namespace MisaZo.Data
{
    public partial class MySql
    {
        /// <summary>
        /// 增加日志
        /// </summary>
        public int AddLoginLog(LoginLog ll)
        {
            // OccuringTime is always the local DateTime.Now of this call, not a value taken from
            // ll; IsMember is sent as a 32-bit integer.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_LoginLog([AccountId],[LogIp],[LogResult],[IsMember],[OccuringTime],[Remarks],[Languages])");
            builder.Append("values(?AccountId,?LogIp,?LogResult,?IsMember,?OccuringTime,?Remarks,?Languages)");
            MySqlParameter[] sp ={MySqlHelper.MakeInParam("?AccountId",MySqlDbType.VarChar,50,ll.AccountId),
                                  MySqlHelper.MakeInParam("?LogIp",MySqlDbType.VarChar,50,ll.LogIp),
                                  MySqlHelper.MakeInParam("?LogResult",MySqlDbType.VarChar,50,ll.LogResult),
                                  MySqlHelper.MakeInParam("?IsMember",MySqlDbType.Int32,1,ll.IsMember),
                                  MySqlHelper.MakeInParam("?OccuringTime",MySqlDbType.Date,4,DateTime.Now),
                                  MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,ll.Remarks),
                                  MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,ll.Languages)};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
        /// <summary>
        /// 删除日志
        /// </summary>
        public int DelLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_LoginLog where [AutoId]=?AutoId");
            MySqlParameter[] sp = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, ll.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
        /// <summary>
        /// 得到日志列表(分页)
        /// </summary>
        public DataSet GetLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            // SqlBuilder receives the table, the caller's column list, a null argument, the page
            // size, the page index and [AutoId] as the key column; the text it returns runs with
            // no parameters.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_LoginLog", ll.ColumnList, null, ll.PageSize, ll.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 得到所有日志信息
        /// </summary>
        public DataSet GetLoginLog()
        {
            // Unfiltered and newest first by AutoId, unlike the Languages overload below, which
            // has no ordering clause.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_LoginLog order by [AutoId] desc");
        }
        public DataSet GetLoginLog(string Languages)
        {
            builder = new StringBuilder();
            builder.Append("Select * from MisaZo_LoginLog where Languages=?Languages");
            MySqlParameter[] sp = { MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sp);
        }
        /// <summary>
        /// 查询LoginLog
        /// </summary>
        public DataSet SearchLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            // The where 1=1 lets every optional filter below begin with and, whether or not an
            // earlier one was added.
            builder.Append("select " + ll.ColumnList + " from MisaZo_LoginLog where 1=1");
            ArrayList list = new ArrayList();
            // A null AccountId skips this filter; otherwise it matches by substring, so "adm"
            // finds "admin".
            if (ll.AccountId != null)
            {
                builder.Append(" and [AccountId] like concat('%',?AccountId,'%')");
                list.Add(MySqlHelper.MakeInParam("?AccountId", MySqlDbType.VarChar, 50, ll.AccountId));
            }
            // DateTime.MinValue stands for "not set" because a non-nullable DateTime cannot be
            // null; any other value must equal the stored OccuringTime.
            if (!ll.OccuringTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [OccuringTime]=?OccuringTime");
                list.Add(MySqlHelper.MakeInParam("?OccuringTime", MySqlDbType.Date, 8, ll.OccuringTime));
            }
            // IsMember is nullable here, and no value means members and non-members are both
            // returned.
            if (ll.IsMember.HasValue)
            {
                builder.Append(" and [IsMember]=?IsMember");
                list.Add(MySqlHelper.MakeInParam("?IsMember", MySqlDbType.Bit, 2, ll.IsMember));
            }
            // With no filter set the array is empty and every row of the table comes back.
            MySqlParameter[] sp = (MySqlParameter[])list.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sp);
        }
    }
}
