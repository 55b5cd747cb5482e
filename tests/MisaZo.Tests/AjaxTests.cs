/*
 * Drives the storefront's .ashx handlers over HTTP and checks each short answer code together with
 * the rows it should or should not leave in the database. Every test creates its own rows under
 * names built from one Db.U() value and finds them again by those names. Browsers come from
 * Site.Visitor, Site.Admin or Db.Member and keep cookies between requests, so a test's call order
 * matters: login before member calls, cart contents before an order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>MisaZo.Ajax and the .ashx handlers: member, address, cart, order, comment and upload handlers.</summary>
    [Collection("Storefront")]
    public class AjaxTests
    {
        /// <summary>
        /// Whole refusal text a member-only handler returns to a browser without a member login.
        /// </summary>
        const string NoLogin = "对不起,请登陆后继续本操作!";

        /// <summary>
        /// Adds an address for the browser's member, expecting answer "1", and reads its AutoId
        /// back by consignee, so each caller must pass a consignee that no other row has.
        /// </summary>
        static int AddAddress(Browser b, string consignee)
        {
            Assert.Equal("1", b.Post("Handler/UserCenter/AddUserAddress.ashx", F("txtConsignee", consignee, "txtAddress", "路1号", "txtTel", "123", "txtAddressList", "1")));
            return Convert.ToInt32(Db.Scalar("select AutoId from MisaZo_AddressList where Consignee=@p0", consignee));
        }

        /// <summary>
        /// Posts the bytes of the base64 literal as the multipart field file, named a.gif, and
        /// returns the raw reply. The HttpClient shares b.Cookies, so the browser's login or admin
        /// session goes with the upload; the .Result calls block until the reply is read.
        /// </summary>
        internal static string Upload(Browser b, string path)
        {
            var gif = Convert.FromBase64String("R0lGODlhAgACAIAAAP8AAP///ywAAAAAAgACAAACAoRRADs=");
            using (var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies }) { BaseAddress = new Uri(Browser.Root) })
            {
                var form = new MultipartFormDataContent();
                form.Add(new ByteArrayContent(gif), "file", "a.gif");
                return http.PostAsync(path, form).Result.Content.ReadAsStringAsync().Result;
            }
        }

        [Fact]
        public void Register_TakesTheId_AndLoginWritesTheMemberCookie()
        {
            string id = "m" + Db.U();
            var b = Site.Visitor();
            // CheckMember answers "ok" while the id is free and "no" once it is registered, and a
            // second registration under the same id answers "-1".
            Assert.Equal("ok", b.Get("Handler/UserCenter/CheckMember.ashx?MemberId=" + id));
            Assert.Equal("1", b.Post("Handler/Member/Add.ashx", F("txtUserName", id, "txtPassword", "pw1", "txtEmail", id + "@x.com")));
            Assert.Equal("no", b.Get("Handler/UserCenter/CheckMember.ashx?MemberId=" + id));
            Assert.Equal("-1", b.Post("Handler/Member/Add.ashx", F("txtUserName", id, "txtPassword", "pw2", "txtEmail", "")));

            // A fresh browser checks the login cookie on its own: CheckMemberIsLogin answers "0"
            // before the login and the member id after Login.ashx answered "0".
            var login = Site.Visitor();
            Assert.Equal("0", login.Get("Handler/Member/CheckMemberIsLogin.ashx"));
            Assert.Equal("0", login.Post("Handler/Member/Login.ashx", F("MemberId", id, "Password", "pw1", "CheckCode", MemberSite.Captcha(login))));
            Assert.Equal(id, login.Get("Handler/Member/CheckMemberIsLogin.ashx"));
        }

        [Fact]
        public void Address_IsAddedEditedAndDeleted()
        {
            string u = Db.U();
            var b = Db.Member("m" + u);
            int id = AddAddress(b, "张" + u);
            Assert.Contains("张" + u, b.Get("Handler/Shopping/GetShippingAddress.ashx"));
            Assert.Equal("1", b.Post("Handler/UserCenter/EditUserAddress.ashx", F("txtAutoId", id.ToString(), "txtConsignee", "李" + u, "txtAddress", "路2号", "txtAddressList", "1")));
            Assert.Equal("李" + u, Db.Scalar("select Consignee from MisaZo_AddressList where AutoId=@p0", id));
            // Another member ("o" prefix) gets "0" for both the edit and the delete of this
            // address; only the owner's delete answers "1" and removes the row.
            Assert.Equal("0", Db.Member("o" + u).Post("Handler/UserCenter/EditUserAddress.ashx", F("txtAutoId", id.ToString(), "txtConsignee", "赵" + u, "txtAddress", "路3号", "txtAddressList", "1")));
            Assert.Equal("0", Db.Member("o" + u).Post("Handler/UserCenter/DelUserAddress.ashx", F("AutoId", id.ToString())));
            Assert.Equal("1", b.Post("Handler/UserCenter/DelUserAddress.ashx", F("AutoId", id.ToString())));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_AddressList where AutoId=@p0", id)));
        }

        [Fact]
        public void Cart_AddListChangeAndClear()
        {
            string u = Db.U();
            int pro = Db.Product("P" + u, Db.Category("C" + u), 20);
            var b = Site.Visitor();
            Assert.Equal("0", b.Get("Handler/Shopping/CartIsHaveProduct.ashx"));
            // The expected totals treat the 20 given to Db.Product as the unit price: two adds
            // list 40.00, and ProNum=3 gives 60.00.
            Assert.Contains("\"Success\":true", b.Get("Handler/Shopping/AddToCart.ashx?ProId=" + pro));
            b.Get("Handler/Shopping/AddToCart.ashx?ProId=" + pro);
            Assert.Contains("P" + u, b.Get("Handler/Shopping/GetCartList.ashx"));
            Assert.Contains("40.00元", b.Html);
            Assert.Contains("60.00元", b.Get("Handler/Shopping/ChangeCartInfo.ashx?ProId=" + pro + "&ProNum=3"));
            Assert.Equal("1", b.Get("Handler/Shopping/CartIsHaveProduct.ashx"));
            b.Get("Handler/Shopping/ClearCartAction.ashx");
            Assert.Equal("0", b.Get("Handler/Shopping/CartIsHaveProduct.ashx"));
        }

        [Fact]
        public void Order_IsCreatedFromTheCart_AndCancelledByItsMemberOnly()
        {
            string u = Db.U(), member = "m" + u;
            int pro = Db.Product("P" + u, Db.Category("C" + u), 15);
            var b = Db.Member(member);
            int address = AddAddress(b, "收" + u);
            // With the cart empty CreateOrder answers "-1"; after one add it answers the new order
            // number, and creating the order empties the cart.
            Assert.Equal("-1", b.Post("Handler/Shopping/CreateOrder.ashx", F("AddressId", address.ToString())));
            b.Get("Handler/Shopping/AddToCart.ashx?ProId=" + pro);
            string orderNo = b.Post("Handler/Shopping/CreateOrder.ashx", F("AddressId", address.ToString(), "PayModeId", "0", "ShipingModeId", "0", "MemberRemarks", "r" + u));
            int order = Convert.ToInt32(Db.Scalar("select AutoId from MisaZo_OrderInfo where OrderId=@p0 and MemberId=@p1 and ConsigneeName=@p2", orderNo, member, "收" + u));
            Assert.Equal(pro, Convert.ToInt32(Db.Scalar("select ProId from MisaZo_OrderDetails where OrderAutoId=@p0", order)));
            Assert.Equal("0", b.Get("Handler/Shopping/CartIsHaveProduct.ashx"));

            // Another member's cancel answers "0" and IsCanceled stays false; the owner's cancel
            // answers "1" and only flags the row, which stays in the table.
            Assert.Equal("0", Db.Member("o" + u).Post("Handler/Shopping/DeleteOrder.ashx", F("AutoId", order.ToString())));
            Assert.False(Convert.ToBoolean(Db.Scalar("select IsCanceled from MisaZo_OrderInfo where AutoId=@p0", order)));
            Assert.Equal("1", b.Post("Handler/Shopping/DeleteOrder.ashx", F("AutoId", order.ToString())));
            Assert.True(Convert.ToBoolean(Db.Scalar("select IsCanceled from MisaZo_OrderInfo where AutoId=@p0", order)));
        }

        [Fact]
        public void Comment_ByBuyer_IsPosted_AndReadWhenApproved()
        {
            // The test needs CommentOpen=1 in the config table, so a config row is inserted if the
            // table is empty and the flag is then forced on; Db.Scalar here just runs the update.
            if (Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_ConfigController")) == 0)
                Db.Insert("insert into MisaZo_ConfigController(CommentOpen,InquiryOpen,Languages) values(1,1,'')");
            Db.Scalar("update MisaZo_ConfigController set CommentOpen=1");
            string u = Db.U(), member = "m" + u;
            int pro = Db.Product("P" + u, Db.Category("C" + u), 3);
            // An order with a detail line for the product makes this member its buyer before the
            // comment is posted.
            int order = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId) values(@p0,@p1)", "O" + u, member);
            Db.Insert("insert into MisaZo_OrderDetails(OrderAutoId,ProId,ItemNum) values(@p0,@p1,1)", order, pro);
            var b = Db.Member(member);
            var comment = F("ProId", pro.ToString(), "Title", "t", "Content", "好商品" + u, "Email", "e@x.com", "Marks", "5");
            Assert.Equal("1", b.Post("Handler/Product/AddProComment.ashx", comment));
            // A second post of the same comment answers "-4", and the unchecked comment is not
            // listed.
            Assert.Equal("-4", b.Post("Handler/Product/AddProComment.ashx", comment));
            Assert.DoesNotContain("好商品" + u, b.Get("Handler/Product/GetProComment.ashx?ProId=" + pro));
            // Once checked, replied and not shielded, the comment is listed even to a visitor on
            // page 1.
            Db.Scalar("update MisaZo_ProComment set IsChecked=1,IsReplied=1,IsShielded=0,ReplyingContent='谢谢',ReplyingTime=now() where ProId=@p0", pro);
            Assert.Contains("好商品" + u, Site.Visitor().Get("Handler/Product/GetProComment.ashx?ProId=" + pro + "&pageIndex=1"));
        }

        [Fact]
        public void Upload_SavesTheBigAndTheSmallPicture_ForAnOperatorOnly()
        {
            // A visitor gets "error"; an admin gets two virtual paths joined by '|', the big
            // picture under ~/UploadFile/Product/ and the small one in its Small folder.
            Assert.Equal("error", Upload(Site.Visitor(), "UpLoadBigIsAutoSmallImg.ashx"));
            var admin = Site.Admin();
            string[] pics = Upload(admin, "UpLoadBigIsAutoSmallImg.ashx").Split('|');
            Assert.Equal(2, pics.Length);
            Assert.StartsWith("~/UploadFile/Product/", pics[0]);
            Assert.StartsWith("~/UploadFile/Product/Small/", pics[1]);
            foreach (var p in pics)
            {
                // Substring(2) drops "~/" so the path resolves against Browser.Root, and each
                // saved picture must be served with 200.
                admin.Get(p.Substring(2));
                Assert.Equal(HttpStatusCode.OK, admin.Status);
            }
        }

        [Fact]
        public void MemberOnlyHandlers_RefuseAVisitor_AndWriteNothing()
        {
            string u = Db.U();
            var b = Site.Visitor();
            // Each member-only handler answers NoLogin to a visitor, and the counts by the unique
            // consignee and title show that nothing was written.
            Assert.Equal(NoLogin, b.Post("Handler/UserCenter/AddUserAddress.ashx", F("txtConsignee", "V" + u)));
            Assert.Equal(NoLogin, b.Post("Handler/Shopping/CreateOrder.ashx", F("AddressId", "1")));
            Assert.Equal(NoLogin, b.Post("Handler/UserCenter/AddSiteNote.ashx", F("Title", "T" + u, "Content", "c")));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_AddressList where Consignee=@p0", "V" + u)));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_SiteNote where Title=@p0", "T" + u)));
        }

        [Fact]
        public void Login_WithAWrongCaptchaOrPassword_IsRefused()
        {
            var b = Site.Visitor();
            // With no CheckCode cookie the answer is "-3", and a CheckCode cookie the client sets
            // itself with the posted text still gets "-3", so the code must come from the site. A
            // real captcha with an unknown id answers "-2", and no login results.
            Assert.Equal("-3", b.Post("Handler/Member/Login.ashx", F("MemberId", "nobody", "Password", "x", "CheckCode", "abcd")));
            b.Cookies.Add(new Cookie("CheckCode", "abcd", "/", new Uri(Browser.Root).Host));
            Assert.Equal("-3", b.Post("Handler/Member/Login.ashx", F("MemberId", "nobody", "Password", "x", "CheckCode", "abcd")));
            Assert.Equal("-2", b.Post("Handler/Member/Login.ashx", F("MemberId", "nobody" + Db.U(), "Password", "x", "CheckCode", MemberSite.Captcha(b))));
            Assert.Equal("0", b.Get("Handler/Member/CheckMemberIsLogin.ashx"));
        }
    }
}
