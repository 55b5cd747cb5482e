/*
 * Handles the payment notification that Alipay posts back to the site. It decrypts the stored
 * merchant settings and turns the posted form into name=value pairs. Those pairs, with notify_id,
 * go to AlipayNotify, which returns the remote check response and a locally computed signature.
 * Every notification is logged to a file. Only when both checks pass does the page act on
 * trade_status, and it marks the order paid once the buyer has paid. The plain-text reply
 * (success, fail or a message) is what the sender reads.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using MisaZo.Common;
using MisaZo.Pay.Alipay;

namespace MisaZo.Web.Pay
{
    public class Alipay_Notify : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Taken first so that an empty post can be told apart from a real notification further
            // down.
            ArrayList sPara = GetRequestPost();
            string partner = "";
            string key = "";
            string input_charset = "utf-8";
            string sign_type = "MD5";
            string transport = "https";
            // An empty result means the settings were missing, could not be decrypted or did not
            // split into exactly three parts.
            string strPayKey = GetThirdPartPayKey();
            if (string.IsNullOrEmpty(strPayKey))
            {
                Response.Write("<script>alert('卖家获取支付宝密钥有误')</script>");
            }
            else
            {
                // Segment 1 is used as the signing key and segment 2 as the partner id;
                // GetThirdPartPayKey guarantees three segments exist.
                key = strPayKey.Split('|')[1];
                partner = strPayKey.Split('|')[2];
                if (sPara.Count > 0)
                {
                    // Creating AlipayNotify produces the values used below: ResponseTxt from
                    // checking notify_id and Mysign from signing sPara with the key.
                    AlipayNotify aliNotify = new AlipayNotify(sPara, Request.Form["notify_id"], partner, key, input_charset, sign_type, transport);
                    string responseTxt = aliNotify.ResponseTxt;
                    string sign = Request.Form["sign"];
                    string mysign = aliNotify.Mysign;

                    //记录通知日志
                    string sWord = "responseTxt=" + responseTxt
                        + "\n notify_url_log:sign=" + Request.Form["sign"]
                        + "&mysign=" + mysign
                        + "\n notify回来的参数：" + AlipayFunction.Create_linkstring(sPara);
                    // The file name comes from the current time with its colons removed, so each
                    // notification normally gets its own log file under log/.
                    AlipayFunction.log_result(Server.MapPath("log/" + DateTime.Now.ToString().Replace(":", "")) + ".txt", sWord);

                    //验证通知是否来自支付宝且签名一致
                    if (responseTxt == "true" && sign == mysign)
                    {
                        string tradeStatus = Request.Form["trade_status"];
                        // Every status that passes verification is answered with success, but only
                        // the buyer-paid status changes stored data.
                        if (tradeStatus == "WAIT_BUYER_PAY")
                        {
                            Response.Write("success");
                        }
                        else if (tradeStatus == "WAIT_SELLER_SEND_GOODS")
                        {
                            //买家已付款：按订单所属会员修改订单为完成付款状态
                            string orderId = Request.Form["out_trade_no"];
                            // If no order matches out_trade_no, a blank OrderInfo supplies the
                            // member id instead of a null.
                            MisaZo.Logic.Shop.AlipaySuccessPay((MisaZo.Web.Html.HtmlCart.GetOrderInfo(orderId) ?? new MisaZo.Entity.OrderInfo()).MemberId, orderId);
                            Response.Write("success");
                        }
                        else if (tradeStatus == "WAIT_BUYER_CONFIRM_GOODS")
                        {
                            Response.Write("success");
                        }
                        else if (tradeStatus == "TRADE_FINISHED")
                        {
                            Response.Write("success");
                        }
                        else
                        {
                            Response.Write("success");
                        }
                    }
                    else
                    {
                        // Verification failed, so nothing is updated.
                        Response.Write("fail");
                    }
                }
                else
                {
                    // No form fields were posted.
                    Response.Write("无通知参数");
                }
            }
        }

        //取得支付宝的支付配置信息(解密后以|分隔的三段)
        private string GetThirdPartPayKey()
        {
            string strPayKey = string.Empty;
            try
            {
                // Reads the stored settings for this pay mode by name and decrypts them; any
                // failure here is caught below.
                string strDetails = Util.triDes.Decrypt(MisaZo.Logic.Shop.GetThirdPayModeDetails("支付宝"));
                if (strDetails.Trim().Length > 0)
                {
                    // Anything that does not split into exactly three parts is treated as missing.
                    if (strDetails.Split('|').Length == 3)
                    {
                        strPayKey = strDetails;
                    }
                }
            }
            catch (Exception)
            {
                strPayKey = string.Empty;
            }
            return strPayKey;
        }

        //取得POST过来的参数，组成"参数名=参数值"的数组
        public ArrayList GetRequestPost()
        {
            ArrayList sArray = new ArrayList();
            NameValueCollection coll = Request.Form;
            string[] requestItem = coll.AllKeys;
            for (int i = 0; i < requestItem.Length; i++)
            {
                // Each form key becomes one key=value entry, in the order of Request.Form.AllKeys.
                sArray.Add(requestItem[i] + "=" + Request.Form[requestItem[i]]);
            }
            return sArray;
        }
    }
}
