/*
 * Builds an Alipay gateway redirect URL from a fixed set of order parameters. Each name is paired
 * with its value, and Create_linkstring drops the empty ones and sorts the rest into one string.
 * That same string is signed by Build_mysign and written again with URL-encoded values. The
 * signature is therefore computed over the raw values, not the encoded ones.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using MisaZo.Pay.Alipay;

namespace MisaZo.Plugin.Pay
{
    /// <summary>
    /// 支付宝支付：按参数名排序、MD5 签名后组成网关跳转地址
    /// </summary>
    public class AliPay
    {
        public string CreatUrl(string gateway, string service, string partner, string sign_type, string out_trade_no,
            string subject, string body, string payment_type, string price, string return_url,
            string seller_email, string key, string notify_url, string show_url,
            string logistics_type, string logistics_fee, string logistics_payment,
            string logistics_type_1, string logistics_fee_1, string logistics_payment_1,
            string quantity)
        {
            // names and values are parallel arrays, so entry i of one must match entry i of the
            // other. The last pair fixes _input_charset to utf-8, the same charset used for
            // encoding and signing below.
            string[] names = { "service", "partner", "out_trade_no", "subject", "body", "payment_type", "price", "return_url",
                "seller_email", "notify_url", "show_url", "logistics_type", "logistics_fee", "logistics_payment",
                "logistics_type_1", "logistics_fee_1", "logistics_payment_1", "quantity", "_input_charset" };
            string[] values = { service, partner, out_trade_no, subject, body, payment_type, price, return_url,
                seller_email, notify_url, show_url, logistics_type, logistics_fee, logistics_payment,
                logistics_type_1, logistics_fee_1, logistics_payment_1, quantity, "utf-8" };
            ArrayList para = new ArrayList();
            for (int i = 0; i < names.Length; i++)
            {
                para.Add(names[i] + "=" + values[i]);
            }
            string linkString = AlipayFunction.Create_linkstring(para);
            StringBuilder url = new StringBuilder(gateway);
            // IndexOf finds the first '=', so a value that contains '=' stays whole. For example,
            // "subject=A B" is written as "subject=A+B&", because UrlEncode turns a space into
            // '+'.
            foreach (string pair in linkString.Split('&'))
            {
                int i = pair.IndexOf('=');
                url.Append(pair.Substring(0, i)).Append('=').Append(HttpUtility.UrlEncode(pair.Substring(i + 1), Encoding.UTF8)).Append('&');
            }
            // sign and sign_type are appended after the signed fields and are not part of the
            // signed string. sign_type is copied as given and is not encoded.
            url.Append("sign=").Append(AlipayFunction.Build_mysign(linkString, key, "utf-8")).Append("&sign_type=").Append(sign_type);
            return url.ToString();
        }
    }
}
