/*
 * Runs the database admin pages end to end on MariaDB. The backup test finds its new dump by
 * comparing the restore page's file list before and after a backup. It then renames a department,
 * restores, and expects the old name back. The change test expects a switch with wrong credentials
 * to be refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace MisaZo.Tests
{
    /// <summary>Database backup, restore and change pages on MariaDB.</summary>
    public class DatabaseTests
    {
        /// <summary>The backup files the restore page's browser lists in App_Data.</summary>
        static string[] BackupFiles(Browser admin)
        {
            // Clicking btnSee with App_Data/ lists that folder; dumps are picked out by their
            // MYSQL<digits>.sql link text.
            admin.PostBack("Admin/_ResumptionDataBase.aspx", new Dictionary<string, string> { { "Value", "App_Data/" }, { "btnSee", "浏览" } });
            return Regex.Matches(admin.Html, ">(MYSQL\\d+\\.sql)</a>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void Backup_ThenRestore_BringsAChangedRowBack()
        {
            var admin = Site.Admin();
            string name = "备份" + Guid.NewGuid().ToString("N").Substring(0, 6);
            admin.PostBack("Admin/Dep_Add.aspx", new Dictionary<string, string> { { "txtDepName", name }, { "ddlDepName", "0" }, { "btnAdd", "添加" } });
            admin.Get("Admin/MisaZo_Dep.aspx");
            // The id comes from the list row that holds the unique new name and is then used as
            // the edit page's autoid.
            string id = Regex.Match(admin.Html, "<td>(\\d+)</td><td>" + name + "</td>").Groups[1].Value;

            var before = BackupFiles(admin);
            admin.PostBack("Admin/_BackupDataBase.aspx", new Dictionary<string, string> { { "btnBack", "开始备份" } });
            Assert.Contains("备份成功", admin.Html);
            // Single() fails the test unless the backup added exactly one new file.
            string file = BackupFiles(admin).Except(before).Single();

            admin.PostBack("Admin/MisaZo.Dep.Edit.aspx?autoid=" + id, new Dictionary<string, string> { { "txtDepname", name + "改" }, { "btnAdd", "修改" } });
            admin.PostBack("Admin/_ResumptionDataBase.aspx", new Dictionary<string, string> { { "txtAccPath", "App_Data/" + file }, { "btnBack", "开始恢复" } });
            Assert.Contains("数据库还原成功", admin.Html);
            admin.Get("Admin/MisaZo_Dep.aspx");
            Assert.Contains("<td>" + name + "</td>", admin.Html);
        }

        [Fact]
        public void DatabaseChange_WithAFailedTest_IsRefused()
        {
            var admin = Site.Admin();
            var fields = new Dictionary<string, string> {
                { "rblDBType", "MySql" }, { "txtServerAdd", "127.0.0.1" }, { "txtDataBase", "misazo" },
                { "txtDBUserName", "misazo" }, { "txtDBPwd", "wrong" }, { "txtRePwd", "wrong" }, { "btnTest", "测试连接" } };
            admin.PostBack("Admin/MisaZo_DataBase_Change.aspx", fields);
            var form = Browser.Inputs(admin.Html);
            // Lays the fields over the page the failed connection test returned and posts
            // btnChange. btnTest is left out, so only the change button counts as clicked.
            foreach (var f in fields) if (f.Key != "btnTest") form[f.Key] = f.Value;
            form["btnChange"] = "切换数据库";
            admin.Post(admin.Url.PathAndQuery, form);
            Assert.Contains("数据库切换失败", admin.Html);
        }
    }
}
