using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using Xunit;

// The site serves one request at a time well (Shop shares one provider object), so the tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MisaZo.Tests
{
    /// <summary>The running site of scripts/test, installed once through its own install page (admin / admin).</summary>
    public static class Site
    {
        public const string AdminName = "admin", AdminPassword = "admin";
        static readonly object gate = new object();
        static bool installed;

        /// <summary>Shop, called in-process by the tests, reads App.config's ConnString: env MISAZO_DB replaces it (Mono keeps
        /// the appSettings it serves in its configuration system's Configuration).</summary>
        static Site()
        {
            string db = Environment.GetEnvironmentVariable("MISAZO_DB");
            if (db == null) return;
            var system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var config = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            config.AppSettings.Settings["ConnString"].Value = db;
        }

        public static void EnsureInstalled()
        {
            lock (gate)
            {
                if (installed) return;
                var b = new Browser();
                b.Get("Install.aspx");
                if (b.Html.Contains("btnInstall"))
                {
                    string db = Environment.GetEnvironmentVariable("DBPORT") ?? "3407";
                    b.PostBack("Install.aspx", new Dictionary<string, string> {
                        { "ddlDbType", "MySql" }, { "txtDbIp", "(address=127.0.0.1:" + db + ")" }, { "txtDbName", "misazo" },
                        { "txtUid", "misazo" }, { "txtPwd", "misazo_pw" }, { "txtFilePathAndDbName", "" },
                        { "txtUserName", AdminName }, { "txtPassWord", AdminPassword }, { "btnInstall", "安装" } });
                }
                installed = true;
            }
        }

        public static Browser Visitor()
        {
            EnsureInstalled();
            return new Browser();
        }

        public static Browser Admin()
        {
            var b = Visitor();
            LogIn(b, AdminName, AdminPassword);
            return b;
        }

        public static void LogIn(Browser b, string user, string password)
        {
            b.PostBack("Admin/Login.aspx", new Dictionary<string, string> { { "txtUserName", user }, { "txtUserPwd", password }, { "btnLogin", "登录" } });
        }
    }
}
