/*
 * Reads and writes IP access rules in the MisaZo_IPAccessConfig table as part of the partial MySql
 * data class. Each method replaces the shared builder field and puts SQL text in it. It binds
 * ?-named values through MySqlHelper.MakeInParam and hands both to a MySqlHelper runner. The
 * runner returns an affected-row count for the insert, update and delete, or a DataSet for the
 * reads. Edits and deletes find a row by its AutoId, while reads filter by AutoId, by language,
 * or, in the search, by any mix of date bounds, shield flag and IP.
 */
using System;
using System.Text;
using MisaZo.Entity;
using System.Data;
using MySql.Data.MySqlClient;
using MisaZo.Common;
using System.Collections;
using System.Text.RegularExpressions;

namespace MisaZo.Data
{
    public  partial class MySql
    {
        #region 增删改
        /// <summary>
        /// 增加IP访问配置
        /// </summary>
        /// <param name="iac">IP访问配置实体类</param>
        /// <returns>int成功标识</returns>
        public int AddIPAccessConfig(IPAccessConfig iac)
        {
            // The builder field is shared by the methods of the partial class, so each method
            // starts a fresh StringBuilder instead of appending to text another call left behind.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_IPAccessConfig([IpToShield],[IsShielded],[ShieldStartTime],[ShieldEndTime],[ShieldReason],[Languages])values(?IpToShield,?IsShielded,?ShieldStartTime,?ShieldEndTime,?ShieldReason,?Languages)");
            MySqlParameter[] parameters = new MySqlParameter[]{ 
                 MySqlHelper.MakeInParam("?IpToShield",MySqlDbType.VarChar,20,iac.IpToShield),
                 MySqlHelper.MakeInParam("?IsShielded",MySqlDbType.Bit,2,iac.IsShielded),
                 MySqlHelper.MakeInParam("?ShieldStartTime",MySqlDbType.Date,4,iac.ShieldStartTime),
                 MySqlHelper.MakeInParam("?ShieldEndTime",MySqlDbType.Date,4,iac.ShieldEndTime),
                 MySqlHelper.MakeInParam("?ShieldReason",MySqlDbType.VarChar,50,iac.ShieldReason),
                 MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,iac.Languages)
            };
            // The returned int is the number of rows the insert affected, so 1 means the rule was
            // stored.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        /// <summary>
        /// 修改IP访问配置
        /// </summary>
        /// <param name="iac">IP访问配置实体类</param>
        /// <returns>int成功标识</returns>
        public int EditIPAccessConfig(IPAccessConfig iac)
        {
            builder = new StringBuilder();
            // Languages is part of the SET list here, so an edit can move a rule to another
            // language; AutoId only picks the row and is never changed.
            builder.Append("update MisaZo_IPAccessConfig Set [IpToShield]=?IpToShield,[IsShielded]=?IsShielded,[ShieldStartTime]=?ShieldStartTime,[ShieldEndTime]=?ShieldEndTime,[ShieldReason]=?ShieldReason,[Languages]=?Languages where [AutoId]=?AutoId");
            MySqlParameter[] parameters = new MySqlParameter[]{ 
                 MySqlHelper.MakeInParam("?IpToShield",MySqlDbType.VarChar,20,iac.IpToShield),
                 MySqlHelper.MakeInParam("?IsShielded",MySqlDbType.Bit,2,iac.IsShielded),
                 MySqlHelper.MakeInParam("?ShieldStartTime",MySqlDbType.Date,4,iac.ShieldStartTime),
                 MySqlHelper.MakeInParam("?ShieldEndTime",MySqlDbType.Date,4,iac.ShieldEndTime),
                 MySqlHelper.MakeInParam("?ShieldReason",MySqlDbType.VarChar,50,iac.ShieldReason),
                 MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,iac.Languages),
                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,iac.AutoId)
            };
            // A return of 0 means no row had the given AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        /// <summary>
        /// 删除IP访问配置
        /// </summary>
        /// <param name="iac">IP访问配置实体类</param>
        /// <returns>int成功标识</returns>
        public int DelIPAccessConfig(IPAccessConfig iac)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_IPAccessConfig where [AutoId]=?AutoId");
            MySqlParameter[] parameters = new MySqlParameter[]{
                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,iac.AutoId)
            };
            // Only AutoId is read from the passed entity; its other fields play no part in the
            // delete.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion

        #region 查询
        /// <summary>
        /// 获得某IP访问配置记录
        /// </summary>
        /// <param name="iac">IP访问配置实体类</param>
        /// <returns>DataSet结果集</returns>
        public DataSet GetIPAccessConfig(IPAccessConfig iac)
        {
            builder = new StringBuilder();
            // When AutoId is 0 or less the filter string is null, so the paged query from
            // SqlBuilder is not narrowed to one row; a positive AutoId such as 7 adds " and
            // [AutoId]=?AutoId". Paging uses PageSize and PageIndex from the entity, keyed on
            // [AutoId].
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_IPAccessConfig", iac.ColumnList, iac.AutoId > 0 ? " and [AutoId]=?AutoId" : null, iac.PageSize, iac.PageIndex, "[AutoId]"));
            // The ?AutoId parameter is bound in both cases, including when the filter text does
            // not use it.
            MySqlParameter[] parameters = new MySqlParameter[] { 
                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,iac.AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 获得IP访问配置列表
        /// </summary>
        /// <returns>DataSet结果集</returns>
        public DataSet GetIPAccessConfig()
        {
            // Every rule of every language, highest AutoId first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_IPAccessConfig order by [AutoId] desc");
        }
        /// <summary>
        /// 获得IP访问配置列表
        /// </summary>
        /// <param name="languages">语言语种</param>
        /// <returns>DataSet结果集</returns>
        public DataSet GetIPAccessConfig(string languages)
        {
            builder = new StringBuilder();
            // Same ordering as the unfiltered list, but only the rules of one language.
            builder.Append("select * from MisaZo_IPAccessConfig where [Languages] = ?Languages order by [AutoId] desc");
            MySqlParameter[] parameters = new MySqlParameter[] { 
                 MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 搜索IP访问配置
        /// </summary>
        /// <param name="iac">IP访问配置实体类</param>
        /// <returns>DataSet结果集</returns>
        public DataSet SearchIPAccessConfig(IPAccessConfig iac)
        {
            builder = new StringBuilder();
            // Collects the parameters as each optional condition is appended, so the final array
            // holds exactly the placeholders the SQL text uses.
            ArrayList plist = new ArrayList();
            string columnList = iac.ColumnList;
            // The list is kept only if it consists of word characters, brackets, dots, asterisks,
            // commas and whitespace; anything else, such as a quote or semicolon, makes the query
            // select all columns, because the list is joined into the SQL text rather than bound
            // as a parameter.
            if (string.IsNullOrEmpty(columnList) || !Regex.IsMatch(columnList, @"^[\w\[\]\.\*,\s]*$"))
            {
                columnList = "*";
            }
            
              // A null or empty ColumnList is also replaced by "*", so all columns are selected.
              builder.Append("select " + columnList + " from MisaZo_IPAccessConfig where [Languages]=?Languages");
              // The language condition is the one filter always applied, unlike the optional ones
              // below.
              plist.Add(MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,iac.Languages));
            
            // DateTime.MinValue marks an unset bound; any other start time adds a >= condition, so
            // only rules starting on or after it match.
            if (!iac.ShieldStartTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [ShieldStartTime] >=?ShieldStartTime");
                plist.Add(MySqlHelper.MakeInParam("?ShieldStartTime", MySqlDbType.Date, 8, iac.ShieldStartTime));
            }
            // Same rule for the end time, which adds a <= condition when set.
            if (!iac.ShieldEndTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [ShieldEndTime] <= ?ShieldEndTime");
                plist.Add(MySqlHelper.MakeInParam("?ShieldEndTime", MySqlDbType.Date, 8, iac.ShieldEndTime));
            }
            // A null IsShielded lets both states match; true or false adds an equality test.
            if (iac.IsShielded != null)
            {
                builder.Append(" and [IsShielded]=?IsShielded");
                plist.Add(MySqlHelper.MakeInParam("?IsShielded",MySqlDbType.Bit,2,iac.IsShielded));
            }
            // Only null skips the IP filter; an empty string still adds an exact-match condition
            // against an empty IP.
            if (iac.IpToShield != null)
            {
                builder.Append(" and [IpToShield]=?IpToShield");
                plist.Add(MySqlHelper.MakeInParam("?IpToShield",MySqlDbType.VarChar,50,iac.IpToShield));
            }
            // Example: Languages plus an end time only gives "... where [Languages]=?Languages and
            // [ShieldEndTime] <= ?ShieldEndTime", with those two parameters in this array.
            MySqlParameter[] parameters = (MySqlParameter[])plist.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        #endregion
    }
}
