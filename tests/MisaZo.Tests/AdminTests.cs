/*
 * Drives the running site through Browser and Site. An admin login sets the MisaZoOperator cookie
 * and opens the frame page, and after signing out Top.aspx reports no login. A wrong password sets
 * no cookie and writes a 登陆失败！ row to the login log. WebForm1.aspx shows its Text query value
 * HTML-encoded.
 */
using System;
using MisaZo.Entity;
using MisaZo.Logic;
using Xunit;

namespace MisaZo.Tests
{
    public class AdminTests
    {
        [Fact]
        public void Admin_LogsIn_SeesFrames_AndSignsOut()
        {
            var b = Site.Admin();
            Assert.NotNull(b.Cookie("MisaZoOperator"));
            b.Get("Admin/Default.aspx");
            Assert.Contains("Left.aspx", b.Html, StringComparison.OrdinalIgnoreCase);
            Assert.DoesNotContain("您还没有登录", b.Get("Admin/Top.aspx"));
            b.Get("Admin/SignOut.aspx");
            Assert.Contains("您还没有登录", b.Get("Admin/Top.aspx"));
        }

        [Fact]
        public void WrongPassword_IsRefused_AndLogged()
        {
            var b = Site.Visitor();
            string name = "nobody" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.LogIn(b, name, "wrong");
            Assert.Contains("登陆失败", b.Html);
            Assert.Null(b.Cookie("MisaZoOperator"));
            var log = Shop.SearchLoginLog(new LoginLog { AccountId = name, ColumnList = "LogResult" }).Tables[0];
            Assert.Equal("登陆失败！", log.Rows[0][0]);
        }

        [Fact]
        public void AdminWebForm1_AnswersWithItsPage()
        {
            var b = Site.Visitor();
            // %3Cb%3E arrives as <b>, so finding &lt;b&gt; shows the value is written out encoded
            // rather than as markup.
            Assert.Contains("&lt;b&gt;", b.Get("Admin/WebForm1.aspx?Text=%3Cb%3E"));
            Assert.Contains("txtBottomConsumeCost", b.Html);
        }
    }
}
