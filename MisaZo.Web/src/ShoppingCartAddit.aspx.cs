/*
 * Checkout page driven by ASP.NET client callbacks. The first load registers a startup script that
 * calls CallServer with 'confirm'. RaiseCallbackEvent then handles each callback argument and
 * stores its answer in CallBackValue, which GetCallbackResult returns. A pipe-separated argument
 * with more than two fields is treated as the checkout form: it updates the member's details, then
 * the order built from the cart. Any other argument goes to HtmlCart.CallBackValue.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Caching;
using MisaZo.Web.Html;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;
using System.Web.Script.Serialization;

namespace MisaZo.Web
{
    public class ShoppingCartAddit : System.Web.UI.Page, System.Web.UI.ICallbackEventHandler
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected string html = "</body></html>";
        private string CallBackValue = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // This check runs on every request, including postbacks and callbacks.
            Util.CheckMemberLogStatusAndRedirect();
            if (!IsPostBack)
            {
                Page.RegisterStartupScript("load", "<script language='javascript'>CallServer('confirm',null);</script>");
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteShoppingCartFile2());
            base.Render(writer);
        }

        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            // The argument is URL-decoded once. Fields 0 to 4 carry the member's name, email,
            // telephone, address and zip code. Fields 5 to 14 carry the consignee, contact
            // details, pay mode, shipping mode, remarks, TaiTou and bill flag.
            string args = Server.UrlDecode(eventArgument);
            string Cargos = Server.UrlDecode(eventArgument);
            if (Cargos.Split('|').Length > 2)
            {
                Member member = new Member();//用户数据
                member.FullName = args.Split('|')[0];
                member.Email = args.Split('|')[1];
                member.Telephone = args.Split('|')[2];
                member.Address = args.Split('|')[3];
                member.ZipCode = args.Split('|')[4];
                member.MemberId = MisaZoCookie.ReadMemberId();
                // The order update below overwrites this value, so the callback returns only the
                // EditOrderWhenShopping result.
                CallBackValue = Shop.EditMemberWhenShopping(member).ToString();

                OrderInfo order = new OrderInfo();

                order.ConsigneeName = args.Split('|')[5];
                order.Email = args.Split('|')[6];
                order.Telephone = args.Split('|')[7];
                order.Address = args.Split('|')[8];
                order.ZipCode = args.Split('|')[9];
                order.PayModeId = Util.ChangeStrToInt(args.Split('|')[10]);
                order.ShipingModeId = Util.ChangeStrToInt(args.Split('|')[11]);
                order.MemberRemarks = args.Split('|')[12];
                order.TaiTou = args.Split('|')[13];
                order.IsNeedBill = Util.ChangeStrToBool(args.Split('|')[14]);
                order.PointsDonation = HtmlCart.GetPointsDonation();
                order.DeliveryFee = HtmlCart.GetDeliveryFee(order.ShipingModeId, HtmlCart.GetTotalWeight(), HtmlCart.GetTotalWeight());
                order.GoodsFee = HtmlCart.GetTotalCost();
                order.OrderId = HtmlCart.GetOrderNo();
                // Total cost is the cart's goods cost plus the delivery fee: goods of 120 with a
                // fee of 10 give 130.
                order.TotalCost = HtmlCart.GetTotalCost() + order.DeliveryFee;
                
                CallBackValue = Shop.EditOrderWhenShopping(order).ToString();
            }
            else
            {
                CallBackValue = HtmlCart.CallBackValue(args);
            }
        }
    }
}
