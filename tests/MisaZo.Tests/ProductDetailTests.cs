/*
 * Drives the product detail page and its comment, inquiry and wishlist requests over HTTP, then
 * checks the outcome in the page text and in the database through Db. Each test seeds its own
 * category and product with a fresh Db.U() suffix, so its rows can be told apart from other tests'
 * rows in the shared database. The comment and inquiry tests call SwitchesOpen first, so that the
 * config row has both switches set before any request is made. The class shares the "Storefront"
 * collection with StorefrontTests, so their tests do not run at the same time.
 */
using System;
using Xunit;

namespace MisaZo.Tests
{
    /// <summary>Product detail: detail page and click count, comments, inquiries, wishlist.</summary>
    [Collection("Storefront")]
    public class ProductDetailTests
    {
        /// <summary>
        /// Makes sure MisaZo_ConfigController has a row, inserting one only when the table is
        /// empty, and then sets CommentOpen and InquiryOpen to 1 on every row, whether the row is
        /// new or already there.
        /// </summary>
        static void SwitchesOpen()
        {
            if (Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_ConfigController")) == 0)
                Db.Insert("insert into MisaZo_ConfigController(CommentOpen,InquiryOpen,Languages) values(1,1,'')");
            Db.Scalar("update MisaZo_ConfigController set CommentOpen=1,InquiryOpen=1");
        }

        /// <summary>
        /// Percent-encodes the content twice, so one layer of encoding is still there after the
        /// query string is decoded; "a b", for example, travels as a%2520b. The e-mail's "@" is
        /// encoded only once.
        /// </summary>
        static string Comment(Browser b, int proId, string content)
        {
            return b.Get("AddProComment.aspx?ProId=" + proId + "&Title=t&Email=e%40x.com&Marks=5&Content=" + Uri.EscapeDataString(Uri.EscapeDataString(content)));
        }

        [Fact]
        public void Detail_ShowsProduct_AndCountsClicks()
        {
            string u = Db.U();
            // Db.Product stores the custom attribute 颜色:红 and ClickNum 0, which is why the
            // following checks look for 红 and the price formatted as 12.50.
            int id = Db.Product("P" + u, Db.Category("C" + u), 12.5m);
            var b = Site.Visitor();
            b.Get("ProDetail.aspx?proid=" + id);
            Assert.Contains("P" + u, b.Html);
            Assert.Contains("12.50", b.Html);
            Assert.Contains("红", b.Html);
            Assert.Contains("ProductView.aspx?ProId=" + id, b.Html);
            // The second view must bring ClickNum from 0 to exactly 2, so each view counts once.
            b.Get("ProDetail.aspx?proid=" + id);
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("select ClickNum from MisaZo_Product where AutoId=@p0", id)));
        }

        [Fact]
        public void Detail_RelatesOnlyProductsBoughtInTheSameOrders()
        {
            string u = Db.U();
            // Both products are in one category but are bought in separate orders, so neither is
            // related to the other.
            int cat = Db.Category("C" + u), alone = Db.Product("A" + u, cat, 1), other = Db.Product("B" + u, cat, 1);
            foreach (int pro in new[] { alone, other })
            {
                // Each order's OrderId joins the product id and the suffix to stay distinct, and
                // the returned AutoId links the detail row to that order.
                int order = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,Languages) values(@p0,'m',1,'')", "R" + pro + u);
                Db.Insert("insert into MisaZo_OrderDetails(OrderAutoId,ProId,ItemNum,Languages) values(@p0,@p1,1,'')", order, pro);
            }
            // No order holds both products, so the related block must render empty.
            Assert.Contains("<div class=\"relating\"></div>", Site.Visitor().Get("ProDetail.aspx?proid=" + alone));
        }

        [Fact]
        public void Comment_ByBuyer_IsSavedOnce_AndShownWhenApproved()
        {
            SwitchesOpen();
            string u = Db.U(), member = "m" + u;
            int id = Db.Product("P" + u, Db.Category("C" + u), 3);
            // The buyer is linked to the product through the order's MemberId and a detail row
            // with the product id; the comment request depends on this link.
            int order = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId) values(@p0,@p1)", "O" + u, member);
            Db.Insert("insert into MisaZo_OrderDetails(OrderAutoId,ProId,ItemNum) values(@p0,@p1,1)", order, id);
            // Db.Member sets the member cookie directly rather than logging in.
            var b = Db.Member(member);
            Assert.Equal("1", Comment(b, id, "很好用的商品" + u));
            // The test expects "-4" for a second comment from the same member on the same product.
            Assert.Equal("-4", Comment(b, id, "再评一次" + u));
            // Sets the stored comment as checked, replied and not shielded directly in the table,
            // which is the state in which the detail page is expected to show it.
            Db.Scalar("update MisaZo_ProComment set IsChecked=1,IsReplied=1,IsShielded=0,ReplyingContent='谢谢',ReplyingTime=now() where ProId=@p0", id);
            Assert.Contains("很好用的商品" + u, b.Get("ProDetail.aspx?proid=" + id));
            // A different product must not show the comment, so comments are listed per product.
            Assert.DoesNotContain("很好用的商品" + u, b.Get("ProDetail.aspx?proid=" + Db.Product("Q" + u, 0, 1)));
        }

        [Fact]
        public void Comment_IsRefused_WithoutLoginOrPurchase()
        {
            SwitchesOpen();
            string u = Db.U();
            int id = Db.Product("P" + u, Db.Category("C" + u), 3);
            // The test expects "0" for a visitor without the member cookie and "-5" for a member
            // who has no order for the product, and neither request may store a row.
            Assert.Equal("0", Comment(Site.Visitor(), id, "匿名的评论内容"));
            Assert.Equal("-5", Comment(Db.Member("m" + u), id, "没有买过的评论"));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_ProComment where ProId=@p0", id)));
        }

        [Fact]
        public void Inquiry_IsSaved_ForMemberAndAnonymous()
        {
            SwitchesOpen();
            string u = Db.U();
            int id = Db.Product("P" + u, Db.Category("C" + u), 3);
            // Logged=true with the member cookie must store the member id. Logged=false from a
            // visitor must store the fixed anonymous name that is checked below, in AutoId order.
            Assert.Equal("1", Db.Member("m" + u).Get("AddProInquiry.aspx?ProId=" + id + "&Title=q&Logged=true&Content=" + Uri.EscapeDataString("有货吗")));
            Assert.Equal("1", Site.Visitor().Get("AddProInquiry.aspx?ProId=" + id + "&Title=q&Logged=false&Content=when"));
            Assert.Equal("m" + u + ",匿名", Db.Scalar("select group_concat(MemberId order by AutoId) from MisaZo_ProInquiry where ProId=@p0", id));
            Assert.Equal("有货吗", Db.Scalar("select Content from MisaZo_ProInquiry where ProId=@p0 order by AutoId limit 1", id));
        }

        [Fact]
        public void Wishlist_TakesProduct_ForLoggedMemberOnly()
        {
            string u = Db.U();
            int id = Db.Product("P" + u, Db.Category("C" + u), 3);
            // The member's add must succeed. The visitor's request must get the login prompt and
            // add nothing, so exactly one row remains.
            Assert.Equal("收藏成功!", Db.Member("m" + u).Get("AddWishList.aspx?proid=" + id));
            Assert.Contains("请登陆", Site.Visitor().Get("AddWishList.aspx?proid=" + id));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_MemberCollection where ProId=@p0", id)));
        }

        [Fact]
        public void Wishlist_SameProductTwice_KeepsOneRow_AndSaysItIsSaved()
        {
            string u = Db.U();
            int id = Db.Product("P" + u, Db.Category("C" + u), 3);
            var b = Db.Member("m" + u);
            // The first add stores the row. The second add of the same product must be refused
            // with the "already saved" text, and the row count must stay at 1.
            b.Get("AddWishList.aspx?proid=" + id);
            Assert.Equal("对不起,该商品您已经收藏了!请选择其他商品!", b.Get("AddWishList.aspx?proid=" + id));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_MemberCollection where ProId=@p0", id)));
        }
    }
}
