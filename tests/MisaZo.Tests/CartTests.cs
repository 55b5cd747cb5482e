/*
 * Walks the cart and checkout pages as a shopper would and checks order rows, totals and balances
 * in the database. Cart and checkout steps go mostly through ASP.NET page callbacks via CallBack,
 * and the shipping form is read from the page with Browser.Inputs, edited and posted back. Each
 * browser has its own cart, so a test loads products before going to ShippingAddress.aspx, and the
 * expected sums follow from the Db.Product prices and the delivery mode rows inserted here.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Cart and checkout: the cart page's callbacks, the address/delivery/payment step, the order and its summary, paying from the balance.</summary>
    [Collection("Storefront")]
    public class CartTests
    {
        /// <summary>A page callback (ICallbackEventHandler), as the pages' CallServer makes it; returns GetCallbackResult.</summary>
        public static string CallBack(Browser b, string path, string arg)
        {
            // Posts the fields ASP.NET reads for a page callback, with __CALLBACKID=__Page and the
            // argument in __CALLBACKPARAM.
            string r = b.Post(path, F("__EVENTTARGET", "", "__EVENTARGUMENT", "", "__VIEWSTATE", "", "__CALLBACKID", "__Page", "__CALLBACKPARAM", arg));
            // Everything up to the first '|' is the reply's prefix; the rest, further '|'
            // included, is the GetCallbackResult text. With no '|' at all IndexOf gives -1, so the
            // whole reply comes back.
            return r.Substring(r.IndexOf('|') + 1);
        }

        /// <summary>A member row with a pay password and a balance, and a browser logged in as that member.</summary>
        public static Browser Member(string memberId, string payPassword, decimal balance)
        {
            // PayPassword is stored as the upper-case hex MD5 of the plain text, which the
            // balance-payment tests expect the site to match when the plain pay code is sent.
            Db.Insert("insert into MisaZo_Member(MemberId,Password,PayPassword,AccountBalance,TotalConsumingSum,RankId,PointNum,IsOpenSmsConfirmPay,AddingTime) values(@p0,'',UPPER(MD5(@p1)),@p2,0,0,0,0,now())", memberId, payPassword, balance);
            return Db.Member(memberId);
        }

        [Fact]
        public void Checkout_WritesTheOrderWithItsDetailsAndTotals_AndTheSummaryShowsIt()
        {
            string u = Db.U(), member = "m" + u;
            int cat = Db.Category("C" + u), a = Db.Product("A" + u, cat, 20), bPro = Db.Product("B" + u, cat, 15);
            // StartingWeight 5 with DefaultFee 10: the three 1 kg items stay within the first
            // weight, so the expected delivery fee is a flat 10.00.
            int delivery = Db.Insert("insert into MisaZo_DeliveryMode(DeliveryModeName,StartingWeight,PlusFeeWeight,DefaultFee,DefaultPlusFee,SortingValue,IsOpen,Languages,NoChargeConsumingNum) values(@p0,5,1,10,2,1,1,'',500)", "D" + u);
            int address = Db.Insert("insert into MisaZo_AddressList(MemberId,Consignee,Address,ZipCode,Tel,CellPhone,Fax,Email,Remarks,DeliveryAreaId) values(@p0,@p1,'北京路1号','100000','010-1','139','','z@x.com','',1)", member, "张" + u);
            var b = Member(member, "pay" + u, 0);

            b.Get("ShoppingCart.aspx?ProId=" + a);
            CallBack(b, "ShoppingCart.aspx?ProId=" + a, "load:null");
            Assert.Contains("B" + u, CallBack(b, "ShoppingCart.aspx?ProId=" + bPro, "load:null"));
            // Setting A to 3 gives 3 × 20.00 + 15.00 = 75.00, and cancelling B leaves 60.00.
            Assert.Contains("订单金额合计：75.00元", CallBack(b, "ShoppingCart.aspx", a + ":3"));
            string cart = CallBack(b, "ShoppingCart.aspx", "Cancel:" + bPro);
            Assert.DoesNotContain("B" + u, cart);
            Assert.Contains("订单金额合计：60.00元", cart);

            // Only the order form is cut out, from its action attribute to the next </form>, so no
            // other form's inputs are posted; the addresid fills txtName with the consignee.
            string page = b.Get("ShippingAddress.aspx?addresid=" + address);
            int start = page.IndexOf("action=\"ShippingAddress.aspx?action=order\"");
            var form = Browser.Inputs(page.Substring(start, page.IndexOf("</form>", start) - start));
            Assert.Equal("张" + u, form["txtName"]);
            form["rbDeliveryMode"] = delivery.ToString();
            form["rbPayMode"] = "0";
            form["txtRemarks"] = "r" + u;
            // The post ends on pay.aspx?orderId=<order number> showing 60.00 + 10.00 = 70.00, and
            // the order number is read from that query.
            b.Post("ShippingAddress.aspx?action=order", form);
            Assert.Contains("/pay.aspx?orderId=", b.Url.ToString());
            Assert.Contains("70.00", b.Html);

            string orderNo = b.Url.Query.Substring("?orderId=".Length);
            int order = Convert.ToInt32(Db.Scalar("select AutoId from MisaZo_OrderInfo where OrderId=@p0 and MemberId=@p1 and ConsigneeName=@p2 and MemberRemarks=@p3 and ShipingModeId=@p4", orderNo, member, "张" + u, "r" + u, delivery));
            Assert.Equal("60.00|10.00|70.00", Db.Scalar("select concat(GoodsFee,'|',DeliveryFee,'|',TotalCost) from MisaZo_OrderInfo where AutoId=@p0", order));
            // Expects one detail line for A with 3 items at 60.00; a leftover line for the
            // cancelled B would add a second group_concat entry.
            Assert.Equal(a + "|3|60.00", Db.Scalar("select group_concat(concat(ProId,'|',ItemNum,'|',FinalSum)) from MisaZo_OrderDetails where OrderAutoId=@p0", order));

            // OrderSummary.aspx takes the row's AutoId, not the order number.
            string summary = b.Get("OrderSummary.aspx?orderId=" + order);
            Assert.Contains(orderNo, summary);
            Assert.Contains("张" + u, summary);
            Assert.Contains("A" + u, summary);
            Assert.Contains("未付款", summary);
        }

        [Fact]
        public void Checkout_ChargesTheFirstWeightFee_PlusTheWeightAboveIt()
        {
            string u = Db.U(), member = "m" + u;
            int a = Db.Product("A" + u, Db.Category("C" + u), 20);
            // Same mode as above but with StartingWeight 1, so the two kilograms above the first
            // are charged.
            int delivery = Db.Insert("insert into MisaZo_DeliveryMode(DeliveryModeName,StartingWeight,PlusFeeWeight,DefaultFee,DefaultPlusFee,SortingValue,IsOpen,Languages,NoChargeConsumingNum) values(@p0,1,1,10,2,1,1,'',500)", "D" + u);
            int address = Db.Insert("insert into MisaZo_AddressList(MemberId,Consignee,Address,ZipCode,Tel,CellPhone,Fax,Email,Remarks,DeliveryAreaId) values(@p0,@p1,'北京路1号','100000','010-1','139','','z@x.com','',1)", member, "张" + u);
            var b = Member(member, "pay" + u, 0);
            b.Get("ShoppingCart.aspx?ProId=" + a);
            CallBack(b, "ShoppingCart.aspx?ProId=" + a, "load:null");
            CallBack(b, "ShoppingCart.aspx", a + ":3");
            string page = b.Get("ShippingAddress.aspx?addresid=" + address);
            int start = page.IndexOf("action=\"ShippingAddress.aspx?action=order\"");
            var form = Browser.Inputs(page.Substring(start, page.IndexOf("</form>", start) - start));
            form["rbDeliveryMode"] = delivery.ToString();
            form["rbPayMode"] = "0";
            b.Post("ShippingAddress.aspx?action=order", form);
            // three items of 1 kg: the first kilogram's 10.00, then 2.00 for each of the two above it
            Assert.Equal("60.00|14.00|74.00", Db.Scalar("select concat(GoodsFee,'|',DeliveryFee,'|',TotalCost) from MisaZo_OrderInfo where OrderId=@p0", b.Url.Query.Substring("?orderId=".Length)));
        }

        [Fact]
        public void Checkout_InSteps_SavesConsigneeThenModesThenDetails_AndEndsTheCart()
        {
            string u = Db.U(), member = "m" + u;
            int pro = Db.Product("P" + u, Db.Category("C" + u), 20);
            int delivery = Db.Insert("insert into MisaZo_DeliveryMode(DeliveryModeName,StartingWeight,PlusFeeWeight,DefaultFee,DefaultPlusFee,SortingValue,IsOpen,Languages,NoChargeConsumingNum) values(@p0,5,1,10,2,1,1,'',500)", "D" + u);
            var b = Member(member, "pay" + u, 0);
            b.Get("ShoppingCart.aspx?ProId=" + pro);
            CallBack(b, "ShoppingCart.aspx?ProId=" + pro, "load:null");

            // The stepwise path first saves the consignee as a '|'-separated record, then sends
            // the details through ShoppingCart2.aspx. That text is escaped because it holds '|'
            // and non-ASCII characters, and its trailing true is what the lookup below checks as
            // IsNeedBill=1.
            Assert.Equal("1", CallBack(b, "ShippingAddress.aspx", "王" + u + "|w@x.com|021|南京路3号|200000|138||"));
            Assert.Equal("1", CallBack(b, "ShoppingCart2.aspx", Uri.EscapeDataString("会员|m@x.com|1|地址|1|王" + u + "|w@x.com|021|南京路3号|200000|0|" + delivery + "|备注|抬头|true")));
            // The confirm page shows 20.00 + 10.00 = 30.00, its callback writes the order, and
            // FlowDone's "done" callback ends the cart, so ACartTips reports it empty.
            Assert.Contains("30.00", b.Get("ShoppingCartConfirm.aspx"));
            Assert.Equal("1", CallBack(b, "ShoppingCartConfirm.aspx", ""));
            Assert.Contains("订单已提交", b.Get("FlowDone.aspx"));
            Assert.Equal("1", CallBack(b, "FlowDone.aspx", "done"));

            // TotalCost=30 and IsNeedBill=1 in the lookup check the total and the trailing true
            // together.
            int order = Convert.ToInt32(Db.Scalar("select AutoId from MisaZo_OrderInfo where MemberId=@p0 and ConsigneeName=@p1 and ShipingModeId=@p2 and TotalCost=30 and IsNeedBill=1", member, "王" + u, delivery));
            Assert.Equal(pro + "|1|20.00", Db.Scalar("select group_concat(concat(ProId,'|',ItemNum,'|',FinalSum)) from MisaZo_OrderDetails where OrderAutoId=@p0", order));
            Assert.Contains("购物车为空", b.Get("ACartTips.aspx"));
        }

        [Fact]
        public void BalancePayment_RefusesAWrongPayPassword_AndTakesTheOrderTotalOffTheBalance()
        {
            string u = Db.U(), member = "m" + u;
            var b = Member(member, "pay" + u, 100);
            b.Cookies.Add(new Cookie("CheckCode", "abcd", "/", new Uri(Browser.Root).Host));
            int order = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,ReceiveSum,PaidFlag,IsCanceled) values(@p0,@p1,70,0,0,0)", "O" + u, member);
            string pay = "AOrderSummary.aspx?operationType=1&orderAutoId=" + order + "&checkCode=abcd&payCode=";
            Assert.Equal("-3", b.Get(pay + "pay" + u)); // a code of the client's own
            Assert.Equal("-1", b.Get("ASubmitOrder.aspx?verifyCode=abcd&payCode=pay" + u + "&needSMS=false&smsContent="));
            // With a real captcha a wrong pay password answers "-4" and leaves the balance at 100;
            // the right one answers "0", takes 70 off to leave 30 and marks the order paid with
            // ReceiveSum 70.00.
            pay = pay.Replace("abcd", MemberSite.Captcha(b));

            Assert.Equal("-4", b.Get(pay + "wrong"));
            Assert.Equal(100m, Convert.ToDecimal(Db.Scalar("select AccountBalance from MisaZo_Member where MemberId=@p0", member)));
            Assert.Equal("0", b.Get(pay + "pay" + u));
            Assert.Equal(30m, Convert.ToDecimal(Db.Scalar("select AccountBalance from MisaZo_Member where MemberId=@p0", member)));
            Assert.Equal("1|70.00", Db.Scalar("select concat(PaidFlag,'|',ReceiveSum) from MisaZo_OrderInfo where AutoId=@p0", order));
            // Paying the same order again answers "-2", and the balance stays at 30.
            Assert.Equal("-2", b.Get(pay + "pay" + u));
            Assert.Equal(30m, Convert.ToDecimal(Db.Scalar("select AccountBalance from MisaZo_Member where MemberId=@p0", member)));
        }

        [Fact]
        public void BalancePayment_IsRefusedWhenTheBalanceIsShort_OrTheOrderIsAnotherMembers()
        {
            string u = Db.U(), member = "m" + u;
            var b = Member(member, "pay" + u, 10);
            string code = MemberSite.Captcha(b);
            int own = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,ReceiveSum,PaidFlag,IsCanceled) values(@p0,@p1,70,0,0,0)", "O" + u, member);
            int other = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,ReceiveSum,PaidFlag,IsCanceled) values(@p0,'someone',5,0,0,0)", "X" + u);
            // A balance of 10 is short of the 70 owed, giving "-1" after Trim; the other member's
            // order of 5 fits the balance but gets "-2", and neither order is paid.
            Assert.Equal("-1", b.Get("AOrderSummary.aspx?operationType=1&orderAutoId=" + own + "&checkCode=" + code + "&payCode=pay" + u).Trim());
            Assert.Equal("-2", b.Get("AOrderSummary.aspx?operationType=1&orderAutoId=" + other + "&checkCode=" + code + "&payCode=pay" + u));
            Assert.Equal(10m, Convert.ToDecimal(Db.Scalar("select AccountBalance from MisaZo_Member where MemberId=@p0", member)));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_OrderInfo where AutoId in (@p0,@p1) and PaidFlag=1", own, other)));
        }

        [Fact]
        public void Coupon_PaysPartOfTheOrderOnThePayPage_AndTheCouponLogShowsIt()
        {
            string u = Db.U(), member = "m" + u;
            var b = Member(member, "pay" + u, 0);
            // The member holds a coupon with a face value and balance of 30; the order owes 70 and
            // has no related coupons yet.
            Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,ReceiveSum,PaidFlag,IsCanceled,RelatingCoupons) values(@p0,@p1,70,0,0,0,'')", "O" + u, member);
            Db.Insert("insert into MisaZo_Coupon(SerialNum,IsUsed,EndTime,FaceValue,Balance,UserId,Languages) values(@p0,0,'2030-01-01',30,30,@p1,'')", "C" + u, member);
            // The argument is coupon:<serial>!0?<order number>, and the reply is a message, then
            // '?', then the amount still due. An unknown serial and another member's order are
            // both refused with 70.00 still due.
            Assert.Equal("当前优惠券不属于您,不可转让?70.00", CallBack(b, "Pay.aspx?orderId=O" + u, "coupon:X" + u + "!0?O" + u));
            Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,ReceiveSum,PaidFlag,IsCanceled,RelatingCoupons) values(@p0,'someone',70,0,0,0,'')", "X" + u);
            Assert.Equal("未能找到该订单?70.00", CallBack(b, "Pay.aspx?orderId=X" + u, "coupon:C" + u + "!0?X" + u));
            // The member's own coupon brings 70.00 down to 40.00, stored as TotalCost 40.00 with
            // CouponSum 30.00, and the admin coupon log lists the order.
            Assert.Equal("使用优惠券抵去30.00；余额:0?40.00", CallBack(b, "Pay.aspx?orderId=O" + u, "coupon:C" + u + "!0?O" + u));
            Assert.Equal("40.00|30.00", Db.Scalar("select concat(TotalCost,'|',CouponSum) from MisaZo_OrderInfo where OrderId=@p0", "O" + u));
            Assert.Contains("O" + u, Site.Admin().Get("Admin/MisaZo_CouponLog.aspx"));
        }

        [Fact]
        public void Cart_RefusesMoreThanTheStock()
        {
            string u = Db.U();
            int pro = Db.Product("P" + u, Db.Category("C" + u), 9);
            var b = Site.Visitor();
            // The last field is the quantity: 6 is refused, 4 is accepted with answer "4", and 2
            // more (6 in all) are refused, so the summary stays at 4 items.
            Assert.Equal("对不起，该商品库存不足！", b.Get("AddToCart.aspx?ShoppingCart=load:" + pro + ":0:1::6"));
            Assert.Equal("4", b.Get("AddToCart.aspx?ShoppingCart=load:" + pro + ":0:1::4"));
            Assert.Equal("对不起，该商品库存不足！", b.Get("AddToCart.aspx?ShoppingCart=load:" + pro + ":0:1::2"));
            Assert.Contains("有 4 件商品", b.Get("AddToCart.aspx?ShoppingCart=misazocartsummary:0:0:0"));
        }

        [Fact]
        public void Checkout_NeedsAMember_AndACart()
        {
            string u = Db.U();
            var visitor = Site.Visitor();
            // A visitor is sent to UserLogin.aspx and a member with an empty cart back to
            // ShoppingCart.aspx, and neither writes an order.
            visitor.Get("ShippingAddress.aspx");
            Assert.EndsWith("/UserLogin.aspx", visitor.Url.AbsolutePath);
            var b = Member("m" + u, "pay" + u, 0);
            b.Get("ShippingAddress.aspx");
            Assert.EndsWith("/ShoppingCart.aspx", b.Url.AbsolutePath);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_OrderInfo where MemberId=@p0", "m" + u)));
        }

        /// <summary>Puts one product in the member's cart and posts ShippingAddress.aspx's order form with the pay mode (null: none chosen); returns the answer.</summary>
        public static string Buy(Browser b, int pro, string payMode)
        {
            CallBack(b, "ShoppingCart.aspx?ProId=" + pro, "load:null");
            string page = b.Get("ShippingAddress.aspx");
            // Without an addresid the form carries only what the page fills in by itself; delivery
            // mode 0 is posted, and a null payMode leaves rbPayMode as Browser.Inputs read it.
            int start = page.IndexOf("action=\"ShippingAddress.aspx?action=order\"");
            var form = Browser.Inputs(page.Substring(start, page.IndexOf("</form>", start) - start));
            form["rbDeliveryMode"] = "0";
            if (payMode != null) form["rbPayMode"] = payMode;
            return b.Post("ShippingAddress.aspx?action=order", form);
        }

        [Fact]
        public void Cart_CapsAQuantityAboveTheStock_AndANewVisitCanClearThenAdd()
        {
            string u = Db.U();
            int cat = Db.Category("C" + u), a = Db.Product("A" + u, cat, 20), bPro = Db.Product("B" + u, cat, 15);
            var v = Site.Visitor();
            // The clear: callback empties this browser's cart before the products are loaded.
            CallBack(v, "ShoppingCart.aspx", "clear:");
            CallBack(v, "ShoppingCart.aspx?ProId=" + a, "load:null");
            Assert.Contains("B" + u, CallBack(v, "ShoppingCart.aspx?ProId=" + bPro, "load:null"));
            // Asking for 99 of A is capped: 115.00 is 5 × 20.00 for A plus 15.00 for B.
            Assert.Contains("订单金额合计：115.00元", CallBack(v, "ShoppingCart.aspx", a + ":99"));
        }

        [Fact]
        public void Checkout_WithoutAPayMode_FailsAlone_AndTheSiteStillAnswers()
        {
            string u = Db.U();
            int pro = Db.Product("P" + u, Db.Category("C" + u), 20);
            var b = Member("m" + u, "pay" + u, 0);
            // With no pay mode the post fails with 500 and writes no order, while a new visitor's
            // cart callback still answers.
            Buy(b, pro, null);
            Assert.Equal(HttpStatusCode.InternalServerError, b.Status);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_OrderInfo where MemberId=@p0", "m" + u)));
            Assert.Contains("P" + u, CallBack(Site.Visitor(), "ShoppingCart.aspx?ProId=" + pro, "load:null"));
        }
    }
}
