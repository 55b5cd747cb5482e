/*
 * Handles the buyer's return from Alipay. The query string is collected as name=value pairs, the
 * seller key and partner are taken from the decrypted payment settings, and AlipayNotify checks
 * the return. Only when Alipay answers "true" and the sent sign matches are the trade details
 * shown. A WAIT_SELLER_SEND_GOODS status then marks the order paid through Shop.AlipaySuccessPay
 * for the member in the cookie.
 */
using System;
using MisaZo.Common;
using MisaZo.Pay.Alipay;
using System.Collections;
using System.Collections.Specialized;
using MisaZo.Web.UI;
using MisaZo.Logic;

namespace MisaZo.Web.Pay
{
    public partial class Alipay_Return : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ArrayList sArrayGet = GetRequestGet();

            string mypartner = "";
            string mykey = "";
            string thirdPartPayKey = GetThirdPartPayKey();
            // A missing or malformed key ends the page with an alert script before any parameter
            // is checked.
            if (string.IsNullOrEmpty(thirdPartPayKey))
            {
                Response.Write("<script>alert('卖家获取支付宝密钥有误')</script>");
                return;
            }
            // The settings hold three '|'-separated parts, where part 1 is the MD5 key and part 2
            // the partner, so "a|k|p" gives key "k" and partner "p".
            mykey = thirdPartPayKey.Split('|')[1];
            mypartner = thirdPartPayKey.Split('|')[2];

            string _input_charset = "utf-8";
            string sign_type = "MD5";
            string transport = "https";

            // Any query parameter at all counts as a return; a request with no parameters shows
            // "无返回参数".
            if (sArrayGet.Count > 0)
            {
                AlipayNotify aliNotify = new AlipayNotify(sArrayGet, Request.QueryString["notify_id"],mypartner,mykey,_input_charset,sign_type,transport);
                String responseTxt = aliNotify.ResponseTxt;

                string sign = Request.QueryString["sign"];
                string mysign = aliNotify.Mysign;

                // Both checks must pass: the notify response text must be exactly "true", and the
                // sign in the query must equal aliNotify.Mysign.
                if (responseTxt == "true" && sign == mysign)
                {

                    string trade_no = Request.QueryString["trade_no"];
                    string order_no = Request.QueryString["out_trade_no"];
                    string total_fee = Request.QueryString["price"];
                    string subject = Request.QueryString["subject"];
                    string body = Request.QueryString["body"];
                    string buyer_email = Request.QueryString["buyer_email"];
                    string name = Request.QueryString["receive_name"];
                    string address = Request.QueryString["receive_address"];
                    string zip = Request.QueryString["receive_zip"];
                    string phone = Request.QueryString["receive_phone"];
                    string mobile = Request.QueryString["receive_mobile"];

                    string trade_status = Request.QueryString["trade_status"];
                    int state = 0;

                    lbTrade_no.Text = trade_no;
                    lbOut_trade_no.Text = order_no;
                    lbTotal_fee.Text = total_fee;
                    lbSubject.Text = subject;
                    lbBody.Text = body;
                    lbBuyer_email.Text = buyer_email;
                    LbName.Text = name;
                    LbAddress.Text = address;
                    LbZip.Text = zip;
                    LbPhone.Text = phone;
                    LbMobile.Text = mobile;
                    lbTrade_status.Text = trade_status;
                    lbVerify.Text = "验证成功";

                    // Only this status updates the order; any other status is written out as
                    // "trade_status=..." and the order is left unchanged.
                    if (Request.QueryString["trade_status"] == "WAIT_SELLER_SEND_GOODS")
                    {
                        //卖家可以发货
                        if (state < 1)
                        {
                            //修改订单状态为完成付款状态
                            string memberId = MisaZoCookie.ReadMemberId();
                            // The member comes from the cookie, not from the Alipay parameters.
                            int b = Shop.AlipaySuccessPay(memberId,order_no);
                        }
                    }
                    else
                    {
                        Response.Write("trade_status=" + Request.QueryString["trade_status"]);
                    }
                }
                else
                {
                    lbVerify.Text = "验证失败";
                }

            }
            else
            {
                lbVerify.Text = "无返回参数";
            }
        }

        ///<summary>
        /// 获取第三方支付卖家密钥
        /// 返回"UserName|MD5Key|Code"
        /// </summary>
        /// <returns></returns>
        private string GetThirdPartPayKey()
        {
            string strResult = string.Empty;
            try
            {
                // The stored details for the "支付宝" payment mode are decrypted with Util.triDes; an
                // exception, a blank result, or a part count other than three all give an empty
                // string.
                string strKey = Util.triDes.Decrypt(Shop.GetThirdPayModeDetails("支付宝"));
                if (strKey.Trim().Length > 0)
                {
                    if (strKey.Split('|').Length == 3 )
                    {
                        strResult = strKey;
                    }
                }
            }
            catch (Exception)
            {
                strResult = string.Empty;
            }
            return strResult;
        }

        /// <summary>
        /// 获取所有的Get参数
        /// </summary>
        /// <returns></returns>
        public ArrayList GetRequestGet()
        {
            int i = 0;
            ArrayList arrayList = new ArrayList();

            NameValueCollection coll;
            //Load QueryString variables into NameValueCollection variable.
            coll = Request.QueryString;

            // Get names of all query parameters into a string array.
            String[] requestItem = coll.AllKeys;

            for (i = 0; i < requestItem.Length; i++)
            {


                // Each entry is "name=value" in the order of Request.QueryString.AllKeys, and
                // every parameter is kept, sign included.
                arrayList.Add(requestItem[i] + "=" + Request.QueryString[requestItem[i]]);

            }
            return arrayList;
        }

    }
}
