/*
 * Each test makes a log row through a real action: a failed login, a missing page or an operator
 * added by admin. It finds that row by searching the matching admin log page and deletes it
 * through DeleteRow. Db.U() in names keeps the row regexes to this run's entry.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace MisaZo.Tests
{
    /// <summary>Error, login and operation logs: rows written by real actions, searched and deleted.</summary>
    public class LogsTests
    {
        /// <summary>Deletes the row with the given id through the page's batch delete and checks it is gone.</summary>
        static void DeleteRow(Browser admin, string page, string id)
        {
            // After the batch delete the page must report exactly one row deleted and must no
            // longer show the id in a cell.
            Site.Delete(admin, page, id);
            Assert.Contains("成功1条", admin.Html);
            Assert.DoesNotContain("<td>" + id + "</td>", admin.Html);
        }

        [Fact]
        public void FailedLogin_IsSearchedAndDeletedInLoginLog()
        {
            string account = "nobody" + Db.U();
            Site.LogIn(Site.Visitor(), account, "wrong");
            var admin = Site.Admin();
            admin.PostBack("Admin/_LoginLog.aspx", new Dictionary<string, string> { { "txtAccountId", account }, { "Button1", "查询" } });
            // Cells run id, account, one skipped cell, then the result text; the id is captured
            // for the delete.
            var row = Regex.Match(admin.Html, "<td>(\\d+)</td><td>" + account + "</td><td>[^<]*</td><td>登陆失败！</td>");
            Assert.True(row.Success, "the failed login is listed");
            DeleteRow(admin, "Admin/_LoginLog.aspx", row.Groups[1].Value);
        }

        [Fact]
        public void ErrorPage_IsSearchedAndDeletedInErrorLog()
        {
            // The search field and row match use the path with its leading slash, and Get takes it
            // trimmed so it resolves against Root.
            string page = "/" + "NoSuchPage" + Db.U() + ".aspx";
            var visitor = Site.Visitor();
            visitor.Get(page.TrimStart('/'));
            Assert.Equal(System.Net.HttpStatusCode.NotFound, visitor.Status);
            var admin = Site.Admin();
            admin.PostBack("Admin/_ErrorLog.aspx", new Dictionary<string, string> { { "txtErrorPageUrl", page }, { "Button1", "查询" } });
            // Regex.Escape keeps the dot in .aspx literal.
            var row = Regex.Match(admin.Html, "<td>(\\d+)</td><td>[^<]*</td><td>" + Regex.Escape(page) + "</td>");
            Assert.True(row.Success, "the error is listed with its page");
            DeleteRow(admin, "Admin/_ErrorLog.aspx", row.Groups[1].Value);
        }

        [Fact]
        public void OperatorAdd_IsSearchedAndDeletedInOperationLog()
        {
            string account = "op" + Db.U();
            var admin = Site.Admin();
            admin.PostBack("Admin/Operator_Add.aspx", new Dictionary<string, string> {
                { "txtAccountId", account }, { "txtPassword", "pw" }, { "TextBox1", "pw" }, { "btnAdd", "添加" } });
            admin.PostBack("Admin/OperationLog.aspx", new Dictionary<string, string> {
                { "txtTableName", "MisaZo_Operator" }, { "txtOperatorType", "add" }, { "txtPublisher", "admin" }, { "Button1", "查询" } });
            // Cells run id, publisher admin, table, the new account and the add type, in that
            // order.
            var row = Regex.Match(admin.Html, "<td>(\\d+)</td><td>admin</td><td>MisaZo_Operator</td><td>" + account + "</td><td>add</td>");
            Assert.True(row.Success, "the operator add is listed");
            DeleteRow(admin, "Admin/OperationLog.aspx", row.Groups[1].Value);
        }
    }
}
