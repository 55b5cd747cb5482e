/*
 * Builds connection objects for the installer's three database kinds: Access through OleDb, MySQL
 * and SQL Server. Each is built from the values entered during setup. Every connection string is
 * assembled by BuildConnectionString, and the connections are returned unopened for the caller to
 * open and close.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using System.Web;

namespace MisaZo.Setup
{
    public class DbHelper
    {
        #region 创建连接
        /// <summary>
        /// 创建一个Access的数据库连接
        /// </summary>
        /// <param name="Uid">用户名</param>
        /// <param name="Pwd">密码</param>
        /// <param name="FilePathAndDbName">数据库绝对路径</param>
        /// <returns></returns>
        public static OleDbConnection CreateAccessConn(string Uid, string Pwd, string FilePathAndDbName)
        {
            OleDbConnection conn;
            // A non-empty Uid adds Password and User ID keys, and a null Uid also takes that
            // branch. The file path goes through the current request's Server.MapPath, so this
            // needs a live HTTP request.
            if (Uid != "")
            {
                conn = new OleDbConnection(BuildConnectionString("Provider", "Microsoft.Jet.OLEDB.4.0", "Password", Pwd, "User ID", Uid, "Data Source", HttpContext.Current.Server.MapPath(FilePathAndDbName)));
                return conn;
            }
            else
            {
                conn = new OleDbConnection(BuildConnectionString("Provider", "Microsoft.Jet.OleDb.4.0", "Data Source", HttpContext.Current.Server.MapPath(FilePathAndDbName)));
                return conn;
            }
        }

        /// <summary>
        /// 创建一个MySql数据库的连接
        /// </summary>
        /// <param name="DbIp">数据库IP</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="Uid">用户名</param>
        /// <param name="Pwd">密码</param>
        public static MySqlConnection CreateMySqlConn(string DbIp, string DbName, string Uid, string Pwd)
        {
            // Pooling is off, so each open of the returned connection starts a new server session.
            return new MySqlConnection(BuildConnectionString("server", DbIp, "user id", Uid, "password", Pwd, "database", DbName, "pooling", "false"));
        }

        /// <summary>
        /// 创建一个MsSql数据库的连接
        /// </summary>
        /// <param name="DbIp">数据库IP</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="Uid">用户名</param>
        /// <param name="Pwd">密码</param>
        public static SqlConnection CreateMsSqlConn(string DbIp, string DbName, string Uid, string Pwd)
        {
            return new SqlConnection(BuildConnectionString("Server", DbIp, "DataBase", DbName, "uid", Uid, "pwd", Pwd));
        }
        #endregion

        /// <summary>
        /// Reads arguments as key, value pairs, so ("server", "h", "database", "d") sets two keys.
        /// With an odd count the loop stops before the unpaired last key. Null values become empty,
        /// and the builder quotes values containing characters such as ';' so they cannot split the
        /// string.
        /// </summary>
        private static string BuildConnectionString(params string[] keysAndValues)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
            {
                builder[keysAndValues[i]] = keysAndValues[i + 1] ?? string.Empty;
            }
            return builder.ConnectionString;
        }
    }
}
