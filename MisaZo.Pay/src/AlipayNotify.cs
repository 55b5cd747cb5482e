/*
 * Checks an Alipay notification in its constructor. It re-signs the received parameters locally
 * with the key and asks the gateway about notify_id. Callers then compare Mysign with the sign
 * they received and check whether ResponseTxt is "true". Both results are fixed once the object is
 * built.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Net;
using System.Text;
using System.Web;

namespace MisaZo.Pay.Alipay
{
    /// <summary>
    /// 支付宝通知验证：Mysign 为本地按安全校验码算出的签名，ResponseTxt 为网关对 notify_id 的确认结果（"true" 表示通知来自网关）
    /// </summary>
    public class AlipayNotify
    {
        private string mysign;
        private string responseTxt;

        public AlipayNotify(ArrayList inputPara, string notify_id, string partner, string key, string input_charset, string sign_type, string transport)
        {
            // Create_linkstring removes sign and sign_type, so inputPara may contain them together
            // with the other received fields.
            mysign = AlipayFunction.Build_mysign(AlipayFunction.Create_linkstring(inputPara), key, input_charset);
            // transport 只决定真实网关的协议，网关地址本身取自 appSettings AlipayGatewayUrl
            string veryfy_url = ConfigurationManager.AppSettings["AlipayGatewayUrl"] + "service=notify_verify&partner=" + HttpUtility.UrlEncode(partner) + "&notify_id=" + HttpUtility.UrlEncode(notify_id);
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.GetEncoding(input_charset);
                    responseTxt = client.DownloadString(veryfy_url).Trim();
                }
            }
            catch (Exception exp)
            {
                // On any failure the text becomes an error prefix plus the message. That can never
                // equal "true", so a failed check reads as unconfirmed.
                responseTxt = "错误：" + exp.Message;
            }
        }

        public string Mysign
        {
            get { return mysign; }
        }

        public string ResponseTxt
        {
            get { return responseTxt; }
        }
    }
}
