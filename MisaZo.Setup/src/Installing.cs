/*
 * Drives the web installer: StartInstall sets up the site for the chosen database kind, and
 * TestDataBase reports whether the entered settings reach that database. Each install path runs
 * its steps in a fixed order: it prepares the database through DbInstall, writes the type and
 * connection string into Web.config, and inserts the first administrator account. It then copies
 * the SiteFile folder into the site and removes the installer's files. A step runs only when the
 * one before it returned true. Results go straight to the current HTTP response and are not
 * returned.
 */
using System.Web;
namespace MisaZo.Setup
{
    /// <summary>
    /// 安装Misazo类
    /// </summary>
    public class Installing
    {
        /// <summary>
        /// 开始安装Misazo
        /// </summary>
        /// <param name="DbType">数据库类型</param>
        /// <param name="DbIp">数据库IP</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="Uid">用户名</param>
        /// <param name="Pwd">密码</param>
        /// <param name="FilePathAndDbName">Access数据库绝对路径</param>
        /// <param name="UserName">管理员用户名</param>
        /// <param name="PassWord">管理员密码</param>
        /// <param name="RightsList">管理员权限</param>
        public static void StartInstall(string DbType, string DbIp, string DbName, string Uid, string Pwd, string FilePathAndDbName, string UserName, string PassWord, string RightsList)
        {
            #region 安装
            // DbType must match one of the three literals exactly, case included; any other value
            // reaches default and does nothing, writing no message.
            switch (DbType)
            {
                #region Access数据库安装
                case "Access":
                    // In the Access branch only a failed copy writes a message; a false result
                    // from the database, Web.config or account step ends the case silently.
                    if (DbInstall.AccessInstall(Uid, Pwd, FilePathAndDbName))
                    {
                        // Web.config is written before the administrator account is added, so a
                        // failure at the account step leaves the configuration already pointing at
                        // the new database.
                        if (Operation.WriteWebConfigInfo(DbType, DbIp, DbName, Uid, Pwd, FilePathAndDbName))
                        {
                            if (Operation.AddAccessManageAccount(Uid, Pwd, FilePathAndDbName, UserName, PassWord, RightsList))
                            {
                                // SiteFile is resolved relative to the current request's folder
                                // and copied into that same folder, placing the site's files
                                // beside the installer page.
                                if (MisaZo.Common.Util.CopyDirectory(HttpContext.Current.Server.MapPath("SiteFile"), HttpContext.Current.Server.MapPath(".")))
                                {
                                    #region 删除文件夹
                                    // Cleanup runs only after the copy succeeds. The arguments
                                    // name the SiteFile folder, the installer assembly under bin
                                    // and the Admin default page. DeleteInstallAllInfo ends the
                                    // response itself if the removal throws.
                                    Operation.DeleteInstallAllInfo("~/SiteFile", "/bin/MisaZo.Setup.dll", "/Admin/Default.aspx");
                                    #endregion
                                }
                                else
                                {
                                    HttpContext.Current.Response.Write("Copy目录失败");
                                }
                            }
                        }
                    }
                    break;
                #endregion

                #region SqlServer数据库安装
                case "SqlServer":
                    // Every failed step in the SQL Server branch writes its own message, so the
                    // text shows which stage stopped the install.
                    if (DbInstall.MsSqlInstall(DbIp, DbName, Uid, Pwd))
                    {
                        if (Operation.WriteWebConfigInfo(DbType, DbIp, DbName, Uid, Pwd, FilePathAndDbName))
                        {
                            if (Operation.AddMsSqlManageAccount(DbIp, DbName, Uid, Pwd, UserName, PassWord, RightsList))
                            {
                                if (MisaZo.Common.Util.CopyDirectory(HttpContext.Current.Server.MapPath("SiteFile"), HttpContext.Current.Server.MapPath(".")))
                                {
                                    #region 删除文件夹
                                    Operation.DeleteInstallAllInfo("~/SiteFile", "/bin/MisaZo.Setup.dll", "/Admin/Default.aspx");
                                    #endregion
                                }
                                else
                                {
                                    HttpContext.Current.Response.Write("Copy目录失败");
                                }
                            }
                            else
                            {
                                HttpContext.Current.Response.Write("创建管理员帐号失败");
                            }
                        }
                        else
                        {
                            HttpContext.Current.Response.Write("读写WebConfig出错");
                        }
                    }
                    else
                    {
                        HttpContext.Current.Response.Write("数据表操作失败");
                    }
                    break;
                #endregion

                #region MySql数据库安装
                case "MySql":
                    // In the MySql branch only a failed DbInstall step or a failed copy writes a
                    // message; a false from the Web.config or account step ends silently.
                    if (DbInstall.MySqlInstall(DbIp, DbName, Uid, Pwd))
                    {
                        if (Operation.WriteWebConfigInfo(DbType, DbIp, DbName, Uid, Pwd, FilePathAndDbName))
                        {
                            if (Operation.AddMySqlManageAccount(DbIp, DbName, Uid, Pwd, UserName, PassWord, RightsList))
                            {
                                if (MisaZo.Common.Util.CopyDirectory(HttpContext.Current.Server.MapPath("SiteFile"), HttpContext.Current.Server.MapPath(".")))
                                {
                                    #region 删除文件夹
                                    Operation.DeleteInstallAllInfo("~/SiteFile", "/bin/MisaZo.Setup.dll", "/Admin/Default.aspx");
                                    #endregion
                                }
                                else
                                {
                                    HttpContext.Current.Response.Write("Copy目录失败");
                                }
                            }
                        }
                    }
                    else
                    {
                        HttpContext.Current.Response.Write("操作表数据方面出错");
                    }
                    break;
                #endregion

                default:
                    break;
            }
            #endregion
        }

        /// <summary>
        /// 测试安装时可以连接的数据库
        /// </summary>
        /// <param name="DbType">数据库类型</param>
        /// <param name="DbIp">数据库IP</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="Uid">用户名</param>
        /// <param name="Pwd">密码</param>
        /// <param name="FilePathAndDbName">Access数据库绝对路径</param>
        public static void TestDataBase(string DbType, string DbIp, string DbName, string Uid, string Pwd, string FilePathAndDbName)
        {
            // Only checks connectivity through the DbInstall check methods and writes one success
            // or failure line; it changes neither the database nor Web.config, and an unknown
            // DbType writes nothing.
            switch (DbType)
            {
                case "Access":
                    if (DbInstall.CheckAccess(Uid, Pwd, FilePathAndDbName))
                    {
                        HttpContext.Current.Response.Write("Access数据库连接成功!");
                    }
                    else
                    {
                        HttpContext.Current.Response.Write("Access数据库连接失败!");
                    }
                    break;
                case "SqlServer":
                    if (DbInstall.CheckMsSql(DbIp, DbName, Uid, Pwd))
                    {
                        HttpContext.Current.Response.Write("Sql Server数据库连接成功!");
                    }
                    else
                    {
                        HttpContext.Current.Response.Write("Sql Server数据库连接失败!");
                    }
                    break;
                case "MySql":
                    if (DbInstall.CheckMySql(DbIp, DbName, Uid, Pwd))
                    {
                        HttpContext.Current.Response.Write("My Sql数据库连接成功!");
                    }
                    else
                    {
                        HttpContext.Current.Response.Write("My Sql数据库连接失败!");
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
