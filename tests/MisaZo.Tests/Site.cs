using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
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
                    // The operator's first step on a new shop: its settings (MisaZo_Config has no row until they are saved;
                    // the storefront cuts names to NewsTitleNum etc.).
                    LogIn(b, AdminName, AdminPassword);
                    b.PostBack("Admin/_Config.aspx", new Dictionary<string, string> {
                        { "txtsiteName", "MisaZo" }, { "txttitle", "MisaZo" }, { "txtcompanyName", "MisaZo" }, { "txtSiteDomain", "http://127.0.0.1/" },
                        { "txtTell", "010-12345678" }, { "txtEmail", "shop@shop.example" }, { "txtkeywords", "MisaZo" },
                        { "txtProRowNum", "4" }, { "txtCategoryNameLength", "10" }, { "txtCatRowNum", "4" }, { "txtProNameLength", "20" },
                        { "txtMessageBottomCharNum", "5" }, { "txtProPageSize", "12" }, { "txtCommentBottomCharNum", "5" }, { "txtCatPageSize", "12" },
                        { "txtShowingNewsNum", "5" }, { "txtDefaultUILanguage", "chinese" }, { "txtEqualRMBValPerPoint", "1" }, { "txtNewsTitleNum", "20" },
                        { "txtBrandNameLength", "10" }, { "btnAdd", "保存" } });
                    if (!b.Html.Contains("修改成功")) throw new InvalidOperationException("the shop settings were not saved after installing");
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

        /// <summary>The stand-ins' files (scripts/start: $RUN/stubs; env MISAZO_STUBS when another run holds the stand-ins' ports).</summary>
        public static readonly string Stubs = Environment.GetEnvironmentVariable("MISAZO_STUBS") ?? Path.Combine(Environment.GetEnvironmentVariable("RUN") ?? "run-test", "stubs");

        /// <summary>The text of the page's first alert('…'), or "".</summary>
        public static string Alert(Browser b)
        {
            var m = Regex.Match(b.Html, "alert\\('([^']*)'");
            return m.Success ? m.Groups[1].Value : "";
        }

        /// <summary>Form fields from name, value, name, value…</summary>
        public static Dictionary<string, string> F(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        public static void LogIn(Browser b, string user, string password)
        {
            b.PostBack("Admin/Login.aspx", new Dictionary<string, string> { { "txtUserName", user }, { "txtUserPwd", password }, { "btnLogin", "登录" } });
        }

        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAIAAACQkWg2AAAAFklEQVR4nGM4YWREEmIY1TCqYfhqAAAUBCwQ4b89uwAAAABJRU5ErkJggg==");

        /// <summary>PostBack with a picture in each named file field (multipart), on the browser's cookies.</summary>
        public static string Upload(Browser b, string path, Dictionary<string, string> fields, params string[] fileFields)
        {
            b.Get(path);
            var form = Browser.Inputs(b.Html);
            foreach (var f in fields) form[f.Key] = f.Value;
            var content = new MultipartFormDataContent();
            foreach (var f in form) content.Add(new StringContent(f.Value), f.Key);
            foreach (var name in fileFields) content.Add(new ByteArrayContent(Png), name, name + ".png");
            using (var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies }) { BaseAddress = new Uri(Browser.Root) })
            {
                var resp = http.PostAsync(path, content).Result;
                b.Html = resp.Content.ReadAsStringAsync().Result;
                b.Status = resp.StatusCode;
            }
            return b.Html;
        }

        /// <summary>The status a guest gets for the path.</summary>
        public static System.Net.HttpStatusCode Status(string path)
        {
            var v = new Browser();
            v.Get(path);
            return v.Status;
        }

        /// <summary>Deletes the given ids through the list's batch delete and returns the alert.</summary>
        public static string Delete(Browser b, string list, string ids)
        {
            b.PostBack(list, F("__EVENTTARGET", "lbDelAll", "hidSelectAll", ids));
            return Alert(b);
        }
    }
}
