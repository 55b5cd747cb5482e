/*
 * Performs the installer's write steps: it inserts the first administrator row into
 * MisaZo_Operator for each database kind, stores the database type and connection string in
 * Web.config, and removes the installer's files at the end. The three account methods get their
 * connection from DbHelper and pass the password through Util.EncryptPassword with "SHA1". They
 * report success when the insert affected at least one row. WriteWebConfigInfo composes the
 * connection string with its own BuildConnectionString and updates appSettings entries through
 * SetXmlNodeValue, which loads, edits and saves Web.config on each call.
 */
using System;
using MisaZo.Common;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Xml;
using System.Web;
using MySql.Data.MySqlClient;

namespace MisaZo.Setup
{
    public class Operation
    {
        /// <summary>
        /// 添加管理员账号
        /// </summary>
        /// <param name="Uid">Access用户名</param>
        /// <param name="Pwd">Access密码</param>
        /// <param name="FilePathAndDbName">数据库绝对路径和名称</param>
        /// <param name="UserName">管理员帐户名</param>
        /// <param name="PassWord">管理员密码</param> 
        /// <returns></returns>
        public static bool AddAccessManageAccount(string Uid, string Pwd, string FilePathAndDbName, string UserName, string PassWord, string RightsList)
        {
            OleDbConnection conn = DbHelper.CreateAccessConn(Uid, Pwd, FilePathAndDbName);
            string strsql = "insert into MisaZo_Operator([AccountId],[Password],[RightsList]) values(@AccountId,@Password,@RightsList)";
            OleDbCommand cmd = new OleDbCommand(strsql, conn);

            // OleDb binds parameters by position, not by name, so these three Add calls must stay
            // in the same order as the placeholders in the statement.
            cmd.Parameters.Add("@AccountId", OleDbType.VarChar, 50);
            cmd.Parameters["@AccountId"].Value = UserName;

            cmd.Parameters.Add("@Password", OleDbType.VarChar, 50);
            // The stored value is the result of Util.EncryptPassword(PassWord, "SHA1"), not the
            // typed password, sent in a parameter declared with size 50.
            cmd.Parameters["@Password"].Value = Util.EncryptPassword(PassWord, "SHA1");

            cmd.Parameters.Add("@RightsList", OleDbType.VarChar, 1000);
            cmd.Parameters["@RightsList"].Value = RightsList;

            // Open, insert and Close run with no catch, so a connection or SQL error reaches the
            // caller as an exception instead of a false result.
            conn.Open();
            int count = cmd.ExecuteNonQuery();
            conn.Close();
            // A one-row insert reports 1 affected row and returns true; 0 rows returns false.
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 数据库中添加一个管理员账户
        /// </summary>
        /// <param name="DbIp">SqlServer数据库Ip</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="Uid">用户名</param>
        /// <param name="Pwd">密码</param>
        /// <param name="UserName">管理员账户名</param>
        /// <param name="PassWord">管理员密码</param>
        public static bool AddMsSqlManageAccount(string DbIp, string DbName, string Uid, string Pwd, string UserName, string PassWord, string RightsList)
        {
            SqlConnection conn = DbHelper.CreateMsSqlConn(DbIp, DbName, Uid, Pwd);
            string strsql = "insert into MisaZo_Operator(AccountId,Password,RightsList) values(@AccountId,@Password,@RightsList)";
            SqlCommand cmd = new SqlCommand(strsql, conn);

            // SqlClient matches these parameters by name, and NVarChar carries Unicode account
            // names and rights text.
            cmd.Parameters.Add("@AccountId", SqlDbType.NVarChar, 50);
            cmd.Parameters["@AccountId"].Value = UserName;

            cmd.Parameters.Add("@Password", SqlDbType.NVarChar, 50);
            cmd.Parameters["@Password"].Value = Util.EncryptPassword(PassWord, "SHA1");

            cmd.Parameters.Add("@RightsList", SqlDbType.NVarChar, 1000);
            cmd.Parameters["@RightsList"].Value = RightsList;

            conn.Open();
            int count = cmd.ExecuteNonQuery();
            conn.Close();
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 添加管理员账号
        /// </summary>
        /// <param name="DbIp">MySql数据库Ip</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="Uid">用户名</param>
        /// <param name="Pwd">密码</param>
        /// <param name="UserName">管理员用户名</param>
        /// <param name="PassWord">管理员密码</param>
        public static bool AddMySqlManageAccount(string DbIp, string DbName, string Uid, string Pwd, string UserName, string PassWord, string RightsList)
        {
            // The MySQL connection comes from DbHelper with pooling off, so closing it after the
            // insert ends the server session.
            MySqlConnection conn = DbHelper.CreateMySqlConn(DbIp, DbName, Uid, Pwd);
            string strsql = "insert into MisaZo_Operator(AccountId,Password,RightsList) values(@AccountId,@Password,@RightsList)";
            MySqlCommand cmd = new MySqlCommand(strsql, conn);

            cmd.Parameters.Add("@AccountId", MySqlDbType.VarString, 50);
            cmd.Parameters["@AccountId"].Value = UserName;

            cmd.Parameters.Add("@Password", MySqlDbType.VarString, 50);
            cmd.Parameters["@Password"].Value = Util.EncryptPassword(PassWord, "SHA1");

            cmd.Parameters.Add("@RightsList", MySqlDbType.VarString, 1000);
            cmd.Parameters["@RightsList"].Value = RightsList;

            conn.Open();
            int count = cmd.ExecuteNonQuery();
            conn.Close();
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 写WebConfig文件
        /// </summary>
        /// <param name="DbType">数据库类型</param>
        /// <param name="DbIp">IP</param>
        /// <param name="Uid">用户名</param>
        /// <param name="Pwd">密码</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="FilePathAndDbName">Access数据库绝对路径和名称</param>
        public static bool WriteWebConfigInfo(string DbType, string DbIp, string DbName, string Uid, string Pwd, string FilePathAndDbName)
        {
            bool result = false;
            string Conn = string.Empty;
            // DbType is saved first in its own write, so if the ConnString write then fails,
            // Web.config keeps the new type beside the previous ConnString.
            if (SetXmlNodeValue("DbType", DbType))
            {
                switch (DbType)
                {
                    case "Access":
                        // As in DbHelper, a non-empty Uid adds credential keys, and the Access
                        // path goes through MapPath, so the stored Data Source is this server's
                        // physical file path.
                        if (Uid != "")
                        {
                            Conn = BuildConnectionString("Provider", "Microsoft.Jet.OLEDB.4.0", "Password", Pwd, "User ID", Uid, "Data Source", HttpContext.Current.Server.MapPath(FilePathAndDbName));
                        }
                        else
                        {
                            Conn = BuildConnectionString("Provider", "Microsoft.Jet.OleDb.4.0", "Data Source", HttpContext.Current.Server.MapPath(FilePathAndDbName));
                        }
                        break;

                    case "MySql":
                        // MySql and SqlServer store the same key set, Server, DataBase, uid and
                        // pwd, built from the same arguments.
                        Conn = BuildConnectionString("Server", DbIp, "DataBase", DbName, "uid", Uid, "pwd", Pwd);
                        break;

                    case "SqlServer":
                        Conn = BuildConnectionString("Server", DbIp, "DataBase", DbName, "uid", Uid, "pwd", Pwd);
                        break;

                    // An unrecognised DbType leaves Conn empty, and that empty string is still
                    // written to ConnString.
                    default:
                        break;
                }
                if (SetXmlNodeValue("ConnString", Conn))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Pairs arguments like DbHelper's helper does: keys and values alternate, and a trailing
        /// unpaired key is skipped. Null values become empty, and the builder quotes values holding
        /// special characters.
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

        #region 结束安装操作---删除文件信息，修改重定向
        /// <summary>
        /// 结束安装操作---删除文件信息，修改重定向
        /// </summary>
        /// <param name="InstallDirectoryName">安装文件的名称</param>
        /// <param name="InstallBinDllName">Bin下的可执行文件名</param>
        /// <param name="RedirectUrl">需要重定向页面的目录(如Default.aspx)</param>
        public static void DeleteInstallAllInfo(string InstallDirectoryName, string InstallBinDllName, string RedirectUrl)
        {
            // Any exception from Util.DeleteInstallRedirectUrl is turned into a message followed
            // by Response.End, which stops the rest of the request from running.
            try
            {
                Util.DeleteInstallRedirectUrl(InstallDirectoryName, InstallBinDllName, RedirectUrl);
            }
            catch (Exception)
            {
                HttpContext.Current.Response.Write("MisaZo提示你，安装文件信息删除失败！");
                HttpContext.Current.Response.End();
            }
        }
        #endregion

        #region 设置XML的节点的值,如果出错,直接返回false

        /// <summary>
        /// 设置XML的节点的值,如果出错,直接返回false
        /// </summary>
        /// <param name="key">节点的KEY小写</param>
        /// <param name="strValue">要写入的文本</param>
        private static bool SetXmlNodeValue(string key, string strValue)
        {
            try
            {
                // The '?' is swapped for the key, so key "DbType" selects
                // /configuration/appSettings/add[@key='DbType']; the XPath match is
                // case-sensitive.
                string expXpath = @"/configuration/appSettings/add[@key='?']";
                XmlDocument doc = new XmlDocument();
                string path = HttpContext.Current.Server.MapPath("~/Web.config");
                doc.Load(path);
                XmlNode node = doc.SelectSingleNode(expXpath.Replace("?", key));
                if (node == null)
                {
                    // This exception is caught by the method's own catch, so callers only see
                    // false; the entry must already exist in Web.config because none is created.
                    throw new ArgumentException("没有找到<add key='" + key + "' value=\"\"/>的配置节");
                }
                else
                {
                    // An add element with no value attribute also ends in the catch and returns
                    // false.
                    node.Attributes["value"].InnerText = strValue;
                }
                // Every call reloads and rewrites the whole file, so two calls in a row are two
                // separate saves.
                doc.Save(path);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

    }
}
