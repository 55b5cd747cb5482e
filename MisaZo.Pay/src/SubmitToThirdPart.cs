/*
 * Sends the buyer to the payment site chosen for an order. The pay mode name looked up by
 * payModeId selects the branch. Alipay redirects to this site's Pay/Alipay.aspx with the order id.
 * Tenpay builds a signed gateway URL from the decrypted merchant details. Any other name only
 * writes a message. Both return addresses are built on siteUrl.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Text;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Plugin.Pay
{
    /// <summary>
    /// 按订单所选的第三方支付方式跳转到支付网站
    /// </summary>
    public static class SubmitToThirdPart
    {
        /// <summary>
        /// 支付宝转到本站 Pay/Alipay.aspx 生成请求；财付通直接组成带签名的网关地址（appSettings TenpayGatewayUrl），应答回到 TenPayResult.aspx
        /// </summary>
        /// <param name="extrales">附加数据</param>
        /// <param name="payModeId">第三方支付方式编号</param>
        /// <param name="orderId">订单编号</param>
        /// <param name="subject">商品名称</param>
        /// <param name="body">商品描述</param>
        /// <param name="quantity">商品数量</param>
        /// <param name="totalFee">支付金额（元）</param>
        public static void JumpToTppmSiteByPayModeId(string extrales, int payModeId, string orderId, string subject, string body, string quantity, string totalFee)
        {
            HttpContext context = HttpContext.Current;
            ThirdPartPayMode tppm = new ThirdPartPayMode();
            tppm.AutoId = payModeId;
            string payModeName = Shop.GetThirdPartPayModeNameByAutoId(tppm);
            string url = context.Request.Url.ToString();
            // siteUrl is the current request URL with everything from its last '/' removed. The
            // Alipay and Tenpay pages are therefore addressed next to the current page.
            string siteUrl = url.Substring(0, url.LastIndexOf('/'));
            // Both the Chinese and English names match. ToLower only affects the English ones.
            switch (payModeName.ToLower())
            {
                case "支付宝":
                case "alipay":
                    context.Response.Redirect(siteUrl + "/Pay/Alipay.aspx?orderId=" + HttpUtility.UrlEncode(orderId));
                    break;
                case "财富通":
                case "tenpay":
                    // The decrypted text holds fields separated by '|'. Field 0 becomes
                    // bargainor_id and field 1 the signing key. With fewer than two fields, a
                    // message is written and no redirect happens.
                    string details = Util.triDes.Decrypt(Shop.GetThirdPayModeDetails(payModeName));
                    if (details.Split('|').Length < 2)
                    {
                        context.Response.Write("卖家获取财付通密钥有误");
                        return;
                    }
                    // The ordinal SortedList gives the order TenpaySign uses, so the URL and the
                    // signed string list fields identically.
                    SortedList para = new SortedList(StringComparer.Ordinal);
                    para.Add("cmdno", "1");
                    para.Add("date", DateTime.Now.ToString("yyyyMMdd"));
                    para.Add("bargainor_id", details.Split('|')[0]);
                    para.Add("sp_billno", orderId);
                    // Converts yuan to fen by truncation. For example, "12.345" becomes 1234.5 and
                    // then 1234, so fractions of a fen are dropped, not rounded.
                    para.Add("total_fee", decimal.Truncate(Util.ChangeStrToDecimal(totalFee) * 100).ToString());
                    para.Add("fee_type", "1");
                    para.Add("return_url", siteUrl + "/TenPayResult.aspx");
                    para.Add("desc", subject);
                    para.Add("attach", extrales);
                    para.Add("spbill_create_ip", context.Request.UserHostAddress);
                    StringBuilder query = new StringBuilder(ConfigurationManager.AppSettings["TenpayGatewayUrl"]);
                    // Empty values are skipped here, just as TenpaySign skips them, so the fields
                    // sent and the fields signed match.
                    foreach (DictionaryEntry p in para)
                    {
                        string v = (string)p.Value;
                        if (string.IsNullOrEmpty(v)) continue;
                        query.Append(p.Key + "=" + HttpUtility.UrlEncode(v, Encoding.UTF8) + "&");
                    }
                    // The signature covers the raw values, while the query carries their UTF-8
                    // URL-encoded form.
                    query.Append("sign=" + PayResponseHandler.TenpaySign(para, details.Split('|')[1]));
                    context.Response.Redirect(query.ToString());
                    break;
                default:
                    context.Response.Write("该支付方式不支持在线支付");
                    break;
            }
        }
    }
}
