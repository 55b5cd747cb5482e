using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Admin members and finance: members, ranks, funds, consumption, points, recharge cards.</summary>
    public class MembersTests
    {
        static int Member(string u)
        {
            // The member starts with zero points, zero balance and IsBanned 0, and rank 0. The
            // returned value is used as the member's AutoId, which the tests match against the
            // autoid links on the admin pages.
            return Db.Insert("insert into MisaZo_Member(MemberId,FullName,Password,Email,AddingTime,RankId,PointNum,AccountBalance,IsBanned,Languages) values(@p0,@p0,'x','',now(),0,0,0,0,'')", "m" + u);
        }

        [Fact]
        public void Operator_FindsAMember_BansAndUnbansIt()
        {
            string u = Db.U(); int id = Member(u);
            var b = Site.Admin();
            // The search must list this member's edit link with the same AutoId, so the later
            // posts to Edit.2.aspx reach the seeded row.
            b.PostBack("Admin/_Member.aspx", F("txtMemberId", "m" + u, "Button1", "查询"));
            Assert.Contains("Edit.2.aspx?autoid=" + id, b.Html);
            // The ban needs both a ban time and a period. The list then shows the banned marker
            // checked on the next line.
            b.PostBack("Admin/Edit.2.aspx?autoid=" + id, F("ddlIsBanned", "true", "txtBanTime", "2030-01-01", "txtBanPeriod", "3", "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            b.PostBack("Admin/_Member.aspx", F("txtMemberId", "m" + u, "Button1", "查询"));
            Assert.Contains("已禁用", b.Html);
            // Unbanning posts only the flag. The stored IsBanned must then return to 0.
            b.PostBack("Admin/Edit.2.aspx?autoid=" + id, F("ddlIsBanned", "false", "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select IsBanned from MisaZo_Member where AutoId=@p0", id)));
        }

        [Fact]
        public void Operator_SavesAMemberNeverBanned_AndKeepsItsRank()
        {
            string u = Db.U(); int id = Member(u), rank = 0;
            // Three ranks are added with the lowest, a middle and the highest sort value. Only the
            // middle one is kept, so a rank list that defaults to its first or last entry would
            // show up as a changed RankId.
            foreach (int sorting in new[] { -2000000000, 0, 2000000000 })
            {
                int r = Db.Insert("insert into MisaZo_MemberRank(RankName,NeedPointsNum,NeedConsumingMoney,Discount,SortingValue,Languages) values(@p0,0,0,100,@p1,'')", "R" + sorting + u, sorting);
                if (sorting == 0) rank = r;   // neither first nor last in the page's rank list
            }
            Db.Scalar("update MisaZo_Member set RankId=@p0 where AutoId=@p1", rank, id);
            var b = Site.Admin();
            // The post carries only a points value and no ban fields. The member's RankId must
            // survive the save unchanged.
            b.PostBack("Admin/Edit.2.aspx?autoid=" + id, F("txtPointNum", "5", "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal(rank, Convert.ToInt32(Db.Scalar("select RankId from MisaZo_Member where AutoId=@p0", id)));
        }

        [Fact]
        public void Operator_AddsEditsAndDeletesARank()
        {
            string u = Db.U();
            var b = Site.Admin();
            // The random sort value of 100000 to 999999 makes a clash with the sort values of
            // other ranks unlikely.
            b.PostBack("Admin/_MemberRank_Add.aspx", F("txtRandName", "R" + u, "txtNeedResumingMoney", "100", "txtNeedPointsNum", "10", "txtDiscount", "90",
                "txtSortingValue", new Random().Next(100000, 999999).ToString(), "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            // The new rank's AutoId is found by its unique name, because the add page gives no id
            // back.
            string id = Db.Scalar("select AutoId from MisaZo_MemberRank where RankName=@p0", "R" + u).ToString();
            b.PostBack("Admin/_MemberRank_Edit.aspx?autoid=" + id, F("txtRankName", "Q" + u, "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            b.Get("Admin/MemberRank.aspx");
            Assert.Contains("Q" + u, b.Html);
            // After the delete, no rank row may remain with that AutoId, whatever name it had.
            Delete(b, "Admin/MemberRank.aspx", id);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_MemberRank where AutoId=@p0", id)));
        }

        [Fact]
        public void Operator_CreditsAnAccount_AndSeesPayRecordAndBalance()
        {
            string u = Db.U(); Member(u);
            // A payment mode and a currency named with the suffix are seeded before the recharge
            // form is posted.
            Db.Insert("insert into MisaZo_PaymentMode(PaymentModeName,Languages) values(@p0,'')", "银行" + u);
            Db.Insert("insert into MisaZo_Currency(CurrencyName,Languages) values(@p0,'')", "人民币" + u);
            var b = Site.Admin();
            // The amount 123.45 is used as a marker. It must appear both in the pay record list
            // and, after the member id, in the user fund list.
            b.PostBack("Admin/Recharge.aspx", F("txtMemberId", "m" + u, "txtHandleNum", "123.45", "btnSubmit", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            b.PostBack("Admin/_PayRecord.aspx", F("txtMemberId", "m" + u, "Button1", "查询"));
            Assert.Contains("123.45", b.Html);
            b.PostBack("Admin/MisaZo_UserFund.aspx", F("txtMemberID", "m" + u, "Button1", "查询"));
            // The lazy match needs the member id to come before 123.45 somewhere later in the fund
            // page.
            Assert.Matches("m" + u + "[\\s\\S]*?123.45", b.Html);
        }

        [Fact]
        public void Recharge_ForAnUnknownMember_IsRefused()
        {
            string u = Db.U();
            var b = Site.Admin();
            // The member id "none" plus the suffix was never inserted. The page must say the
            // member does not exist and store no pay record.
            b.PostBack("Admin/Recharge.aspx", F("txtMemberId", "none" + u, "txtHandleNum", "10", "btnSubmit", "提交"));
            Assert.Contains("不存在", b.Html);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_PayRecord where MemberId=@p0", "none" + u)));
        }

        [Fact]
        public void Operator_SeesConsumptionAndPointLog_AndDeletesAPointLogRow()
        {
            string u = Db.U();
            // The consume record and the point log row are seeded without a member row. The list
            // pages must still show them, by order id and by member id.
            Db.Insert("insert into MisaZo_ConsumeRecord(MemberId,OrderId,ConsumeSum,OccuringTime,Languages) values(@p0,@p1,12,now(),'')", "m" + u, "O" + u);
            int log = Db.Insert("insert into MisaZo_PointLog(MemberId,PointSum,IsPlus,Remarks,AddingTime) values(@p0,7,1,'r',now())", "m" + u);
            var b = Site.Admin();
            b.Get("Admin/_ConSumeRecord.aspx");
            Assert.Contains("O" + u, b.Html);
            b.Get("Admin/MisaZo_PointLog.aspx");
            Assert.Contains("m" + u, b.Html);
            // The point log row is deleted by the AutoId that the insert returned. The count query
            // then confirms it is gone.
            Delete(b, "Admin/MisaZo_PointLog.aspx", log.ToString());
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_PointLog where AutoId=@p0", log)));
        }

        [Fact]
        public void Operator_MakesABatchOfRechargeCards_EditsAndDeletesOne()
        {
            // A random face value with the odd fraction .77 makes the later searches by face
            // value, in practice, match only this batch of cards.
            string u = Db.U(); string face = new Random().Next(1000, 99999) + ".77";
            var b = Site.Admin();
            b.PostBack("Admin/MisaZo_RechargeCard_Add.aspx", F("addtype", "rbAutoProduced", "txtQuantity", "3", "txtFaceValue", face, "txtPrice", "9",
                "txtExpiringDate", "2030-12-31", "txtDonateNum", "0", "txtAgent", "A" + u, "btnAdd", "添加"));
            Assert.Equal("自动生成充值卡生成完毕！", Alert(b));
            b.PostBack("Admin/MisaZo_RechargeCard.aspx", F("txtFaceValue", face, "Button1", "查询"));
            // Each card row has one edit link. The three matches show that txtQuantity 3 made
            // exactly three cards.
            var ids = Regex.Matches(b.Html, "MisaZo_RechargeCard_Edit.aspx\\?autoid=(\\d+)");
            Assert.Equal(3, ids.Count);
            string id = ids[0].Groups[1].Value;
            // Only the card number is changed. The agent set at creation must still be stored
            // under the new number.
            b.PostBack("Admin/MisaZo_RechargeCard_Edit.aspx?autoid=" + id, F("txtCardNum", "C" + u, "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal("A" + u, Db.Scalar("select Agent from MisaZo_RechargeCard where CardNum=@p0", "C" + u));
            Delete(b, "Admin/MisaZo_RechargeCard.aspx", id);
            // Deleting one card of the batch leaves two cards with this face value.
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_RechargeCard where FaceValue=@p0", face)));

            Member(u);
            // The number and the password are read in one scalar, joined by '|' and split again.
            string card = (string)Db.Scalar("select concat(CardNum,'|',CardPwd) from MisaZo_RechargeCard where FaceValue=@p0 limit 1", face);
            var member = Db.Member("m" + u);
            // A fresh member starts at balance 0, so after using the card the balance must equal
            // the face value exactly; for example, 5123.77.
            member.Post("Handler/UserCenter/AddMemberBalanceUseRechargeCard.ashx", F("cardNum", card.Split('|')[0], "cardPwd", card.Split('|')[1]));
            Assert.Equal(decimal.Parse(face), Convert.ToDecimal(Db.Scalar("select AccountBalance from MisaZo_Member where MemberId=@p0", "m" + u)));
            // Filtering the list by status 2 must show the card with the member who used it.
            b.PostBack("Admin/MisaZo_RechargeCard.aspx", F("txtFaceValue", face, "ddlStatus", "2", "Button1", "查询"));
            Assert.Contains("m" + u, b.Html);
        }

        [Fact]
        public void RechargeCards_AddedInABatch_KeepTheirPasswords_AndTheirUnitWhenEdited()
        {
            string u = Db.U(); string face = new Random().Next(1000, 99999) + ".55";
            var b = Site.Admin();
            // In batch mode each line of txtBatch holds a card number, the separator and its
            // password, for example "N1…,P1".
            b.PostBack("Admin/MisaZo_RechargeCard_Add.aspx", F("addtype", "rbBatchAdd", "txtBatch", "N1" + u + ",P1\r\nN2" + u + ",P2", "txtSeperator", ",",
                "txtFaceValue", face, "txtPrice", "9", "txtExpiringDate", "2030-12-31", "txtDonateNum", "0", "ddlSelect", "美元", "btnAdd", "添加"));
            Assert.Equal("P1", Db.Scalar("select CardPwd from MisaZo_RechargeCard where CardNum=@p0", "N1" + u));
            string id = Db.Scalar("select AutoId from MisaZo_RechargeCard where CardNum=@p0", "N2" + u).ToString();
            // The edit posts only the button. The currency chosen at creation must stay in the
            // Unit column.
            b.PostBack("Admin/MisaZo_RechargeCard_Edit.aspx?autoid=" + id, F("btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal("美元", Db.Scalar("select Unit from MisaZo_RechargeCard where AutoId=@p0", id));
        }

        [Fact]
        public void Operator_WithoutTheRight_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            // The new operator gets no rights. Each of the three pages must answer with the
            // no-right alert.
            b.PostBack("Admin/Operator_Add.aspx", F("txtAccountId", "o" + u, "txtPassword", "pw" + u, "TextBox1", "pw" + u, "btnAdd", "添加"));
            var o = Site.Visitor();
            Site.LogIn(o, "o" + u, "pw" + u);
            foreach (var page in new[] { "Admin/_Member.aspx", "Admin/Recharge.aspx", "Admin/MisaZo_RechargeCard.aspx" })
            {
                o.Get(page);
                Assert.Equal("对不起您没有权限访问该模块!", Alert(o));
            }
        }

        /// <summary>Three recharge cards related to product pro, made on the admin page.</summary>
        static Browser Cards(int pro, string face)
        {
            var b = Site.Admin();
            // txtRelatingProId ties the three cards to the product, and the purchase tests look
            // for them by that link.
            b.PostBack("Admin/MisaZo_RechargeCard_Add.aspx", F("txtRelatingProId", pro.ToString(), "addtype", "rbAutoProduced", "txtQuantity", "3", "txtFaceValue", face, "txtPrice", "9",
                "txtExpiringDate", "2030-12-31", "txtDonateNum", "0", "btnAdd", "添加"));
            Assert.Equal("自动生成充值卡生成完毕！", Alert(b));
            return b;
        }

        [Fact]
        public void RechargeCards_BoughtAndPaid_AreHandedToTheBuyer_TheSameOnEachCall_AndListedAsSoldToThem()
        {
            string u = Db.U(), member = "m" + u, face = new Random().Next(1000, 99999) + ".55";
            int pro = Db.Product("P" + u, Db.Category("C" + u), 50);
            var admin = Cards(pro, face);
            // The delivery mode and the address are seeded so that the checkout form below has a
            // valid option to choose.
            int delivery = Db.Insert("insert into MisaZo_DeliveryMode(DeliveryModeName,StartingWeight,PlusFeeWeight,DefaultFee,DefaultPlusFee,SortingValue,IsOpen,Languages,NoChargeConsumingNum) values(@p0,5,1,10,2,1,1,'',500)", "D" + u);
            int address = Db.Insert("insert into MisaZo_AddressList(MemberId,Consignee,Address,ZipCode,Tel,CellPhone,Fax,Email,Remarks,DeliveryAreaId) values(@p0,'张','北京路1号','100000','010-1','139','','z@x.com','',1)", member);
            var b = CartTests.Member(member, "pay" + u, 0);
            b.Get("ShoppingCart.aspx?ProId=" + pro);
            // The cart is loaded and then set to 2 of the product. Two is also the buyNum that the
            // card view asks for later.
            CartTests.CallBack(b, "ShoppingCart.aspx?ProId=" + pro, "load:null");
            CartTests.CallBack(b, "ShoppingCart.aspx", pro + ":2");
            string page = b.Get("ShippingAddress.aspx?addresid=" + address);
            // Only the order form is cut out, from its action attribute to its closing tag, so
            // that Browser.Inputs reads no fields of other forms.
            int start = page.IndexOf("action=\"ShippingAddress.aspx?action=order\"");
            var form = Browser.Inputs(page.Substring(start, page.IndexOf("</form>", start) - start));
            form["rbDeliveryMode"] = delivery.ToString();
            form["rbPayMode"] = "0";
            b.Post("ShippingAddress.aspx?action=order", form);
            // The redirect's query is "?orderId=…". Cutting off that prefix leaves the order
            // number; for example, "?orderId=123" gives "123".
            string orderNo = b.Url.Query.Substring("?orderId=".Length);
            // The order is marked paid directly, with the received sum equal to the total, so the
            // card view treats it as paid.
            Db.Scalar("update MisaZo_OrderInfo set PaidFlag=1,ReceiveSum=TotalCost where OrderId=@p0", orderNo);

            string view = "AViewRechargeCard.aspx?orderNo=" + orderNo + "&proId=" + pro + "&buyNum=2", cards = b.Get(view);
            // Each card is shown as a line with the number, two spaces, the password and CRLF. Two
            // lines are expected for buyNum 2.
            var sold = Regex.Matches(cards, "卡号:(\\w+)  密码:(\\w+)\r\n");
            Assert.Equal(2, sold.Count);
            // A second call must return the same text, so the same two cards are shown again and
            // none are added.
            Assert.Equal(cards, b.Get(view));
            admin.PostBack("Admin/MisaZo_RechargeCard.aspx", F("txtFaceValue", face, "Button1", "查询"));
            foreach (Match m in sold)
            {
                Assert.Equal(m.Groups[2].Value, Db.Scalar("select CardPwd from MisaZo_RechargeCard where CardNum=@p0 and RelatingProductId=@p1", m.Groups[1].Value, pro.ToString()));
                // The negative lookahead keeps the match inside one table row, so the number, the
                // sold marker and the buyer must share that row.
                Assert.Matches(m.Groups[1].Value + "((?!</tr>)[\\s\\S])*已售出((?!</tr>)[\\s\\S])*" + member, admin.Html);
            }
            // Another member asking for the same order gets an empty page.
            Assert.Equal("", CartTests.Member("o" + u, "pay" + u, 0).Get(view));
        }

        [Fact]
        public void RechargeCards_AreNotHandedOut_ForAnUnpaidOrder_OrAPaidOneWithoutTheProduct()
        {
            string u = Db.U(), member = "m" + u;
            int cat = Db.Category("C" + u), pro = Db.Product("P" + u, cat, 50), other = Db.Product("Q" + u, cat, 50);
            Cards(pro, new Random().Next(1000, 99999) + ".66");
            // The order is seeded unpaid, with one detail row for the card-linked product.
            int order = Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,ReceiveSum,PaidFlag,IsCanceled) values(@p0,@p1,50,0,0,0)", "O" + u, member);
            int detail = Db.Insert("insert into MisaZo_OrderDetails(OrderAutoId,ProId,ItemNum) values(@p0,@p1,1)", order, pro);
            var b = CartTests.Member(member, "pay" + u, 0);
            string view = "AViewRechargeCard.aspx?orderNo=O" + u + "&proId=" + pro + "&buyNum=1";

            Assert.Equal("", b.Get(view));
            // The order becomes paid but its detail now points to the other product. That still
            // hands out no cards.
            Db.Scalar("update MisaZo_OrderInfo set PaidFlag=1 where AutoId=@p0; update MisaZo_OrderDetails set ProId=@p1 where AutoId=@p2", order, other, detail);
            Assert.Equal("", b.Get(view));
            // After both refused calls, none of the product's cards has left Status 1.
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_RechargeCard where RelatingProductId=@p0 and Status<>1", pro.ToString())));
            // Putting the product back into the detail row is the only change, and now the view
            // lists a card.
            Db.Scalar("update MisaZo_OrderDetails set ProId=@p0 where AutoId=@p1", pro, detail);
            Assert.Contains("卡号:", b.Get(view));
        }

        [Fact]
        public void Recharge_OffersEveryCurrency()
        {
            string u = Db.U();
            // Two currencies with unique names are added. The recharge page must offer each one as
            // its own option.
            foreach (var name in new[] { "甲" + u, "乙" + u })
                Db.Insert("insert into MisaZo_Currency(CurrencyName,Languages) values(@p0,'')", name);
            string html = Site.Admin().Get("Admin/Recharge.aspx");
            Assert.Contains(">甲" + u + "</option>", html);
            Assert.Contains(">乙" + u + "</option>", html);
        }

        [Fact]
        public void Admin_DeletesAPayRecord_AndAFundRecord()
        {
            string u = Db.U(); int member = Member(u);
            int pay = Db.Insert("insert into MisaZo_PayRecord(PayModeName,DepositNum,CurrencyName,ValueInRMB,MemberId,DepositingTime,Languages) values('p',5,'c',0,@p0,now(),'')", "m" + u);
            var b = Site.Admin();
            // Each delete must report one record tried and one deleted.
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/_PayRecord.aspx", pay.ToString()));
            // The fund list deletes by the member's AutoId. Afterwards the member row itself is
            // gone.
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/MisaZo_UserFund.aspx", member.ToString()));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_PayRecord where AutoId=@p0", pay)));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_Member where AutoId=@p0", member)));
        }
    }
}
