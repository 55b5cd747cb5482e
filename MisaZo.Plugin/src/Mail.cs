/*
 * Sends one HTML mail over SMTP with a UTF-8 subject and body. The int overload logs in with the
 * sender address as the user name and maps the bool result to 0 or -1. Any exception becomes a
 * plain failure, so no error detail reaches the caller.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace MisaZo.Plugin
{
    /// <summary>
    /// 邮件发送（SMTP），smtpServer 为 "主机" 或 "主机:端口"。
    /// </summary>
    public static class Mail
    {
        /// <summary>
        /// 以发件人邮箱为登录名发送 HTML 邮件，返回 0 表示成功，-1 表示失败。
        /// </summary>
        public static int SendMail(string mailFrom, string mailTo, string subject, string content, string mailPwd, string smtpServer)
        {
            return SendMail(mailFrom, mailTo, subject, content, mailFrom, mailPwd, smtpServer) ? 0 : -1;
        }

        /// <summary>
        /// 以 userName/pwd 登录 SMTP 服务器发送 HTML 邮件，成功返回 true。
        /// </summary>
        public static bool SendMail(string mailFrom, string mailTo, string subject, string content, string userName, string pwd, string smtpServer)
        {
            try
            {
                // Example: "host:587" gives host "host" and port 587. A value without ':' uses
                // port 25.
                string[] hostPort = smtpServer.Trim().Split(':');
                // int.Parse throws on a non-numeric port, and the catch below turns that into
                // false.
                SmtpClient client = new SmtpClient(hostPort[0], hostPort.Length > 1 ? int.Parse(hostPort[1]) : 25);
                client.Credentials = new NetworkCredential(userName, pwd);
                using (MailMessage message = new MailMessage(mailFrom, mailTo, subject, content))
                {
                    // Setting IsBodyHtml makes content go out as HTML, so plain text with markup
                    // characters is sent as markup.
                    message.IsBodyHtml = true;
                    message.BodyEncoding = Encoding.UTF8;
                    message.SubjectEncoding = Encoding.UTF8;
                    client.Send(message);
                }
                return true;
            }
            catch (Exception)
            {
                // Every exception, including a bad address or a server rejection, leads here.
                return false;
            }
        }
    }
}
