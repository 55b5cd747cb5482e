/*
 * Second shopping-cart step for a logged-in member. On first load it registers a script that calls
 * back with "confirm". RaiseCallbackEvent passes short arguments like that to
 * HtmlCart.CallBackValue and treats longer '|'-separated ones as the checkout form, updating the
 * member profile and then the order. GetCallbackResult returns whatever CallBackValue holds
 * afterwards.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.Html;
using MisaZo.Entity;

namespace MisaZo.Web
{
    public partial class shoppingcart2 : System.Web.UI.Page, System.Web.UI.ICallbackEventHandler
    {
        protected string html = "</body></html>";
        private string CallBackValue = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, postbacks and callbacks included, before the startup
            // script is registered.
            Util.CheckMemberLogStatusAndRedirect();

            if (Page.IsPostBack == false)
            {
                this.Page.RegisterStartupScript("load", "<script language='javascript' defer>CallServer('confirm',null);</script>");
            }
        }

        /// <summary>
        /// 重写页面Render事件
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteShoppingCartFile2());
            base.Render(writer);
        }

        /// <summary>
        /// 异步调用结果返回值
        /// </summary>
        /// <returns>返回值</returns>
        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        /// <summary>
        /// 异步调用方法
        /// </summary>
        /// <param name="eventArgument">传递的参数</param>
        public void RaiseCallbackEvent(string eventArgument)
        {            
            string CallBackStr = Server.UrlDecode(eventArgument);
            string CallBackSplit = Server.UrlDecode(eventArgument);

            // More than two parts selects the checkout path, which reads 15 fields at indexes 0 to
            // 14. For example, "confirm" has one part and goes to the cart helper, while three to
            // fourteen parts throw on a missing index.
            if (CallBackSplit.Split('|').Length > 2)
            {
                #region 修改Member信息
                Member m = new Member();
                m.FullName = CallBackStr.Split('|')[0];
                m.Email = CallBackStr.Split('|')[1];
                m.Telephone = CallBackStr.Split('|')[2];
                m.Address = CallBackStr.Split('|')[3];
                m.ZipCode = CallBackStr.Split('|')[4];
                // The member id comes from the cookie, not the argument, so fields 0 to 4 update
                // the signed-in member.
                m.MemberId= MisaZoCookie.ReadMemberId();
                CallBackValue = Shop.EditMemberWhenShopping(m).ToString();
                
                #endregion

                #region 修改Order信息
                OrderInfo o = new OrderInfo();
                o.ConsigneeName = CallBackStr.Split('|')[5];
                o.Email = CallBackStr.Split('|')[6];
                o.Telephone =CallBackStr.Split('|')[7];
                o.Address = CallBackStr.Split('|')[8];
                o.ZipCode = CallBackStr.Split('|')[9];
                o.PayModeId = Util.ChangeStrToInt(CallBackStr.Split('|')[10]);
                o.ShipingModeId = Util.ChangeStrToInt(CallBackStr.Split('|')[11]);
                o.MemberRemarks = CallBackStr.Split('|')[12];
                o.TaiTou = CallBackStr.Split('|')[13];
                o.IsNeedBill = Util.ChangeStrToBool(CallBackStr.Split('|')[14]);
                o.PointsDonation = HtmlCart.GetPointsDonation();
                // The fee depends on the chosen shipping mode id and the cart's total weight,
                // which is passed for both weight arguments.
                o.DeliveryFee = HtmlCart.GetDeliveryFee(o.ShipingModeId, HtmlCart.GetTotalWeight(), HtmlCart.GetTotalWeight());
                o.GoodsFee = HtmlCart.GetTotalCost();
                o.OrderId = HtmlCart.GetOrderNo();
                // The total is the cart cost plus the delivery fee: e.g. 100 in goods and 10 for
                // delivery give 110.
                o.TotalCost= HtmlCart.GetTotalCost()+o.DeliveryFee;

                // This overwrites the member-update result, so the client receives only the order
                // update's result.
                CallBackValue =Shop.EditOrderWhenShopping(o).ToString();
                #endregion
                
            }else
            {
                CallBackValue = HtmlCart.CallBackValue(CallBackStr);
            }
        }

    }
}
