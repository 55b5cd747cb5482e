/*
 * Drives the member centre pages of the running site. Most tests create their own member through
 * MemberSite.New and suffix every name they store with that member's id, so text from other tests
 * or runs does not match. Setup rows go straight into the database through Db. Results are checked
 * in the returned HTML or handler codes and, where a page shows nothing, by reading the database.
 * Many tests also act as a second member or a guest against the first member's records, then
 * confirm those records are unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace MisaZo.Tests
{
    public class UserCentreTests
    {
        /// <summary>
        /// Posts an ASP.NET client callback to the page's own __Page target with empty event fields
        /// and view state. Only the text after the last '|' of the reply is kept, so the asserts
        /// compare just the callback's result.
        /// </summary>
        static string Callback(Browser b, string page, string arg)
        {
            b.Post(page, new Dictionary<string, string> { { "__EVENTTARGET", "" }, { "__EVENTARGUMENT", "" }, { "__VIEWSTATE", "" }, { "__CALLBACKID", "__Page" }, { "__CALLBACKPARAM", arg } });
            return b.Html.Substring(b.Html.LastIndexOf('|') + 1);
        }

        [Fact]
        public void Visitor_IsSentToTheLoginPage()
        {
            // A guest is expected to end on UserLogin.aspx for each protected page, and the rank
            // handler answers -4 for a guest.
            var b = Site.Visitor();
            foreach (string page in new[] { "UserInfo.aspx", "Center/UserOrderList.aspx", "Center/UserPoint.aspx" })
            {
                b.Get(page);
                Assert.EndsWith("UserLogin.aspx", b.Url.AbsolutePath);
            }
            Assert.Equal("-4", b.Get("Center/UpdateMemberRank.ashx"));
        }

        [Fact]
        public void Member_EditsTheProfile()
        {
            string id;
            var b = MemberSite.New(out id);
            // The stored password hash and hint answer are read as one string before the edit, so
            // the final assert can show that saving the profile leaves both as they were.
            string stored = Convert.ToString(Db.Scalar("select concat(Password,'|',PwdHintAnswer) from MisaZo_Member where MemberId=@p0", id));
            var form = Browser.Inputs(b.Get("UserInfo.aspx"));
            Assert.DoesNotContain(stored.Split('|')[0], b.Html); // the password's hash
            // Dropping __VIEWSTATE and posting to ?action=reg sends the fields as a plain form
            // post rather than as a WebForms postback.
            form.Remove("__VIEWSTATE");
            form["txtFullName"] = "张三" + id;
            form["txtQQ"] = "12345";
            b.Post("UserInfo.aspx?action=reg", form);
            Assert.Contains("修改成功", b.Html);
            Assert.Contains("张三" + id, b.Get("Center/UserInfo.aspx"));
            Assert.Equal(stored, Db.Scalar("select concat(Password,'|',PwdHintAnswer) from MisaZo_Member where MemberId=@p0", id));
        }

        [Fact]
        public void Member_AddsEditsAndDeletesAnAddress()
        {
            string id;
            var b = MemberSite.New(out id);
            // A shown delivery area is created so that txtAddressList carries a real area id.
            int area = Db.Insert("insert into MisaZo_DeliveryArea(AreaName,ShowStatus,SortingValue,Languages) values(@p0,1,0,'')", "区" + id);
            var address = new Dictionary<string, string> { { "txtConsignee", "李" + id }, { "txtAddressList", area.ToString() }, { "txtAddress", "长安街1号" },
                { "txtZipCode", "100000" }, { "txtTel", "1" }, { "txtCellPhone", "139" }, { "txtFax", "" }, { "txtEmail", "a@example.com" } };
            b.Post("UserAddress.aspx?action=login", address);
            // The address id is taken from the first addresid= link in the list; since the member
            // is new, that is the address just added.
            string autoId = Regex.Match(b.Get("UserAddress.aspx"), "addresid=(\\d+)").Groups[1].Value;
            Assert.Contains("李" + id, b.Get("UserAddressUpdate.aspx?addresid=" + autoId));
            address["txtConsignee"] = "王" + id;
            address["txtAutoId"] = autoId;
            b.Post("Center/UserAddressUpdate.aspx?action=login", address);
            Assert.Contains("王" + id, b.Get("Center/UserAddress.aspx"));
            var other = Db.Member("o" + id);
            // A second member posts an update for the same txtAutoId under another name and tries
            // the delete, and a guest tries the delete too. The next assert shows the address
            // still exists with the owner's name.
            other.Post("Center/UserAddressUpdate.aspx?action=login", new Dictionary<string, string>(address) { ["txtConsignee"] = "赵" + id });
            other.Get("Del_AddressList.aspx?AutoId=" + autoId);
            Site.Visitor().Get("Del_AddressList.aspx?AutoId=" + autoId);
            Assert.Contains("王" + id, b.Get("Center/UserAddress.aspx"));
            // Only the owner's delete removes the address from the list.
            b.Get("Del_AddressList.aspx?AutoId=" + autoId);
            Assert.DoesNotContain("王" + id, b.Get("UserAddress.aspx"));
        }

        [Fact]
        public void Member_SeesOrders_AndCancelsOne()
        {
            string id;
            var b = MemberSite.New(out id);
            // A status row gives the inserted orders a real OrderStatusId. The number each
            // Db.Insert returns is used as the order's AutoId in the later URLs.
            int status = Db.Insert("insert into MisaZo_OrderStatus(StatusName,SortingValue,Languages) values('待处理',1,'')");
            int order = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,OrderStatusId,IsCanceled,PaidFlag,AddingTime,ConsigneeName,Languages) values(@p0,@p1,12.5,@p2,0,0,now(),'收货人','')", "O" + id, id, status);
            Assert.Contains("O" + id, b.Get("UserOrderList.aspx"));
            Assert.Contains("O" + id, b.Get("OrderSummary.aspx?orderId=" + order));
            Assert.Contains("收货人", b.Get("Center/UserOrderInfo.aspx?orderId=" + order));
            Assert.Contains("/Center/UpdateOrderStaus.aspx?AutoId=", b.Get("js/member.js")); // the list's 取消
            // A reply that starts with 1 means the cancel went through, and the order then drops
            // out of the member's list.
            Assert.StartsWith("1", b.Get("Center/UpdateOrderStaus.aspx?AutoId=" + order));
            Assert.DoesNotContain("O" + id, b.Get("Center/UserOrderList.aspx"));
            int paid = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,OrderStatusId,IsCanceled,PaidFlag,AddingTime,ConsigneeName,Languages) values(@p0,@p1,38,@p2,0,1,now(),'收货人','')", "P" + id, id, status);
            // A paid order answers -3 and stays listed.
            Assert.StartsWith("-3", b.Get("Center/UpdateOrderStaus.aspx?AutoId=" + paid));
            Assert.Contains("P" + id, b.Get("Center/UserOrderList.aspx"));
            int open = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,OrderStatusId,IsCanceled,PaidFlag,AddingTime,ConsigneeName,Languages) values(@p0,@p1,9,@p2,0,0,now(),'收货人','')", "Q" + id, id, status);
            var other = Db.Member("o" + id);
            // Another member's cancel answers -1. The two Roler=1 requests, from that member and
            // from a guest, must also leave IsCanceled false, which the database read at the end
            // confirms.
            Assert.StartsWith("-1", other.Get("Center/UpdateOrderStaus.aspx?AutoId=" + open));
            other.Get("UpdateOrderStaus.aspx?Roler=1&AutoId=" + open);
            Site.Visitor().Get("UpdateOrderStaus.aspx?Roler=1&AutoId=" + open);
            Assert.False(Convert.ToBoolean(Db.Scalar("select IsCanceled from MisaZo_OrderInfo where AutoId=@p0", open)));
        }

        [Fact]
        public void Member_SendsTheGiftOfAPaidOrder()
        {
            string id;
            var b = MemberSite.New(out id);
            // An unpaid order gets no send-gift button.
            int unpaid = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,IsCanceled,PaidFlag,Languages) values(@p0,@p1,10,0,0,'')", "U" + id, id);
            b.Get("UserSendGift.aspx?Orderid=" + unpaid);
            Assert.DoesNotContain("btnSendGift", b.Html);
            int order = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,IsCanceled,PaidFlag,Languages) values(@p0,@p1,10,0,1,'')", "G" + id, id);
            int gift = Db.Insert("insert into MisaZo_Gift(GiftName,Quantity,Languages) values(@p0,1,'')", "礼" + id);
            // A detail row with IsWithGift=1 and the gift's id ties the gift to the paid order, so
            // the send-gift page lists it.
            Db.Insert("insert into MisaZo_OrderDetails(OrderAutoId,ProId,ItemNum,IsWithGift,GiftId,Languages) values(@p0,0,1,1,@p1,'')", order, gift);
            Assert.Contains("礼" + id, b.Get("UserSendGift.aspx?Orderid=" + order));
            b.PostBack("UserSendGift.aspx?Orderid=" + order, new Dictionary<string, string> { { "btnSendGift", "赠送" } });
            // After sending, the order's GiftStatus is 3. The alert names the order by its AutoId,
            // not by its OrderId text.
            Assert.Equal(3, Convert.ToInt32(Db.Scalar("select GiftStatus from MisaZo_OrderInfo where AutoId=@p0", order)));
            Assert.Equal("提交赠送订单 " + order + " 成功！请等待网站客服与您联系！", Site.Alert(b));
            Assert.Contains("G" + id, b.Get("UserAll.aspx"));
            // The success page is checked to carry no alert of its own.
            Assert.DoesNotContain("alert(", b.Get("UserSuccess.aspx"));
        }

        [Fact]
        public void Member_KeepsAndRemovesAFavourite_SeesCouponsAndOwnComments()
        {
            string id;
            var b = MemberSite.New(out id);
            int pro = Db.Insert("insert into MisaZo_Product(ProName,ParentId,MarketPrice,IsPublished,Languages) values(@p0,1,10,1,'')", "P" + id);
            // AddWishList answers with bare text, hence the Trim before comparing.
            Assert.Equal("收藏成功!", b.Get("AddWishList.aspx?ProId=" + pro).Trim());
            // The favourite's row id comes from the DelPro('…') call on the collection page, and
            // b.Html still holds that page for the assert that follows.
            string autoId = Regex.Match(b.Get("Center/UserCollection.aspx"), "DelPro\\('(\\d+)'\\)").Groups[1].Value;
            Assert.Contains("P" + id, b.Html);
            var other = Db.Member("o" + id);
            // Deletes by another member at both paths must leave the favourite in place, as the
            // next assert shows.
            other.Get("UserCollection.aspx?AutoId=" + autoId);
            other.Get("Center/UserCollection.aspx?AutoId=" + autoId);
            Assert.Contains("P" + id, b.Get("Center/UserCollection.aspx"));
            b.Get("UserCollection.aspx?AutoId=" + autoId);
            Assert.DoesNotContain("P" + id, b.Get("UserCollection.aspx"));
            // The coupon and the checked, unshielded comment are tied to this member through
            // UserId and MemberId, so they should appear on the member's own pages.
            Db.Insert("insert into MisaZo_Coupon(SerialNum,IsUsed,StartTime,EndTime,FaceValue,Balance,UserId,Languages) values(@p0,0,now(),'2030-01-01',20,20,@p1,'')", "CP" + id, id);
            Assert.Contains("CP" + id, b.Get("UserCoupon.aspx"));
            Db.Insert("insert into MisaZo_ProComment(ProId,Title,Content,IsChecked,AddingTime,IsShielded,IsReplied,MemberId,Languages) values(@p0,@p1,'好',1,now(),0,0,@p2,'')", pro, "K" + id, id);
            Assert.Contains("K" + id, b.Get("Center/UserProComment.aspx"));
        }

        [Fact]
        public void Member_PostsAMessage_AndSeesTheReply_AndAsksForAnItem()
        {
            string id;
            var b = MemberSite.New(out id);
            int type = Db.Insert("insert into MisaZo_MessageType(ThemeName,Languages,IsOpen) values('咨询','',1)");
            // TypeId 0 is refused with the select-type message before a real type is posted.
            b.Post("UserMessage.aspx", new Dictionary<string, string> { { "TypeId", "0" }, { "txtTitle", "T" + id }, { "txtContent", "C" } });
            Assert.Contains("请选择留言类型", b.Html);
            b.Post("UserMessage.aspx", new Dictionary<string, string> { { "TypeId", type.ToString() }, { "txtTitle", "T" + id }, { "txtContent", "C" } });
            Assert.Contains("您已成功留言", b.Html);
            // Db.Scalar runs an INSERT…SELECT here, adding an admin reply to the message found by
            // its unique title.
            Db.Scalar("insert into MisaZo_Reply(QuestionId,ReplyingContent,ReplyingTime,ReplierName,IsShielded,Ip) select AutoId,@p1,now(),'admin',0,'' from MisaZo_Message where Title=@p0", "T" + id, "R" + id);
            Assert.Contains("R" + id, b.Get("Center/UserMessage.aspx"));
            // The callback argument is fields joined by '^'. A guest sending the same kind of
            // request gets the failure text, and the count check shows no row was written.
            Assert.Equal("添加成功！", Callback(b, "UserItemShortage.aspx", "S" + id + "^2^急"));
            Assert.Contains("S" + id, b.Get("Center/UserItemShortage.aspx"));
            Assert.Equal("添加失败！", Callback(Site.Visitor(), "UserItemShortage.aspx", "V" + id + "^2^急"));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_ItemShortage where ProInNeedName=@p0", "V" + id)));
        }

        [Fact]
        public void SiteNotes_AreSentReadAnsweredAndDeleted()
        {
            string id;
            var b = MemberSite.New(out id);
            int received = Db.Insert("insert into MisaZo_ReSiteNote(MemberId,OperatorId,Title,Content,IsOld,AddingTime) values(@p0,'admin',@p1,'欢迎',0,now())", id, "N" + id);
            Assert.Contains("N" + id, b.Get("Center/UserReSiteNote.aspx"));
            Assert.Contains("欢迎", b.Get("Center/UserSiteNoteDetails.aspx?Type=Re&Id=" + received));
            // The reply page fills in the title as "Re:" followed by the original title.
            Assert.Contains("Re:N" + id, b.Get("Center/UserAddReSiteNote.aspx?Id=" + received));
            // AddSiteNote answers 1 for an added note and 3 for a deleted received note.
            Assert.Equal("1", b.Post("AddSiteNote.aspx", new Dictionary<string, string> { { "Type", "Add" }, { "Title", "Re:N" + id }, { "Content", "谢谢" } }));
            Assert.Contains("Re:N" + id, b.Get("Center/UserSiteNote.aspx"));
            Assert.Equal("3", b.Post("AddSiteNote.aspx", new Dictionary<string, string> { { "Type", "DelReSiteNote" }, { "Id", received.ToString() } }));
            Assert.DoesNotContain("N" + id, b.Get("Center/UserReSiteNote.aspx"));
            string other;
            // After the delete, a second new member asking for the same note id gets a page
            // containing 不存在 instead of the note.
            Assert.Contains("不存在", MemberSite.New(out other).Get("Center/UserSiteNoteDetails.aspx?Type=Re&Id=" + received));
        }

        [Fact]
        public void Points_RaiseTheRank_AndAreLogged()
        {
            string id;
            var b = MemberSite.New(out id);
            // A rank is created only when the table is empty, so the test works whether or not
            // ranks already exist.
            if (Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_MemberRank")) == 0)
                Db.Insert("insert into MisaZo_MemberRank(RankName,NeedPointsNum,Discount,Languages) values('银牌',100,95,'')");
            // low is the smallest rank threshold. With 0 points the handler is expected to answer
            // -2 only when that threshold is above zero.
            int low = Convert.ToInt32(Db.Scalar("select min(NeedPointsNum) from MisaZo_MemberRank"));
            Db.Scalar("update MisaZo_Member set PointNum=0 where MemberId=@p0", id);
            if (low > 0) Assert.Equal("-2", b.Get("Center/UpdateMemberRank.ashx"));
            // For example, with low = 100 the member gets 107 points. The upgrade answers 1, the
            // points page shows 7 available, and the log shows -100.
            Db.Scalar("update MisaZo_Member set PointNum=@p1 where MemberId=@p0", id, low + 7);
            Assert.Equal("1", b.Get("Center/UpdateMemberRank.ashx"));
            Assert.Contains("可用积分：7", b.Get("Center/UserPoint.aspx"));
            Assert.Contains("-" + low, b.Get("Center/UserPointLog.aspx"));
            // The member can still log in afterwards, with the same 0 answer the password test
            // expects.
            Assert.Equal("0", MemberSite.LogIn(Site.Visitor(), id, MemberSite.Password));
        }

        [Fact]
        public void RechargeCard_RaisesTheBalanceOnce()
        {
            string id;
            var b = MemberSite.New(out id);
            Db.Insert("insert into MisaZo_RechargeCard(CardNum,CardPwd,FaceValue,Price,ExpiringDate,Status) values(@p0,'pw',50,50,'2030-01-01',1)", "C" + id);
            // The query names the member and the card; only cardPwd varies between the calls.
            string q = "mode=addmemberbalanceuserechargecard&memberId=" + id + "&cardNum=C" + id + "&cardPwd=";
            // A wrong password errors, the right one succeeds, and reusing the card errors, so the
            // balance rises once to 50.00 and the recharge list names the card.
            Assert.Equal("error", MemberSite.Ajax(b, q + "bad"));
            Assert.Equal("ok", MemberSite.Ajax(b, q + "pw"));
            Assert.Equal("error", MemberSite.Ajax(b, q + "pw"));
            Assert.Contains("帐户余额：50.00", b.Get("Center/UserRecharge.aspx"));
            Assert.Contains("充值卡", b.Get("Center/UserRechargeList.aspx"));
        }

        [Fact]
        public void Passwords_Change_OnlyWithTheRightOldOne()
        {
            string id;
            var b = MemberSite.New(out id);
            // A wrong old password answers -2, and a successful change answers 1, after which the
            // new password logs in.
            Assert.Equal("-2", MemberSite.Ajax(b, "mode=editmemberpassword&oldpwd=bad&newpwd=x1"));
            Assert.Equal("1", MemberSite.Ajax(b, "mode=editmemberpassword&oldpwd=" + MemberSite.Password + "&newpwd=new12345"));
            Assert.Equal("0", MemberSite.LogIn(Site.Visitor(), id, "new12345"));
            Assert.Equal("-2", MemberSite.Ajax(b, "mode=editmemberpaypassword&oldpwd=x&newpwd=pay1"));
            // The pay password is written straight into the database as the upper-case MD5 hex of
            // pay0, so the change has a known old value to check against.
            Db.Scalar("update MisaZo_Member set PayPassword=upper(md5('pay0')) where MemberId=@p0", id);
            Assert.Equal("1", MemberSite.Ajax(b, "mode=editmemberpaypassword&oldpwd=pay0&newpwd=pay1"));
            Assert.Equal("ok", MemberSite.Ajax(b, "mode=checkmemberpaypassword&oldpwd=pay1"));
        }

        [Fact]
        public void BindingAMobile_SendsItsCodeThroughTheSmsStandIn()
        {
            string id;
            var b = MemberSite.New(out id);
            // SMS sending is set up through the admin before a code is requested.
            MailTests.OpenInstalledSmsAccount(Site.Admin());
            // A random eight-digit tail gives a fresh 11-digit number, so the log search below
            // finds this run's code.
            string phone = "139" + new Random().Next(10000000, 99999999);
            Assert.Contains(phone, MemberSite.Ajax(b, "mode=sendsmsverificationcodebybind&smsMsg=code&smsCellPhone=" + phone));
            Assert.Equal("-1", MemberSite.Ajax(b, "mode=BindMemberSmsCellPhone&smsCellPhone=" + phone + "&smscode=x"));
            // The six-digit code is read from the sms.log under Site.Stubs, found by this number
            // and the bind message text.
            string code = Regex.Match(File.ReadAllText(Path.Combine(Site.Stubs, "sms.log")), phone + "\t您的手机绑定验证码为(\\d{6})").Groups[1].Value;
            // The right code sent with another number (138 instead of 139, same tail) is refused
            // both through Ajax and through the handler directly; only the number the code was
            // sent to binds.
            Assert.Equal("-1", MemberSite.Ajax(b, "mode=BindMemberSmsCellPhone&smsCellPhone=138" + phone.Substring(3) + "&smscode=" + code));
            Assert.Equal("-1", b.Get("Handler/UserCenter/BindMemberSmsCellPhone.ashx?smsCellPhone=138" + phone.Substring(3) + "&smscode=" + code));
            Assert.Equal("1", MemberSite.Ajax(b, "mode=BindMemberSmsCellPhone&smsCellPhone=" + phone + "&smscode=" + code));
            Assert.Contains(phone, b.Get("Center/UserBindMobile.aspx"));
        }

        [Fact]
        public void MemberPages_NewsLink_OpensTheNewsList()
        {
            string id;
            var b = MemberSite.New(out id);
            // The href is followed exactly as written on a page in Center/, so the news list must
            // be reachable from that folder.
            b.Get(Regex.Match(b.Get("Center/UserInfo.aspx"), "<a href=\"([^\"]+)\">新闻</a>").Groups[1].Value);
            Assert.Equal(HttpStatusCode.OK, b.Status);
            Assert.Contains("<title>新闻", b.Html);
        }

        [Fact]
        public void SubFolderPages_HaveNoMissingLinkOrPicture()
        {
            string id;
            var b = MemberSite.New(out id);
            int pro = Db.Product("P" + id, Db.Category("C" + id), 10);
            // A small picture path is set so the collection page shows an image whose path the
            // final assert looks for in seen.
            Db.Scalar("update MisaZo_Product set SmallPicPath='images/sc.gif' where AutoId=@p0", pro);
            b.Get("AddWishList.aspx?ProId=" + pro);
            Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,IsCanceled,PaidFlag,AddingTime,Languages) values(@p0,@p1,10,0,0,now(),'')", "O" + id, id);
            Db.Insert("insert into MisaZo_ReSiteNote(MemberId,OperatorId,Title,Content,IsOld,AddingTime) values(@p0,'admin','N','欢迎',0,now())", id);
            var seen = new HashSet<string>();
            var missing = new List<string>();
            foreach (string page in new[] { "Content/About.aspx", "Center/UserOrderList.aspx", "Center/UserCollection.aspx", "Center/UserReSiteNote.aspx" })
            {
                // each link and picture as the browser resolves it (by the page's base element), one of each page and query
                string html = b.Get(page);
                // When the page has no base element the match is empty, and the page's own address
                // serves as the base.
                var at = new Uri(b.Url, Regex.Match(html, "<base href=\"([^\"]*)\"").Groups[1].Value);
                foreach (Match m in Regex.Matches(html, "(?:href|src)=[\"']([^\"'#]+)"))
                {
                    var url = new Uri(at, WebUtility.HtmlDecode(m.Groups[1].Value));
                    // Links to other hosts are skipped, and each path is fetched once per set of
                    // query names. Values are stripped and the path lowered, so
                    // /Center/X.aspx?a=1&b=2 is keyed as /center/x.aspx?a&b, and ?a=3&b=4 on the
                    // same path is not fetched again.
                    if (url.Authority != at.Authority || !seen.Add(url.AbsolutePath.ToLower() + Regex.Replace(url.Query, "=[^&]*", ""))) continue;
                    b.Get(url.PathAndQuery);
                    // Each non-OK fetch is collected rather than asserted at once, so one run
                    // lists every failing target with its page and status.
                    if (b.Status != HttpStatusCode.OK) missing.Add(page + ": " + (int)b.Status + " " + url.PathAndQuery);
                }
            }
            Assert.Empty(missing);
            // The picture's path must be among the fetched ones, which shows the image link was
            // found and answered OK.
            Assert.Contains("/images/sc.gif", seen);
        }

        [Fact]
        public void Member_AddsAnAddress_OnAddConsigneeInfo_FromTheShownAreas()
        {
            string id;
            var b = MemberSite.New(out id);
            int shown = Db.Insert("insert into MisaZo_DeliveryArea(AreaName,ShowStatus,SortingValue,Languages) values(@p0,1,0,'')", "显" + id);
            Db.Insert("insert into MisaZo_DeliveryArea(AreaName,ShowStatus,SortingValue,Languages) values(@p0,0,0,'')", "隐" + id);
            b.Get("AddConsigneeInfo.aspx");
            // Only the area with ShowStatus 1 appears as an option; the hidden one is absent.
            Assert.Contains("<option value=" + shown + ">显" + id + "</option>", b.Html);
            Assert.DoesNotContain("隐" + id, b.Html);
            // The argument is the consignee fields joined by '|', with the shown area's id in
            // eighth place. The answer 1 and the stored DeliveryAreaId show the address was saved
            // with that area.
            Assert.Equal("1", Callback(b, "AddConsigneeInfo.aspx", string.Join("|", "赵" + id, "a@example.com", "1", "路1号", "100000", "139", "", shown.ToString(), "")));
            Assert.Equal(shown, Convert.ToInt32(Db.Scalar("select DeliveryAreaId from MisaZo_AddressList where Consignee=@p0", "赵" + id)));
        }
    }
}
