/*
 * Tests the admin order pages and what the member then sees. Order makes sure at least two order
 * statuses exist, then seeds a member, a product, an order with 5 gift points and one detail row.
 * Details builds the admin detail URL from the AutoId and the member id. The tests read the status
 * checkboxes from that page and post them back, then check the stored order fields and the
 * member's own lists.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Admin orders: order list and search, order details and handling, order statuses.</summary>
    public class OrdersTests
    {
        /// <summary>A member with one order of one product; returns the order's AutoId.</summary>
        static int Order(string u)
        {
            // The loop adds statuses until two exist, with sort value count plus one. With none at
            // the start it adds sort values 1 and 2.
            while (Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_OrderStatus")) < 2)
                Db.Insert("insert into MisaZo_OrderStatus(StatusName,SortingValue,Languages) values(@p0,@p1,'')", "S" + Db.U(), Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_OrderStatus")) + 1);
            Db.Insert("insert into MisaZo_Member(MemberId,FullName,Password,Email,AddingTime,RankId,PointNum,AccountBalance,IsBanned,Languages) values(@p0,@p0,'x',@p1,now(),0,0,0,0,'')", "m" + u, "m" + u + "@example.com");
            int pro = Db.Product("P" + u, Db.Category("C" + u), 20);
            // The order starts with status 0, unpaid, not cancelled, with PointsDonation 5 and a
            // delivery date that the date search uses.
            int id = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,OrderStatusId,IsCanceled,DeliveryTime,ConsigneeName,Address,Email,AddingTime,PaidFlag,Languages,IsPayByCard,PointsDonation,DeliveryFee,GoodsFee,IsNeedBill,IsDeliveried,PayModeId,ShipingModeId) " +
                "values(@p0,@p1,50,0,0,'2030-01-02','收货人','地址','',now(),0,'',0,5,10,40,0,0,0,0)", "O" + u, "m" + u);
            Db.Insert("insert into MisaZo_OrderDetails(OrderAutoId,ProId,ItemNum,FinalSum,UnitPrice,Languages) values(@p0,@p1,2,40,20,'')", id, pro);
            return id;
        }

        static string Details(int id, string u)
        {
            // The member id goes into memid as Base64 text. '+' is sent as %2B, because a bare '+'
            // in a query string is read as a space.
            return "Admin/OrderDetails.aspx?AutoId=" + id + "&memid=" + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("m" + u)).Replace("+", "%2B");
        }

        [Fact]
        public void Operator_FindsAnOrder_HandlesIt_AndTheMemberSeesTheStatus()
        {
            string u = Db.U(); int id = Order(u);
            var b = Site.Admin();
            b.PostBack("Admin/OrderInfo.aspx", F("txtAutoId", "m" + u, "Button1", "查询"));
            Assert.Contains("O" + u, b.Html);
            b.PostBack("Admin/OrderInfo.aspx", F("txtAutoId", "", "txtStartTime", "2030-01-02", "Button1", "查询"));
            Assert.Contains("O" + u, b.Html);

            b.Get(Details(id, u));
            Assert.Contains("P" + u, b.Html);
            // Each status checkbox's name and value are captured, with its label when there is
            // one.
            var boxes = Regex.Matches(b.Html, "name=\"(cblStatus\\$\\d+)\" value=\"(\\d*)\" />(?:<label[^>]*>([^<]*)</label>)?");
            var f = F("txtExpressId", "E" + u, "rblIsPaided", "true", "txtReceiveSum", "50", "btnSubmit", "保存");
            // Every status box is ticked, so the save moves the order forward with no status
            // skipped.
            foreach (Match m in boxes) f[m.Groups[1].Value] = m.Groups[2].Value;
            // The first delivery-man option is chosen. Its value must be stored as DeliveryManId.
            f["ddlMemberList"] = Regex.Match(b.Html, "id=\"ddlMemberList\">\\s*<option value=\"(\\d+)\"").Groups[1].Value;
            b.PostBack(Details(id, u), f);
            Assert.Equal("修改成功！", Alert(b));
            // The express code, the paid flag and the delivery man are joined with '|' so that one
            // query checks all three.
            Assert.Equal("E" + u + "|1|" + f["ddlMemberList"], Db.Scalar("select concat(ExpressBillCode,'|',PaidFlag,'|',DeliveryManId) from MisaZo_OrderInfo where AutoId=@p0", id));
            string status = (string)Db.Scalar("select StatusName from MisaZo_OrderStatus s join MisaZo_OrderInfo o on o.OrderStatusId=s.AutoId where o.AutoId=@p0", id);

            var member = Db.Member("m" + u);
            member.Get("Center/UserOrderList.aspx");
            Assert.Matches("O" + u + "[\\s\\S]*?" + Regex.Escape(status), member.Html);
        }

        [Fact]
        public void Operator_GrantsTheOrdersPoints_AndTheMemberSeesThemInThePointLog()
        {
            string u = Db.U(); int id = Order(u);
            var b = Site.Admin();
            b.Get(Details(id, u));
            b.PostBack(Details(id, u), F("btnPointsDonation", "赠送积分"));
            // The member starts at 0 points and the order grants 5. After the gift, points read 5
            // and PointHandled reads 1.
            Assert.Equal("5|1", Db.Scalar("select concat(m.PointNum,'|',o.PointHandled) from MisaZo_Member m join MisaZo_OrderInfo o on o.MemberId=m.MemberId where o.AutoId=@p0", id));
            Assert.Contains("订单 O" + u + " 赠送积分 5", Db.Member("m" + u).Get("Center/UserPointLog.aspx"));
        }

        [Fact]
        public void Operator_CancelsAnOrder()
        {
            string u = Db.U(); int id = Order(u);
            var b = Site.Admin();
            b.Get(Details(id, u));
            var first = Regex.Match(b.Html, "name=\"(cblStatus\\$0)\" value=\"(\\d*)\"");
            // Only the first status box is ticked, together with the cancel flag.
            b.PostBack(Details(id, u), F(first.Groups[1].Value, first.Groups[2].Value, "cbxIsCanceled", "on", "btnSubmit", "保存"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select IsCanceled from MisaZo_OrderInfo where AutoId=@p0", id)));
            b.PostBack("Admin/OrderInfo.aspx", F("txtAutoId", "m" + u, "DDlIsCanceied", "true", "Button1", "查询"));
            Assert.Contains("O" + u, b.Html);
        }

        [Fact]
        public void AStatus_CannotBeSkipped()
        {
            string u = Db.U(); int id = Order(u);
            var b = Site.Admin();
            b.Get(Details(id, u));
            // Only the second status box is posted, so the first status is skipped. The page must
            // refuse, and the OrderStatusId must stay 0.
            var second = Regex.Matches(b.Html, "name=\"(cblStatus\\$\\d+)\" value=\"(\\d*)\"")[1];
            b.PostBack(Details(id, u), F(second.Groups[1].Value, second.Groups[2].Value, "btnSubmit", "保存"));
            Assert.Contains("状态还没有处理", Alert(b));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select OrderStatusId from MisaZo_OrderInfo where AutoId=@p0", id)));
        }

        [Fact]
        public void Operator_AddsThreeOrderStatusesWithThePrefilledSortValues_AndEditsOne()
        {
            string u = Db.U();
            var b = Site.Admin();
            foreach (string n in new[] { "Q", "R", "S" })
            {
                b.PostBack("Admin/OrderStatus_Add.aspx", F("txtStatusName", n + u, "btnAdd", "添加"));
                Assert.Equal("添加成功！", Alert(b));
            }
            b.Get("Admin/Manage.aspx");
            // The edit link is the first one that follows the status name S plus the suffix on
            // Manage.aspx.
            string id = Regex.Match(b.Html, "S" + u + "[\\s\\S]*?_OrderStatus_Edit.aspx\\?autoid=(\\d+)").Groups[1].Value;
            b.PostBack("Admin/_OrderStatus_Edit.aspx?autoid=" + id, F("txtStatusName", "T" + u, "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            b.Get("Admin/Manage.aspx");
            Assert.Contains("T" + u, b.Html);
        }

        [Fact]
        public void Operator_WithoutTheRight_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            b.PostBack("Admin/Operator_Add.aspx", F("txtAccountId", "o" + u, "txtPassword", "pw" + u, "TextBox1", "pw" + u, "btnAdd", "添加"));
            var o = Site.Visitor();
            Site.LogIn(o, "o" + u, "pw" + u);
            foreach (var page in new[] { "Admin/OrderInfo.aspx", "Admin/Manage.aspx" })
            {
                o.Get(page);
                Assert.Equal("对不起您没有权限访问该模块!", Alert(o));
                // The page refuses the operator and also shows no bulk-delete link.
                Assert.DoesNotContain("lbDelAll", o.Html);
            }
        }

        [Fact]
        public void Member_SeesTheCartOrderInBothOrderLists_WithItsStatus_UntilItIsCancelled()
        {
            string u = Db.U();
            // This call makes sure at least two statuses exist before the member's order is
            // placed.
            Order(Db.U()); // order statuses
            var b = CartTests.Member("m" + u, "pay" + u, 0);
            CartTests.Buy(b, Db.Product("P" + u, Db.Category("C" + u), 20), "0");
            string orderNo = b.Url.Query.Substring("?orderId=".Length);
            // AutoId and TotalCost are read together and split on '|'.
            string[] order = ((string)Db.Scalar("select concat(AutoId,'|',TotalCost) from MisaZo_OrderInfo where OrderId=@p0 and MemberId=@p1", orderNo, "m" + u)).Split('|');
            int id = int.Parse(order[0]);
            foreach (var list in new[] { "Center/UserOrderList.aspx", "UserOrderList.aspx" })
                Assert.Matches(orderNo + "</a></li>\\s*<li class=\"col2\">银行卡支付</li>\\s*<li class=\"col3\">" + order[1] + "</li>", b.Get(list));

            var admin = Site.Admin();
            var f = F("btnSubmit", "保存");
            // Every status box is ticked, and the member's list must then show the name of the
            // stored status.
            foreach (Match m in Regex.Matches(admin.Get(Details(id, u)), "name=\"(cblStatus\\$\\d+)\" value=\"(\\d*)\"")) f[m.Groups[1].Value] = m.Groups[2].Value;
            admin.PostBack(Details(id, u), f);
            string status = (string)Db.Scalar("select StatusName from MisaZo_OrderStatus s join MisaZo_OrderInfo o on o.OrderStatusId=s.AutoId where o.AutoId=@p0", id);
            Assert.Matches(orderNo + "[\\s\\S]*?<li class=\"col4\">" + Regex.Escape(status) + "</li>", b.Get("UserOrderList.aspx"));
            Assert.StartsWith("1", b.Get("Center/UpdateOrderStaus.aspx?AutoId=" + id)); // the list's 取消
            // After the cancel, the list counts zero orders for this member.
            Assert.Contains("共 0 条", b.Get("UserOrderList.aspx"));
        }
    }
}
