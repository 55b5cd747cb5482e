using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Mail and SMS: mail accounts, templates, sending to a member and to subscribers, SMS; read back from the stand-ins of stubs/.</summary>
    public class MailTests
    {
        /// <summary>The mail stand-in's address.</summary>
        static readonly string Smtp = Environment.GetEnvironmentVariable("MISAZO_SMTP") ?? "127.0.0.1:2525";

        /// <summary>The one mail the stand-in saved for this receiver: decoded subject and body.</summary>
        static string[] Received(string to)
        {
            // Single() fails the test unless exactly one saved mail names this receiver in its
            // envelope, so each test uses a fresh address.
            string eml = Directory.GetFiles(Path.Combine(Stubs, "mail"), "*.eml").Select(f => File.ReadAllText(f))
                .Single(t => t.Contains("X-Envelope-To: <" + to + ">"));
            int split = eml.IndexOf("\r\n\r\n");
            // Headers end at the first blank line. Folded lines, continued by CRLF and a space,
            // are joined so the Subject sits on one line.
            string head = eml.Substring(0, split).Replace("\r\n ", " "), body = eml.Substring(split + 4);
            // Decodes utf-8 RFC 2047 encoded words: B is base64, and Q turns _ into a space and
            // =XX into a byte. Trailing whitespace is dropped so adjacent words join; for example,
            // =?utf-8?Q?a_b?= gives a b.
            string subject = Regex.Replace(Regex.Match(head, "^Subject: (.*)$", RegexOptions.Multiline).Groups[1].Value.Trim(), "=\\?utf-8\\?([QB])\\?(.*?)\\?=\\s*", m =>
                m.Groups[1].Value == "B" ? Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[2].Value))
                : Encoding.UTF8.GetString(Regex.Matches(m.Groups[2].Value.Replace('_', ' '), "=([0-9A-F]{2})|.").Cast<Match>()
                    .SelectMany(c => c.Groups[1].Success ? new[] { Convert.ToByte(c.Groups[1].Value, 16) } : Encoding.UTF8.GetBytes(c.Value)).ToArray()), RegexOptions.IgnoreCase);
            // Only a base64 body is decoded; any other transfer encoding leaves the body as
            // stored.
            if (head.Contains("Content-Transfer-Encoding: base64")) body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Trim()));
            return new[] { subject, body };
        }

        static void AddOpenMailAccount(Browser b, string u)
        {
            Db.Scalar("update MisaZo_EmailConfig set IsOpen=0");
            b.PostBack("Admin/EmailConfig_Add.aspx", F("txtEmail", "shop" + u + "@example.com", "txtPwd", "pw", "txtSmtpServer", Smtp, "cbxIsOpen", "on", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
        }

        [Fact]
        public void Operator_SetsUpMailAndATemplate_AndMailsAMember()
        {
            string u = Db.U();
            var b = Site.Admin();
            AddOpenMailAccount(b, u);
            b.PostBack("Admin/_EmailTemplate_Add.aspx", F("txtTemplateName", "T" + u, "txtTemplateContent", "<p>模板</p>", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            b.Get("Admin/EmailTemplate.aspx");
            Assert.Contains("T" + u, b.Html);

            b.PostBack("Admin/EmailSendMessage.aspx", F("txtSendMail", "m" + u + "@example.com", "txtTitle", "标题" + u, "txtContent", "<p>内容" + u + "</p>", "btnSend", "发送"));
            Assert.Equal("邮件已成功发送", Alert(b));
            var mail = Received("m" + u + "@example.com");
            Assert.Equal("标题" + u, mail[0]);
            Assert.Contains("内容" + u, mail[1]);
            b.PostBack("Admin/EmailSend.aspx", F("txtTitle", "标题" + u, "Button1", "查询"));
            Assert.Contains("标题" + u, b.Html);
        }

        [Fact]
        public void Operator_MailsANewsletterSubscriber()
        {
            string u = Db.U(), to = "s" + u + "@example.com";
            // Gives MisaZo_Config a row before the subscriber mail is sent when the table is
            // empty; an existing row is left untouched.
            if (Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_Config")) == 0)
                Db.Insert("insert into MisaZo_Config(SiteDomain,Languages) values('http://shop.example.com/','')");
            var b = Site.Admin();
            AddOpenMailAccount(b, u);
            b.PostBack("Admin/SubscriptionInfo_Add.aspx", F("txtEmail", to, "chkStatus", "on", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            b.Get("Admin/_SubscriptionInfo.aspx");
            // The send link is a postback link whose quotes appear as &#39;. Its control id is the
            // first lnkBtnSendMail target after this address, and posting it as __EVENTTARGET
            // fires the link.
            string target = Regex.Match(b.Html, Regex.Escape(to) + "[\\s\\S]*?__doPostBack\\(&#39;([^&]*lnkBtnSendMail)&#39;").Groups[1].Value;
            b.PostBack("Admin/_SubscriptionInfo.aspx", F("__EVENTTARGET", target));
            // A subscriber mail carries the fixed subject 最新内容, not one the test chose.
            Assert.Equal("最新内容", Received(to)[0]);
            // Exactly one MisaZo_SendMail row for the receiver shows the send was recorded once.
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_SendMail where Receiver=@p0", to)));
        }

        [Fact]
        public void WithNoOpenMailAccount_NoMailIsSent()
        {
            string u = Db.U();
            Db.Scalar("update MisaZo_EmailConfig set IsOpen=0");
            var b = Site.Admin();
            b.PostBack("Admin/EmailSendMessage.aspx", F("txtSendMail", "n" + u + "@example.com", "txtTitle", "t", "txtContent", "c", "btnSend", "发送"));
            Assert.Contains("没有可用SMTP配置", Alert(b));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_SendMail where Receiver=@p0", "n" + u + "@example.com")));
        }

        /// <summary>Opens the SMS account that the installer made (the first one SmsConfig.aspx lists) on its edit page.</summary>
        internal static void OpenInstalledSmsAccount(Browser b)
        {
            b.Get("Admin/SmsConfig.aspx");
            // With no edit link on the list, id is empty and the edit page gets an empty Autoid.
            string id = Regex.Match(b.Html, "_SmsConfig_Edit.aspx\\?Autoid=(\\d+)").Groups[1].Value;
            b.PostBack("Admin/_SmsConfig_Edit.aspx?Autoid=" + id, F("txtPassword", "pw", "txtRePassword", "pw", "txtPrice", "0.1", "txtServiceUrl", "http://127.0.0.1:8091/", "ckbIsOpen", "on", "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
        }

        [Fact]
        public void Operator_OpensTheInstalledSmsAccount_AndSendsAnSms()
        {
            // Eight random digits after 139 give an eleven-digit number.
            string u = Db.U(), mobile = "139" + new Random().Next(10000000, 99999999);
            var b = Site.Admin();
            OpenInstalledSmsAccount(b);
            b.PostBack("Admin/_SmsSend.aspx", F("txtMobile", mobile, "txtContent", "短信" + u, "btnSend", "发送"));
            Assert.Equal("短信已成功发送", Alert(b));
            Assert.Contains(mobile + "\t短信" + u, File.ReadAllText(Path.Combine(Stubs, "sms.log")));
            b.Get("MisaZo_SmsSendList.aspx");
            Assert.Contains("短信" + u, b.Html);
        }

        [Fact]
        public void WithNoOpenSmsInterface_NoSmsIsSent()
        {
            string mobile = "138" + new Random().Next(10000000, 99999999);
            Db.Scalar("update MisaZo_SMS set IsOpen=0");
            var b = Site.Admin();
            b.PostBack("Admin/_SmsSend.aspx", F("txtMobile", mobile, "txtContent", "x", "btnSend", "发送"));
            Assert.Contains("没有可用的短信接口", Alert(b));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_SmsSendList where mobile=@p0", mobile)));
        }
    }
}
