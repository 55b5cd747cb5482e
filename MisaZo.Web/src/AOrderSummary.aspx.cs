/*
 * Handles one order action per request and writes only a short status code as the response body.
 * An operationType of 2 confirms delivery of the order. An operationType of 1 pays for the order
 * from the member's balance, but only after the session check code and the member's pay password
 * both pass. Any other operationType writes an empty body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Logic;

namespace MisaZo.Web
{
    public class AOrderSummary : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both operationType and orderAutoId must be in the request, because calling ToString
            // on a missing Request value throws before any branch runs.
            int iOrderStatus = Util.ChangeStrToInt(Request["operationType"].ToString());
            int iOrderAutoId = Util.ChangeStrToInt(Request["orderAutoId"].ToString());
            // Stays empty when operationType is neither 1 nor 2, so the client then gets an empty
            // response.
            string strResult = string.Empty;
            if (iOrderStatus == 2)
            {
                // Any result above zero reports "1"; zero or a negative result reports "0".
                if (MisaZo.Logic.Shop.UserConfirmGoodsDelivery(iOrderAutoId) > 0)
                {
                    strResult = "1";
                }
                else
                {
                    strResult = "0";
                }
            }
            else if (iOrderStatus == 1)
            {
                //验证余额支付中的支付密码是否正确
                string strMemberId = MisaZo.Common.MisaZoCookie.ReadMemberId();
                string strPayPassword = Request["payCode"].ToString();
                string strCheckCode = Request["checkCode"].ToString();
                object disposableSessionCheckCode = Session["CheckCode"];
                // The check code is compared without regard to case. A missing session value gives
                // "-3" before the pay password is looked at.
                if (disposableSessionCheckCode == null || !disposableSessionCheckCode.ToString().ToLower().Equals(strCheckCode.ToLower()))
                {
                    strResult = "-3";
                }
                else
                {
                    // Any result other than 1 gives "-4", and UserPay is then never called.
                    if (MisaZo.Logic.Shop.CheckMemberPayPassword(strMemberId, strPayPassword) != 1)
                    {
                        strResult = "-4";
                    }
                    else
                    {
                        //对订单中的商品进行余额支付
                        int result = MisaZo.Logic.Shop.UserPay(strMemberId, iOrderAutoId);
                        // UserPay results 0, -1 and -2 are passed on as codes; any other value
                        // leaves the response empty.
                        if (result == 0)
                        {
                            strResult = "0";
                        }
                        else if (result == -1)
                        {
                            strResult = " -1";
                        }
                        else if(result==-2)
                        {
                            strResult = "-2";
                        }
                    }
                }
            }
            Response.Write(strResult);
        }
    }
}
