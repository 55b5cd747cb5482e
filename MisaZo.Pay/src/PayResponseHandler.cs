/*
 * Collects a Tenpay response's parameters from the query string and form, and checks its sign
 * against one computed with the merchant key. The key is set through setKey, which must be called
 * before isTenpaySign, or the check uses an empty key. TenpaySign is also used by
 * SubmitToThirdPart to sign outgoing requests, so requests and responses share one string format.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace MisaZo.Plugin.Pay
{
    /// <summary>
    /// 财付通支付应答：收集网关带回的参数并校验其 MD5 签名
    /// </summary>
    public class PayResponseHandler
    {
        private string key = "";
        /// <summary>
        /// Maps parameter name to value. The form is read second, so a form value replaces a query
        /// value with the same name.
        /// </summary>
        private Hashtable parameters = new Hashtable();
        private HttpContext httpContext;

        public PayResponseHandler(HttpContext httpContext)
        {
            this.httpContext = httpContext;
            foreach (string k in httpContext.Request.QueryString.AllKeys)
            {
                // AllKeys holds null for an entry without a name, such as "?abc"; those entries
                // are skipped.
                if (k != null) parameters[k] = httpContext.Request.QueryString[k];
            }
            foreach (string k in httpContext.Request.Form.AllKeys)
            {
                if (k != null) parameters[k] = httpContext.Request.Form[k];
            }
        }

        public void setKey(string key)
        {
            this.key = key;
        }

        public string getParameter(string parameter)
        {
            string s = (string)parameters[parameter];
            // A missing parameter comes back as "" rather than null, so callers can call string
            // methods on the result.
            return s == null ? "" : s;
        }

        /// <summary>
        /// 应答的 sign 与按本站参数算出的签名相符（不区分大小写）
        /// </summary>
        public bool isTenpaySign()
        {
            // TenpaySign returns uppercase hex, so upper-casing the received sign makes the
            // comparison case-insensitive. The ordinal SortedList orders names by code unit, the
            // same order used when signing requests.
            return getParameter("sign").ToUpper() == TenpaySign(new SortedList(parameters, StringComparer.Ordinal), key);
        }

        /// <summary>
        /// 签名串：按参数名排序的非空参数（sign 除外）"名=值&amp;"，末尾接 "key=密钥"，按 UTF-8 取 MD5 大写；请求与应答共用
        /// </summary>
        internal static string TenpaySign(SortedList para, string key)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DictionaryEntry p in para)
            {
                string v = (string)p.Value;
                // Empty values and the sign field are skipped. The cast assumes every value is a
                // string.
                if (!string.IsNullOrEmpty(v) && (string)p.Key != "sign")
                {
                    sb.Append(p.Key + "=" + v + "&");
                }
            }
            // The key is appended even when it is empty. Example: {a=1, b=2, sign=…} with key k
            // gives "a=1&b=2&key=k".
            sb.Append("key=" + key);
            StringBuilder sign = new StringBuilder(32);
            using (MD5 md5 = MD5.Create())
            {
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString())))
                {
                    sign.Append(b.ToString("X2"));
                }
            }
            return sign.ToString();
        }

        /// <summary>
        /// 让浏览器跳转到结果显示页
        /// </summary>
        public void doShow(string show_url)
        {
            httpContext.Response.Write("<html><head><meta name=\"TENCENT_ONLINE_PAYMENT\" content=\"China TENCENT\"><script language=\"javascript\">window.location.href='" + show_url + "';</script></head><body></body></html>");
            // End stops the rest of the page from writing output after the redirect script.
            httpContext.Response.End();
        }
    }
}
