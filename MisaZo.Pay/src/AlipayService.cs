/*
 * Builds a signed redirect URL for an Alipay trade_create_by_buyer request. The constructor stores
 * the key, charset and sign type, and collects "name=value" pairs through Add, which skips empty
 * values. Create_url sorts and signs those pairs with AlipayFunction. It then writes each value,
 * URL-encoded in input_charset, after the configured gateway address. Create_url does not change
 * sPara, so it can be called repeatedly with the same result.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Text;
using System.Web;

namespace MisaZo.Pay.Alipay
{
    /// <summary>
    /// 支付宝担保交易请求：组成带签名的网关跳转地址（网关地址为 appSettings AlipayGatewayUrl）
    /// </summary>
    public class AlipayService
    {
        /// <summary>
        /// Request pairs in insertion order. The order does not matter, because Create_linkstring
        /// sorts them before signing.
        /// </summary>
        private ArrayList sPara = new ArrayList();
        private string key;
        private string input_charset;
        private string sign_type;

        public AlipayService(string partner, string key, string return_url, string notify_url, string show_url,
            string out_trade_no, string body, string subject, string price, string logistics_fee, string logistics_type,
            string logistics_payment, string payment_type, string consignee_name, string consignee_address, string consignee_zip,
            string consignee_mobile, string consignee_phone, string receive_name, string receive_address, string receive_zip,
            string receive_phone, string receive_mobile, string body_remarks, string discount, string enable_paymethod,
            string seller_email, string input_charset, string sign_type)
        {
            this.key = key;
            this.input_charset = input_charset;
            this.sign_type = sign_type;
            // 收货人信息以显式给出的 receive_* 为准，未给出时取订单上的收货人信息
            Add("service", "trade_create_by_buyer");
            Add("partner", partner);
            Add("seller_email", seller_email);
            Add("_input_charset", input_charset);
            Add("return_url", return_url);
            Add("notify_url", notify_url);
            Add("show_url", show_url);
            Add("out_trade_no", out_trade_no);
            Add("subject", subject);
            // body_remarks is appended to body with no separator. If both are empty, the body
            // field is left out.
            Add("body", body + body_remarks);
            Add("price", price);
            // quantity is always 1, whatever the constructor arguments.
            Add("quantity", "1");
            Add("payment_type", payment_type);
            Add("discount", discount);
            Add("enable_paymethod", enable_paymethod);
            Add("logistics_type", logistics_type);
            Add("logistics_fee", logistics_fee);
            Add("logistics_payment", logistics_payment);
            // Only "" triggers the fallback. Example: receive_name "" and consignee_name "X" send
            // receive_name=X. A null receive_name is chosen as is, and Add then drops it.
            Add("receive_name", receive_name != "" ? receive_name : consignee_name);
            Add("receive_address", receive_address != "" ? receive_address : consignee_address);
            Add("receive_zip", receive_zip != "" ? receive_zip : consignee_zip);
            Add("receive_phone", receive_phone != "" ? receive_phone : consignee_phone);
            Add("receive_mobile", receive_mobile != "" ? receive_mobile : consignee_mobile);
        }

        private void Add(string name, string value)
        {
            // Null or empty values are left out entirely, so they are neither signed nor sent.
            if (!string.IsNullOrEmpty(value))
            {
                sPara.Add(name + "=" + value);
            }
        }

        /// <summary>
        /// 构造跳转到支付宝网关的地址
        /// </summary>
        public string Create_url()
        {
            string linkString = AlipayFunction.Create_linkstring(sPara);
            // The signature and the value encoding below both use input_charset, so the gateway
            // receives values in the charset named by _input_charset.
            string mysign = AlipayFunction.Build_mysign(linkString, key, input_charset);
            Encoding encoding = Encoding.GetEncoding(input_charset);
            StringBuilder url = new StringBuilder(ConfigurationManager.AppSettings["AlipayGatewayUrl"]);
            foreach (string pair in linkString.Split('&'))
            {
                int i = pair.IndexOf('=');
                // IndexOf finds the first '=', so a value that contains '=' keeps its full text.
                url.Append(pair.Substring(0, i)).Append('=').Append(HttpUtility.UrlEncode(pair.Substring(i + 1), encoding)).Append('&');
            }
            // mysign is hex digits only, so it is appended without encoding.
            url.Append("sign=").Append(mysign).Append("&sign_type=").Append(sign_type);
            return url.ToString();
        }
    }
}
