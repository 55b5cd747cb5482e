/*
 * Sends a member's order to Alipay for payment. Page_Load calls OrderPayByThirdPartPayMode, which
 * reads the stored Alipay settings, loads the order by its orderId query value and works out the
 * amount due. A member balance that covers the amount pays the whole order through
 * Logic.Shop.BalanceSuccessPay and ends with a script redirect; a smaller positive balance is
 * applied first and only the rest goes to Alipay. The remaining amount, the shipping type, the
 * consignee details and a text list of the order lines go to AlipayService, and the browser is
 * redirected to its Create_url result. If the settings, the order or the amount cannot be read,
 * the page answers with a script alert instead.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Pay.Alipay;

namespace MisaZo.Web.Pay
{
    public partial class Alipay : System.Web.UI.Page
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            OrderPayByThirdPartPayMode();
        }

        /// <summary>
        /// 订单通过第三方支付方式支付
        /// </summary>
        public void OrderPayByThirdPartPayMode()
        {
            // orderId comes from the page parameters and keys every order lookup below, including
            // the balance payment.
            string orderid = Util.GetPageParams("orderId");
            string partner = string.Empty;
            string privateKey = string.Empty;
            string seller_email = string.Empty;
            OrderInfo orderInfo = new OrderInfo();

            try
            {
                // An empty result means the settings could not be decrypted or did not split into
                // exactly three '|' parts, so nothing is paid.
                string payModeDetailsBuilder = GetThirdPartPayKey();
                if (string.IsNullOrEmpty(payModeDetailsBuilder))
                {
                    Response.Write("<script>alert('卖家获取支付宝密钥有误')</script>");
                    return;
                }

                // The three parts are read by position: first the seller e-mail, second the
                // private key, third the partner id.
                privateKey = payModeDetailsBuilder.Split('|')[1];
                seller_email = payModeDetailsBuilder.Split('|')[0];
                partner = payModeDetailsBuilder.Split('|')[2];



                //获取订单信息
                orderInfo = GetOrderInfo(orderid);

                // GetOrderInfo returns null only when its query throws; an order with no rows
                // comes back with just OrderId set.
                if (orderInfo == null)
                {
                    Response.Write("<script>alert('未知的订单')</script>");
                    return;
                }


                //获取订单金额
                string total_fee = GetPayTotalCost(orderid, orderInfo.TotalCost);
                // Only a total that parses above zero continues; any other total ends with the
                // amount alert.
                if (Util.ChangeStrToDecimal(total_fee) > 0)
                {
                    //判断用户是否使用礼品卡支付
                    if (orderInfo.IsPayByCard == true)
                    {
                    }
                    else
                    {
                        //线付支付宝接口
                        #region 付款
                        string show_url = "";
                        string receive_Name = "";
                        string receive_Address = "";
                        string receive_Zip = "";
                        string receive_Phone = "";
                        string receive_Mobile = "";
                        string body = "独立网店订单";
                        // subject is the bracketed list of order lines from GetOrderDescription,
                        // or an empty string if building it failed.
                        string subject = GetOrderDescription(orderInfo.AutoId);
                        decimal memberBalance = GetMemberBalance();//用户余额
                        // If the balance is at or above the amount, the whole order is settled
                        // from the balance and the method returns before any Alipay URL is built.
                        if (memberBalance >= Util.ChangeStrToDecimal(total_fee))
                        {
                            int payInt = Logic.Shop.BalanceSuccessPay(orderInfo.MemberId, orderid);
                            if (payInt > 0)
                            {
                                Response.Write("<script>alert('用户余额支付成功！');location.href='../UserOrderList.aspx';</script>");
                            }
                            else
                            {
                                Response.Write("<script>alert('用户余额支付失败！');location.href='../OrderSummary.aspx?orderId=" + orderInfo.AutoId + "';</script>");
                            }
                            return;
                        }
                        else if (memberBalance > 0 && memberBalance < Util.ChangeStrToDecimal(total_fee))
                        {
                            // With a partial balance, a successful BalanceSuccessPay reduces the
                            // Alipay amount by the balance: a total of 100 and a balance of 30
                            // leave 70. If that call returns 0 or less, the full total is still
                            // sent.
                            int payInt = Logic.Shop.BalanceSuccessPay(orderInfo.MemberId, orderid);
                            if (payInt > 0)
                            {
                                total_fee = (Util.ConvertToDecimal(total_fee) - memberBalance).ToString();
                            }
                        }

                        // Both callback pages sit beside this page, because everything after the
                        // last '/' of the current URL is replaced. For example,
                        // .../Pay/Alipay.aspx?orderId=5 yields .../Pay/Alipay_Return.aspx and
                        // .../Pay/Alipay_Notify.aspx.
                        string notify_url = HttpContext.Current.Request.Url.ToString();
                        string return_url = notify_url.Substring(0, notify_url.LastIndexOf('/')) + "/Alipay_Return.aspx";
                        notify_url = notify_url.Substring(0, notify_url.LastIndexOf('/')) + "/Alipay_Notify.aspx";

                        // shipping_type is POST, EXPRESS or EMS, as mapped by GetShipingMode from
                        // the order's ShipingModeId.
                        string shipping_type = GetShipingMode(orderInfo.ShipingModeId);//配送方式：平邮-POST,快递公司-EXPRESS,EMS-EMS

                        /// 接口固定，无需修改
                        string payment_type = "1";
                        string service = "SELLER_PAY";

                        string Body_Remarks = "";
                        string Discount_price = "";
                        string enable_paymethod = "";
                        string charset = "utf-8";
                        string sign_type = "MD5";
                        ///由支付宝生成跳转URL

                        AlipayService serviceForm = new AlipayService(partner, privateKey, return_url, notify_url,
                            show_url, orderid, body, subject, total_fee,
                           orderInfo.DeliveryFee.ToString(), shipping_type, service, payment_type, orderInfo.ConsigneeName, orderInfo.Address, orderInfo.ZipCode, orderInfo.CellPhone
                            , orderInfo.Telephone, receive_Name, receive_Address, receive_Zip, receive_Phone, receive_Mobile, Body_Remarks, Discount_price, enable_paymethod, seller_email, charset, sign_type);

                        // Create_url returns the URL built from all the values passed to
                        // AlipayService, and Response.Redirect sends the browser there.
                        string url = serviceForm.Create_url();
                        Response.Redirect(url);
                        #endregion
                    }
                }
                else
                {
                    Response.Write("<script>alert('订单金额获取有误')</script>");
                    return;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the order's TotalCost as text, which OrderPayByThirdPartPayMode parses back with
        /// Util.ChangeStrToDecimal.
        /// </summary>
        public string GetPayTotalCost(string orderId, decimal totalCost)
        {
            return totalCost.ToString();
        }


        /// <summary>
        /// 获取会员账户余额
        /// </summary>
        private decimal GetMemberBalance()
        {
            decimal balance = 0;
            try
            {
                MisaZo.Entity.Member m = new Entity.Member();
                // The balance belongs to the member id stored in the cookie, not to a member read
                // from the order.
                m.MemberId = MisaZoCookie.ReadMemberId();
                balance = Logic.Shop.GetMemberBalance(m);
            }
            catch (Exception)
            {
                throw;
            }
            return balance;
        }

        /// <summary>
        /// 获得第三方支付密钥
        /// 返回解密后密钥
        /// </summary>
        /// <returns></returns>
        private string GetThirdPartPayKey()
        {
            string payDetails = string.Empty;
            try
            {
                // The stored details for the 支付宝 pay mode are decrypted with Util.triDes. An
                // exception, a blank value or a part count other than three all give an empty
                // string.
                string aPayDetails = Util.triDes.Decrypt(Logic.Shop.GetThirdPayModeDetails("支付宝"));
                if (aPayDetails.Trim().Length > 0)
                {
                    if (aPayDetails.Split('|').Length == 3)
                    {
                        payDetails = aPayDetails;
                    }
                }
            }
            catch (Exception)
            {
                payDetails = string.Empty;
            }
            return payDetails;
        }

        ///<summary>
        ///根据订单编号获取订单信息
        ///</summary>
        ///<param name="orderId">订单编号</param>
        ///<returns>返回订单信息</returns>
        private OrderInfo GetOrderInfo(string orderId)
        {
            OrderInfo oi = new OrderInfo();
            try
            {
                // When Util.CheckDataSet rejects the result, only OrderId is filled in, and any
                // exception makes the method return null.
                using (DataSet ds = Logic.Shop.GetOrderInfoByOrderId(orderId))
                {
                    oi.OrderId = orderId;
                    if (Util.CheckDataSet(ds))
                    {
                        DataRow row = ds.Tables[0].Rows[0];
                        // MemberId comes from the member cookie, not from the order row.
                        oi.MemberId = MisaZoCookie.ReadMemberId();
                        oi.AutoId = Util.ChangeStrToInt(row["AutoId"].ToString());
                        oi.TotalCost = Util.ChangeStrToDecimal(row["TotalCost"].ToString());
                        oi.DeliveryFee =Util.ChangeStrToDecimal(row["DeliveryFee"].ToString());
                        oi.PayModeId = Util.ChangeStrToInt(row["PayModeId"].ToString());
                        oi.IsPayByCard = Util.ChangeStrToBool(row["IsPayByCard"].ToString());
                        oi.ConsigneeName = row["ConsigneeName"].ToString();

                        oi.ShipingModeId = Util.ChangeStrToInt(row["ShipingModeId"].ToString());
                        oi.Address = row["Address"].ToString();
                        oi.ZipCode = row["ZipCode"].ToString();
                        oi.Telephone = row["TelePhone"].ToString();
                        oi.CellPhone = row["CellPhone"].ToString();

                    }
                    ds.Dispose();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            return oi;
        }

        /// <summary>
        /// 获取订单描述
        /// </summary>
        /// <param name="orderAutoId">订单编号</param>
        /// <returns>生成特定格式订单描述</returns>
        private string GetOrderDescription(int orderAutoId)
        {
            string orderDescription = string.Empty;
            try
            {
                StringBuilder aOrderDescription = new StringBuilder();
                OrderDetails od = new OrderDetails();
                od.OrderAutoId = orderAutoId;
                od.ColumnList = "*";
                od.PageIndex = 1;
                using (DataSet ds = Logic.Shop.SearchOrderDetail(od))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        // Each line becomes [name,数量：n,单价：p,小计：s] followed by a comma, and the
                        // last comma is then cut. For example, two lines give
                        // [A,数量：1,单价：5,小计：5],[B,数量：2,单价：3,小计：6].
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            DataRow row = ds.Tables[0].Rows[i];
                            aOrderDescription.Append("[");
                            aOrderDescription.Append(row["proName"].ToString());
                            aOrderDescription.Append(",");
                            aOrderDescription.Append("数量：");
                            aOrderDescription.Append(row["ItemNum"].ToString());
                            aOrderDescription.Append(",");
                            aOrderDescription.Append("单价：");
                            aOrderDescription.Append(row["UnitPrice"].ToString());
                            aOrderDescription.Append(",");
                            aOrderDescription.Append("小计：");
                            aOrderDescription.Append(row["FinalSum"].ToString());
                            aOrderDescription.Append("]");
                            aOrderDescription.Append(",");
                        }
                        orderDescription = aOrderDescription.ToString().Substring(0, aOrderDescription.ToString().Length - 1);
                    }
                    ds.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any failure yields an empty description rather than stopping the payment.
                return string.Empty;
            }
            return orderDescription;
        }

        /// <summary>
        /// 根据配送ID获得配送方式
        /// </summary>
        /// <param name="shippingModeId"></param>
        /// <returns></returns>
        private string GetShipingMode(int shippingModeId)
        {
            MisaZo.Entity.ShippingMethod sm = new MisaZo.Entity.ShippingMethod();
            sm = MisaZo.Logic.Shop.GetShipingMethodByAutoId(shippingModeId);
            string shipingMode = "POST";
            // An empty DeliveryName keeps the default POST; 快递公司 maps to EXPRESS, 平邮 to POST, and
            // any other name to EMS.
            if (!string.IsNullOrEmpty(sm.DeliveryName))
            {
                if (sm.DeliveryName == "快递公司")
                {
                    shipingMode = "EXPRESS";
                }
                else if (sm.DeliveryName == "平邮")
                {
                    shipingMode = "POST";
                }
                else
                {
                    shipingMode = "EMS";
                }
            }
            return shipingMode;
        }
    }
}
