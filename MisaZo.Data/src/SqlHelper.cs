/*
 * Runs SQL text against SQL Server and builds paged select statements. Each Run method gets a
 * fresh connection from the ConnString app setting through Connection and builds its command
 * through Command. It disposes that connection before returning, so no connection or state is
 * shared between calls. The parameterless Run methods forward to the parameterised ones with null
 * parameters.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// SQL Server 数据库访问帮助类（SqlClient），连接字符串取自 appSettings 的 ConnString。
    /// </summary>
    public class SqlHelper
    {
        private static SqlConnection Connection()
        {
            return new SqlConnection(ConfigurationManager.AppSettings["ConnString"]);
        }

        /// <summary>
        /// 生成输入参数。
        /// </summary>
        public static SqlParameter MakeInParam(string paramName, SqlDbType dbType, int size, object value)
        {
            // A size of 0 or less picks the constructor without a length. A null value is stored
            // as DBNull.Value so it reaches the server as SQL NULL instead of leaving the
            // parameter without a value.
            SqlParameter param = size > 0 ? new SqlParameter(paramName, dbType, size) : new SqlParameter(paramName, dbType);
            param.Value = value ?? DBNull.Value;
            return param;
        }

        private static SqlCommand Command(SqlConnection conn, string sql, SqlParameter[] parms)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            // A null array means a command with no parameters, which is how the plain Run methods
            // call this.
            if (parms != null)
                cmd.Parameters.AddRange(parms);
            return cmd;
        }

        public static DataSet RunParamedSqlGetDataSet(string sql, SqlParameter[] parms)
        {
            using (SqlConnection conn = Connection())
            {
                DataSet ds = new DataSet();
                // No Open call is needed because Fill opens the closed connection and closes it
                // again. Each result set of the batch becomes one table in ds.
                new SqlDataAdapter(Command(conn, sql, parms)).Fill(ds);
                return ds;
            }
        }

        public static object RunParamedSqlGetFirstCellValue(string sql, SqlParameter[] parms)
        {
            using (SqlConnection conn = Connection())
            {
                conn.Open();
                // ExecuteScalar yields null when no row comes back and DBNull.Value when the first
                // cell is NULL.
                return Command(conn, sql, parms).ExecuteScalar();
            }
        }

        public static int RunParamedSqlReturnAffectedRowNum(string sql, SqlParameter[] parms)
        {
            using (SqlConnection conn = Connection())
            {
                conn.Open();
                return Command(conn, sql, parms).ExecuteNonQuery();
            }
        }

        public static int RunSqlExecuteNonQuery(string sql)
        {
            return RunParamedSqlReturnAffectedRowNum(sql, null);
        }

        public static DataSet RunSqlGetDataSet(string sql)
        {
            return RunParamedSqlGetDataSet(sql, null);
        }

        public static object RunSqlGetFirstCellValue(string sql)
        {
            return RunParamedSqlGetFirstCellValue(sql, null);
        }

        /// <summary>
        /// 分页语句，默认按排序列降序。
        /// </summary>
        public static string SqlBuilder(string tableName, string columnList, string condition, int pageSize, int pageIndex, string sortingName)
        {
            return SqlBuilder(tableName, columnList, condition, pageSize, pageIndex, sortingName, false);
        }

        /// <summary>
        /// 分页语句：condition 为以 " and " 开头的条件片段（可为空），columnList 为 count(*)、sum(...) 等聚合时只统计不分页。
        /// </summary>
        public static string SqlBuilder(string tableName, string columnList, string condition, int pageSize, int pageIndex, string sortingName, bool isAsc)
        {
            if (string.IsNullOrEmpty(columnList) || columnList.Trim() == "") columnList = "*";
            if (string.IsNullOrEmpty(sortingName) || sortingName.Trim() == "") sortingName = "[AutoId]";
            string sql = "select " + columnList + " from " + tableName + " where 1=1 " + condition;
            // An aggregate-only list returns before order by is added, since SQL Server rejects
            // ordering by a column that is neither aggregated nor grouped. The match is anchored
            // at the start, so "id, count(*)" is still ordered.
            if (Regex.IsMatch(columnList, @"^\s*(count|sum|max|min|avg)\s*\(", RegexOptions.IgnoreCase))
                return sql;
            sql += " order by " + sortingName + (isAsc ? " asc" : " desc");
            // A page size or index of 0 or less returns every matching row, ordered but unpaged.
            if (pageSize <= 0 || pageIndex <= 0)
                return sql;
            // Skips pageSize times (pageIndex - 1) rows. For example, size 10 and page 3 give
            // "offset 20 rows fetch next 10 rows only", which is rows 21 to 30.
            return sql + " offset " + (pageSize * (Math.Max(pageIndex, 1) - 1)) + " rows fetch next " + pageSize + " rows only";
        }
    }
}
