/*
 * Handles the payment gateway's return request: it loads and decrypts the partner id and key,
 * checks the request signature, and on a successful payment result credits the paying member and
 * records the online payment against the order. It then redirects to the user centre or shows a
 * result page. Each failure path writes a short message to the response and stops.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Web.Html;
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web
{
    public class TenPayResult : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string partner = "";
            string key = "";
            string UserProPayType = string.Empty;
            try
            {
                UserProPayType = Util.triDes.Decrypt(Shop.GetThirdPayModeDetails("财富通"));
                if (UserProPayType.Trim().Length > 0)
                {
                    partner = UserProPayType.Split('|')[0];
                    // The decrypted setting must be "partner|key"; a value without '|' throws here
                    // and is reported by the catch below.
                    key = UserProPayType.Split('|')[1];
                }
                else
                {
                    Response.Write("写数据库操作出错!");
                    return;
                }
            }
            catch (Exception)
            {
                Response.Write("写数据库操作出错!");
                return;
            }

            MisaZo.Plugin.Pay.PayResponseHandler resHandler = new MisaZo.Plugin.Pay.PayResponseHandler(Context);
            resHandler.setKey(key);

            //判断签名                
            if (resHandler.isTenpaySign())
            {
                string notify_id = resHandler.getParameter("transaction_id");

                // Names do not match their parameters: out_trade_no holds total_fee and
                // transaction_id holds pay_result.
                string out_trade_no = resHandler.getParameter("total_fee");

                string transaction_id = resHandler.getParameter("pay_result");

                if ("0".Equals(transaction_id))
                {
                    //支付成功，商家处理过程
                    string orderId = resHandler.getParameter("sp_billno");
                    // An unknown order id gives an empty OrderInfo instead of null, so the lines
                    // below do not throw.
                    OrderInfo OrderInfo = HtmlCart.GetOrderInfo(orderId) ?? new OrderInfo();
                    string memberId = OrderInfo.MemberId;
                    // The fee is read in cents, e.g. "1250" becomes 12.50.
                    decimal total_fee = Util.ChangeStrToDecimal(out_trade_no) / 100;
                    //实例化会员对象
                    Member memberM = new Member();
                    memberM.MemberId = memberId;
                    //实例化会员充值记录对象
                    PayRecord memberRechargeM = new PayRecord();
                    memberRechargeM.CurrencyName = "cny";
                    memberRechargeM.DepositNum = total_fee;
                    memberRechargeM.MemberId = memberId;

                    OrderInfo.OrderId = orderId;

                    // An order already marked paid yields 0 and is not recharged again when the
                    // same notification repeats; it goes straight to the result page.
                    int result = OrderInfo.PaidFlag == true ? 0 : Shop.MemberRecharge(memberM, total_fee, memberRechargeM);
                    if (result > 0 )
                    {
                        if (Shop.HandleMemberONlinePayRecord(memberM, OrderInfo) > 0)
                        {
                            Response.Write("success");
                            // Keeps the URL up to its last '/', lowercases it and drops "/admin",
                            // e.g. ".../Admin/TenPayResult.aspx" becomes ".../UserCenter.aspx".
                            // Redirect ends the response, so the doShow call below is not reached
                            // on this path.
                            Response.Redirect(Request.Url.ToString().Substring(0, Request.Url.ToString().LastIndexOf('/')).ToLower().Replace("/admin", "") + "/UserCenter.aspx");
                        }
                        else
                        {
                            Response.Write("<span  style='color:red'>操作异常！牢记您的订单编号与支付金额！请尽快与我们取得联系！</span><br/>");
                            Response.Write("订单编号：" + orderId + "<br/>");
                            Response.Write("会员账号:" + memberId + "<br/>总金额:" + total_fee + "<br/>");
                        }
                    }

                    resHandler.doShow(Request.Url.ToString().Substring(0, Request.Url.ToString().LastIndexOf('/')).ToLower().Replace("/admin", "") + "/Tenpay_Show.aspx");
                }
                else
                {
                    Response.Write("支付失败");
                }
            }
            else
            {
                Response.Write("认证签名失败");
            }
        }
    }
}
