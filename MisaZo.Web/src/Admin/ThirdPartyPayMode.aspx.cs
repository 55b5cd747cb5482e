/*
 * Builds a payment request for a third-party pay gateway and sends the browser to it. Only the
 * gateway address comes from configuration, through the AlipayGatewayUrl app setting. Every other
 * request parameter is a literal inside the click handler, and the handler reads none of the
 * page's text boxes. The class derives directly from Page, so it sets no rights value the way the
 * pages built on BackPageParent do.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Plugin.Pay;

namespace MisaZo.Web.Admin
{
    public class _ThirdPartyPayMode : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox T_seller_email;
        protected TextBox T_key;
        protected TextBox T_partner;
        protected Button btnAliPay;
        protected TextBox txtNetBankAccountId;
        protected TextBox txtNetBankMD5Key;
        protected Button Button1;

        /// <summary>
        /// Nothing runs on load. All the work happens in Button1_Click, which ends with
        /// Response.Redirect, and that overload ends the current response.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        // 支付处理-Aipay
        protected void Button1_Click(object sender, EventArgs e)
        {
            //获取支付宝提交网关
            string gateway = System.Configuration.ConfigurationManager.AppSettings["AlipayGatewayUrl"];

            #region 参数
            //服务类型
            string service = "trade_create_by_buyer";
            //合作者身份ID
            string partner = "YOUR_PARTNER_ID";
            //秘钥加密方式
            string sign_type = "MD5";

            //商品相关信息
            string out_trade_no = "oi001002003";
            string subject = "truck no.22005";
            string body = "product description";

            //其它参数宏
            string payment_type = "1";
            string price = "500000";

            //系统相关信息
            string return_url = "http://www.alipay.com";
            string seller_email = "seller@shop.example";
            string key = "YOUR_ALIPAY_KEY";
            // The notify and show addresses are sent to the gateway exactly as written here. They
            // must therefore be reachable by whoever calls them back.
            string notify_url = "http://localhost:2165/MisaZo/alipay_return.aspx";
            string show_url = "http://localhost:2165/MisaZo/alipay_notify.aspx";

            //物流配送类型
            string logistics_type = "EMS";//物流配送方式  参数宏:EXPRESS、POST、EMS
            // The first logistics triple (type, fee, payer) and the second triple, the _1 names,
            // go to CreatUrl in that order. Every argument is a string taken by position, so
            // swapping two of them still compiles; check any change against CreatUrl's parameter
            // list.
            string logistics_fee = "1";
            string logistics_payment = "SELLER_PAY";//物流配送费用承担方
            string logistics_type_1 = "EXPRESS";
            string logistics_fee_1 = "200";
            string logistics_payment_1 = "SELLER_PAY";
            string quantity = "1";
            #endregion

            //实例化Aipay封装类
            MisaZo.Plugin.Pay.AliPay cmd = new MisaZo.Plugin.Pay.AliPay();

            //构造上面参数，并返回URL
            string paymentUrl = cmd.CreatUrl(gateway, service, partner, sign_type, out_trade_no,
                                       subject, body, payment_type, price, return_url,
                                        seller_email, key, notify_url, show_url,
                                        logistics_type, logistics_fee, logistics_payment,
                                        logistics_type_1, logistics_fee_1, logistics_payment_1,
                                        quantity);

            //跳转支付宝 
            Response.Redirect(paymentUrl);
        }
    }
}
