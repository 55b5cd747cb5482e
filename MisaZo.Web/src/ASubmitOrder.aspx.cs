/*
 * Handles an order submission post by checking a submitted verification code against the one held
 * in session, then the member's pay password, then writing the cart to the database as an order
 * and charging the member for it. Each step runs only if the one before it passed. The response
 * body is one string: the order summary URL on success, or a negative code naming the step that
 * failed.
 */
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using System;
using System.Web;
using System.Web.UI;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public class ASubmitOrder : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            bool needSms = false;
            string scode = Request["verifyCode"].ToString();
            string psw = Request["payCode"].ToString();
            string strNeedSms = Request["needSMS"].ToString();
            string SmsContent = Request["smsContent"].ToString();
            string result = string.Empty;
            int orderId;

            // A missing session code is treated like a wrong one and gives "-1".
            object sessionCheckCode = Session["CheckCode"];
            //第一步判断验证码
            if (sessionCheckCode != null)
            {
                string sessionCode = sessionCheckCode.ToString();

                // Exact, case-sensitive comparison of the posted code with the session value.
                if (!scode.Equals(sessionCode))
                {
                    result = "-1";
                }
                else
                {
                    #region 修改是否启用短信验证
                    MisaZo.Entity.Member memberInfo = HtmlUser.GetMemberInfo();

                    // needSms is set only when the posted needSMS flag differs from the member's
                    // stored IsOpenSmsConfirmPay setting, and .Value requires that nullable to
                    // hold a value.
                    if (memberInfo.IsOpenSmsConfirmPay.Value == MisaZo.Common.Util.ChangeStrToBool(strNeedSms))
                    {
                        //如果已经有选择
                        //不做任何处理，继续后面的操作
                    }
                    else
                    {
                        needSms = true;
                    }
                    #endregion

                    #region 密码验证订单提交支付
                    {
                        string memberId = MisaZo.Common.MisaZoCookie.ReadMemberId();
                        // Only a return of 1 counts as a matching password; any other value gives
                        // "-2".
                        if (MisaZo.Logic.Shop.CheckMemberPayPassword(memberId, psw) == 1)
                        {
                            // Payment is attempted only when this returns 1; any other status
                            // gives "-3".
                            int returnStatus = HtmlCart.AddToDbOrderDetails();
                            if (returnStatus == 1)
                            {
                                // The id comes from looking up the order by the number from
                                // GetOrderNo, so it depends on that number naming the order just
                                // stored.
                                orderId = HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo()).AutoId;

                                int payResult = MisaZo.Logic.Shop.UserPay(memberId, orderId);
                                // A payResult of 0 means success; -1 and -2 map to their own
                                // codes, and any other value falls through to "-0".
                                if (payResult==0)
                                {
                                    // Cart and orderId are cleared from session only after a
                                    // successful payment, so a failed payment leaves them in
                                    // place.
                                    if (HttpContext.Current.Session["Cart"] != null)
                                    {
                                        HttpContext.Current.Session["Cart"] = null;
                                    }
                                    if (HttpContext.Current.Session["orderId"] != null)
                                    {
                                        HttpContext.Current.Session["orderId"] = null;
                                    }
                                    result = "OrderSummary.aspx?orderid=" + orderId;
                                }
                                else if (payResult == -1)
                                {
                                    result=" -4";
                                }
                                else if (payResult == -2)
                                {
                                    result = "-5";
                                }
                                else
                                {
                                    result = "-0";
                                }
                            }
                            else
                            {
                                result = "-3";
                            }
                        }
                        else
                        {
                            result = "-2";
                        }
                    }
                    #endregion
                }
            }
            else
            {
                result = "-1";
            }

            // For example, a paid order with id 57 writes "OrderSummary.aspx?orderid=57", while a
            // wrong pay password writes "-2".
            Response.Write(result);
        }
    }
}
