/*
 * Runs MySql commands for providers whose SQL is written in SQL Server style. Each run method
 * opens its own connection from ConnString, which appends a utf8mb4 charset when none is given.
 * Commands are built through CreateCommand, which rewrites [name] identifiers as `name` and skips
 * null parameters. After execution the parameters are cleared from the command, and scalar long
 * results are narrowed to int. SqlBuilder produces paged selects using limit, and its default
 * [AutoId] sort column is itself rewritten by ToMySql when the statement runs.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// MySql数据库访问类。连接字符串取自appSettings的ConnString。
    /// </summary>
    public class MySqlHelper
    {
        public MySqlHelper()
        {
        }

        /// <summary>
        /// 连接字符串；没有指定CharSet时按utf8mb4连接，否则中文会存成问号。
        /// </summary>
        public static string ConnString
        {
            get
            {
                string conn = ConfigurationManager.AppSettings["ConnString"];
                // Any existing "charset" setting, in any letter case, is left untouched. For
                // example, "server=db;database=shop;" becomes
                // "server=db;database=shop;CharSet=utf8mb4" once the trailing semicolon is
                // trimmed.
                if (conn.IndexOf("charset", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    conn = conn.TrimEnd(';') + ";CharSet=utf8mb4";
                }
                return conn;
            }
        }

        /// <summary>
        /// 提供程序的SQL用[列名]书写，在此统一改为MySql的`列名`。
        /// </summary>
        private static string ToMySql(string sql)
        {
            // For example, "[MemberId]=@MemberId" becomes "`MemberId`=@MemberId". Brackets
            // enclosing a single quote or another bracket are left as they are.
            return Regex.Replace(sql, @"\[([^\[\]']+)\]", "`$1`");
        }

        private static MySqlCommand CreateCommand(MySqlConnection conn, string sql, MySqlParameter[] parms)
        {
            MySqlCommand cmd = new MySqlCommand(ToMySql(sql), conn);
            if (parms != null)
            {
                foreach (MySqlParameter p in parms)
                {
                    // Null entries are skipped, so an array may carry empty slots.
                    if (p != null)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
            }
            return cmd;
        }

        /// <summary>
        /// 生成输入参数
        /// </summary>
        public static MySqlParameter MakeInParam(string ParamName, MySqlDbType DbType, int Size, object Value)
        {
            // The providers type every time stamp as Date; the columns are datetime, so the time
            // of day is kept.
            if (DbType == MySqlDbType.Date)
            {
                DbType = MySqlDbType.DateTime;
            }
            // The size is passed through unchanged, and the direction is set to Input explicitly.
            MySqlParameter param = new MySqlParameter(ParamName, DbType, Size);
            param.Direction = ParameterDirection.Input;
            param.Value = Value == null ? DBNull.Value : Value;
            return param;
        }

        public static DataSet RunParamedSqlGetDataSet(string sql, MySqlParameter[] parms)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnString))
            {
                MySqlCommand cmd = CreateCommand(conn, sql, parms);
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                // Fill opens the closed connection itself and closes it again.
                da.Fill(ds);
                // Detaches the parameter objects from this command before it is discarded.
                cmd.Parameters.Clear();
                return ds;
            }
        }

        public static object RunParamedSqlGetFirstCellValue(string sql, MySqlParameter[] parms)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnString))
            {
                MySqlCommand cmd = CreateCommand(conn, sql, parms);
                conn.Open();
                object value = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                // MySql returns count(...) as Int64; the providers read it as int.
                if (value is long)
                {
                    // For example, a count of 42 arrives as long 42 and is returned as int 42.
                    // Convert.ToInt32 throws OverflowException above int.MaxValue, and values of
                    // other types pass through as they are.
                    value = Convert.ToInt32(value);
                }
                return value;
            }
        }

        public static int RunParamedSqlReturnAffectedRowNum(string sql, MySqlParameter[] parms)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnString))
            {
                MySqlCommand cmd = CreateCommand(conn, sql, parms);
                conn.Open();
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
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
        /// 生成分页查询语句：condition以and开头，可为空；按sortingName排序，默认降序。
        /// </summary>
        public static string SqlBuilder(string tableName, string columnList, string condition, int pageSize, int pageIndex, string sortingName)
        {
            return SqlBuilder(tableName, columnList, condition, pageSize, pageIndex, sortingName, false);
        }

        public static string SqlBuilder(string tableName, string columnList, string condition, int pageSize, int pageIndex, string sortingName, bool isAsc)
        {
            if (string.IsNullOrEmpty(columnList))
            {
                columnList = "*";
            }
            if (string.IsNullOrEmpty(sortingName))
            {
                // The bracketed default becomes `AutoId` when ToMySql rewrites the statement at
                // run time.
                sortingName = "[AutoId]";
            }
            StringBuilder sql = new StringBuilder();
            sql.Append("select " + columnList + " from " + tableName + " where 1=1 " + condition);
            // A count query gets neither order nor paging.
            if (columnList.IndexOf("count(", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return sql.ToString();
            }
            sql.Append(" order by " + sortingName + (isAsc ? " asc" : " desc"));
            // PageIndex 0 (the category tree, the attribute list of a category) asks for every row.
            if (pageSize > 0 && pageIndex > 0)
            {
                // The offset is pageSize*(pageIndex-1): pageSize 10 and pageIndex 3 give "limit
                // 20,10", rows 21–30, and pageIndex 1 gives "limit 0,10".
                sql.Append(" limit " + pageSize * (pageIndex - 1) + "," + pageSize);
            }
            return sql.ToString();
        }
    }
}
