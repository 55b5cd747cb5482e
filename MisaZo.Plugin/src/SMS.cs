/*
 * Sends text messages through a provider chosen by number. Only provider 1 is handled. It posts
 * account, password, mobile and content as form values to the gateway address in appSettings
 * SmsGatewayUrl. A send counts as successful only when the trimmed response body is exactly "0".
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;

namespace MisaZo.Plugin
{
    /// <summary>
    /// 短信发送接口
    /// </summary>
    public static class SMS
    {
        /// <summary>
        /// 按短信服务商发送短信（1：北京奥软）
        /// </summary>
        /// <param name="serviceProvider">短信服务商</param>
        /// <param name="account">短信帐号</param>
        /// <param name="pwd">短信密码</param>
        /// <param name="cellPhone">手机号码</param>
        /// <param name="message">短信内容</param>
        /// <returns>是否发送成功</returns>
        public static bool SmsSendInterface(int serviceProvider, string account, string pwd, string cellPhone, string message)
        {
            // Any provider number other than 1 returns false without sending anything.
            switch (serviceProvider)
            {
                case 1:
                    return BeiJingAoSoftSMSInterface(account, pwd, cellPhone, message);
                default:
                    return false;
            }
        }

        /// <summary>
        /// 北京奥软短信接口：向短信网关（appSettings SmsGatewayUrl）提交帐号、密码、手机号码和内容，网关返回 0 表示发送成功
        /// </summary>
        public static bool BeiJingAoSoftSMSInterface(string account, string pwd, string mobile, string content)
        {
            string url = ConfigurationManager.AppSettings["SmsGatewayUrl"];
            // A missing gateway address, mobile number or content returns false before any network
            // call. account and pwd are not checked.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(mobile) || string.IsNullOrEmpty(content))
            {
                return false;
            }
            NameValueCollection values = new NameValueCollection();
            values.Add("account", account);
            values.Add("password", pwd);
            values.Add("mobile", mobile);
            values.Add("content", content);
            try
            {
                using (WebClient client = new WebClient())
                {
                    // UploadValues with "POST" sends the collection as URL-encoded form fields and
                    // returns the raw response bytes.
                    byte[] result = client.UploadValues(url, "POST", values);
                    // The response is read as UTF-8. For example, "0\r\n" trims to "0" and gives
                    // true; any other code gives false.
                    return Encoding.UTF8.GetString(result).Trim() == "0";
                }
            }
            catch (WebException)
            {
                return false;
            }
        }
    }
}
