/*
 * Runs OleDb commands against an Access database and builds paged select statements that Jet can
 * execute. Each run method creates its own connection from the ConnString app setting, attaches
 * the given parameters to a new command, and disposes the connection at the end of a using block,
 * so no connection is shared between calls. The three plain Run methods forward a null parameter
 * array to their parameterized counterparts.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.OleDb;

namespace MisaZo.Data
{
    /// <summary>
    /// Access 数据库访问帮助类（OleDb），连接字符串取自 appSettings 的 ConnString。
    /// </summary>
    public class AccessHelper
    {
        private static OleDbConnection Connection()
        {
            // A new connection is created for every call; the caller's using block closes and
            // disposes it.
            return new OleDbConnection(ConfigurationManager.AppSettings["ConnString"]);
        }

        /// <summary>
        /// 生成输入参数（OleDb 按位置绑定参数）。
        /// </summary>
        public static OleDbParameter MakeInParam(string paramName, OleDbType dbType, int size, object value)
        {
            // A positive size picks the sized constructor, while zero or less leaves the size to
            // the provider. A null value becomes DBNull, so the column receives SQL NULL.
            OleDbParameter param = size > 0 ? new OleDbParameter(paramName, dbType, size) : new OleDbParameter(paramName, dbType);
            param.Value = value ?? DBNull.Value;
            return param;
        }

        private static OleDbCommand Command(OleDbConnection conn, string sql, OleDbParameter[] parms)
        {
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            // Null is allowed, which is how the parameterless Run methods call through.
            if (parms != null)
                cmd.Parameters.AddRange(parms);
            return cmd;
        }

        public static DataSet RunParamedSqlGetDataSet(string sql, OleDbParameter[] parms)
        {
            using (OleDbConnection conn = Connection())
            {
                DataSet ds = new DataSet();
                // Fill opens a closed connection itself and closes it afterwards, so no Open call
                // is needed here.
                new OleDbDataAdapter(Command(conn, sql, parms)).Fill(ds);
                return ds;
            }
        }

        public static object RunParamedSqlGetFirstCellValue(string sql, OleDbParameter[] parms)
        {
            using (OleDbConnection conn = Connection())
            {
                conn.Open();
                return Command(conn, sql, parms).ExecuteScalar();
            }
        }

        public static int RunParamedSqlReturnAffectedRowNum(string sql, OleDbParameter[] parms)
        {
            using (OleDbConnection conn = Connection())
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
        /// Jet 没有 offset，用两层 top 取第 pageIndex 页，条件只出现一次以保持参数的位置顺序。
        /// </summary>
        public static string SqlBuilder(string tableName, string columnList, string condition, int pageSize, int pageIndex, string sortingName, bool isAsc)
        {
            // An empty or whitespace-only column list falls back to all columns, and an empty sort
            // name falls back to [AutoId].
            if (string.IsNullOrEmpty(columnList) || columnList.Trim() == "") columnList = "*";
            if (string.IsNullOrEmpty(sortingName) || sortingName.Trim() == "") sortingName = "[AutoId]";
            string where = " where 1=1 " + condition;
            // Only a list that starts with an aggregate matches. "count(*)" or " SUM([x])" return
            // unpaged, unordered rows, while "[Name],count(*)" goes on to ordering and paging.
            if (Regex.IsMatch(columnList, @"^\s*(count|sum|max|min|avg)\s*\(", RegexOptions.IgnoreCase))
                return "select " + columnList + " from " + tableName + where;
            string order = " order by " + sortingName + (isAsc ? " asc" : " desc");
            // A zero or negative page size or page index returns every matching row in order.
            if (pageSize <= 0 || pageIndex <= 0)
                return "select " + columnList + " from " + tableName + where + order;
            if (pageIndex <= 1)
                return "select top " + pageSize + " " + columnList + " from " + tableName + where + order;
            string reverse = " order by " + sortingName + (isAsc ? " desc" : " asc");
            // Trace for pageSize 10 and pageIndex 3, descending: the inner query takes the top 30,
            // the middle query reverses the order and keeps 10 of them (rows 21–30), and the outer
            // query restores descending order.
            return "select " + columnList + " from (select top " + pageSize + " * from (select top " + (pageSize * pageIndex) + " * from " + tableName + where + order + ") as t1" + reverse + ") as t2" + order;
        }
    }
}
