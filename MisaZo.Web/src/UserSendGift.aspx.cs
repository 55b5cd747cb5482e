/*
 * Lets a member ask for an order's gift items to be sent. Page_Load parses the Orderid query value
 * and adds a confirm prompt to the send button. On the first request, BindingUserGift loads the
 * order, redirects away unless its PaymentStatus is "2", and binds the order's gift list to
 * griOrderInfo. On the button click, IsSubmitShopOrder reads the order again and calls
 * Shop.SendGift only when the status is neither 3 nor 2. Outcomes are reported by storing an alert
 * script in Session["Msg"] and redirecting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using System.Data.SqlClient;



namespace MisaZo.Web
{
    public partial class UserSendGift : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // int.Parse throws on a missing or non-numeric Orderid, for example Orderid=abc,
                // which sends control to the catch. The parsed value is not used further here.
                int orderid = int.Parse(Request["Orderid"]);
                this.btnSendGift.Attributes.Add("onclick", "return confirm('操作提示：您确定要赠送吗？');");
                if (!this.IsPostBack)
                {
                    this.BindingUserGift();
                }
            }
            catch
            {
                // Any exception raised in the try ends up here: an error alert is stored in
                // session and the browser is redirected to UserSuccess.aspx.
                Session["Msg"] = "<script language='javascript'>alert('订单ID错误！');history.go(-1);</script>";
                Response.Redirect("UserSuccess.aspx");
                Response.End();
            }
        }
        #region 绑定关联商品

        private void BindingUserGift()
        {
            int orderid = int.Parse(Request["Orderid"]);
            Order order = new Order();
            order.AutoId = orderid;
            order.ColumnList = "*";
            DataSet dsOrder;
            dsOrder = Shop.GetOrderinfo(order);
            if (dsOrder.Tables[0].Rows.Count < 0)
            {
                this.GoBack();
            }
            else
            {
                // Only status "2" continues. Any other status stores a message in session and
                // redirects to UserSuccess.aspx.
                if (dsOrder.Tables[0].Rows[0]["PaymentStatus"].ToString() == "2")
                {

                }
                else
                {
                    Session["Msg"] = "<script language='javascript'>alert('只有已完成的订单才能进行免费赠送！');history.go(-1);</script>";
                    Response.Redirect("UserSuccess.aspx");
                    Response.End();
                }
            }
            OrderGiftList orderG = new OrderGiftList();
            DataSet ds;
            // Ties the gift query to the same order that was checked above.
            orderG.OrderId = orderid;
            orderG.OnlyDetails = 0;
            ds = Shop.GetOrderGiftList(orderG);
            griOrderInfo.DataSource = ds;
            griOrderInfo.DataBind();
            this.lblOrderId.Text = orderid.ToString();
        }
        #endregion
        #region 返回上一页的操作

        private void GoBack()
        {
            Session["Msg"] = "<script language='javascript'>alert('订单编号错误！');history.go(-1);</script>";
            Response.Redirect("UserAll.aspx");
            Response.End();
        }
        #endregion
        protected void btnSendGift_Click(object sender, EventArgs e)
        {
            this.IsSubmitShopOrder();
        }

        private void IsSubmitShopOrder()
        {
            Order order = new Order();
            // The id is read from the request again because this runs on postback.
            // Util.ChangeStrToInt converts it for the lookup, while SendGift receives the raw
            // string.
            string orderId = Request["Orderid"].ToString();
            order.AutoId = Util.ChangeStrToInt(orderId);
            order.ColumnList = "*";
            DataSet ds = Shop.GetOrderUserInfo(order);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Status 3 and status 2 each show an alert and make no gift request; every other
                // status goes on to SendGift.
                if (int.Parse(ds.Tables[0].Rows[0]["PaymentStatus"].ToString()) == 3)
                {
                    Util.JavaScriptAlertAndGoBack("您的订单已交由网站系统发货，请稍后查看！");
                }
                else if (int.Parse(ds.Tables[0].Rows[0]["PaymentStatus"].ToString()) == 2)
                {
                    Util.JavaScriptAlertAndGoBack("您的订单已完成,无须网站系统发货！");
                }
                else
                {
                    int records;
                    records = Shop.SendGift(orderId);

                    // A result of 0 or more is reported as success and a negative one as failure.
                    // Either message sends the browser on to UserAll.aspx.
                    if (records >= 0)
                        Session["Msg"] = "<script language='javascript'>alert('提交赠送订单 " + Util.ChangeStrToStr(orderId) + " 成功！请等待网站客服与您联系！');location.href='UserAll.aspx';</script>";
                    else
                        Session["Msg"] = "<script language='javascript'>alert('提交赠送订单 " + Util.ChangeStrToStr(orderId) + " 失败！');location.href='UserAll.aspx';</script>";

                    // Response.Redirect with one argument ends the response, so the redirect below
                    // is reached only after the status 3 or 2 alerts, unless those helpers end the
                    // response themselves.
                    Response.Redirect("UserSuccess.aspx");
                }
            }
            else
            {
                // With no matching order, the method returns without a message or a redirect.
                return;
            }
            Response.Redirect("UserAll.aspx");
        }
    }
}
