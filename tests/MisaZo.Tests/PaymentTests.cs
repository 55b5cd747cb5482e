/*
 * Exercises the storefront's online payment pages. Each test inserts an order row directly for a
 * member made by CartTests.Member with a chosen balance, requests a page, and reads the outcome
 * from the order's PaidFlag and ReceiveSum, the member's AccountBalance and MisaZo_PayRecord.
 * PayMode reads the merchant key from the stored, encrypted pay-mode details. Signed builds query
 * strings signed with that key the way Alipay's interface defines, so the pages' signature checks
 * can be tried with right and wrong keys. Appending a notify_id to verified.txt lets a test choose
 * when verification succeeds, and repeated notices check that an order is paid and credited once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using MisaZo.Common;
using Xunit;

namespace MisaZo.Tests
{
    /// <summary>Payment: Alipay request, return and notify against the gateway stand-in (stubs/PayGateway), Tenpay's answer, paying from the balance.</summary>
    [Collection("Storefront")]
    public class PaymentTests
    {
        /// <summary>The stand-ins' files (scripts/start: $RUN/stubs); the gateway stand-in confirms a notify_id listed in its verified.txt.</summary>

        static string Md5(string s, Encoding e)
        {
            // Writes the hash as lower-case hex, two characters per byte; the Tenpay test
            // upper-cases the result.
            using (var md5 = MD5.Create()) return string.Concat(md5.ComputeHash(e.GetBytes(s)).Select(x => x.ToString("x2")));
        }

        /// <summary>The stored details of a third-party pay mode (added through the admin page when there is none), decrypted.</summary>
        static string[] PayMode(string name, string details)
        {
            // Adds the pay mode only when no row has this name. Otherwise details is ignored, so
            // Alipay(), which builds a new key each call, keeps getting back the first key stored.
            if (Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_ThirdPartPayMode where PayModeName=@p0", name)) == 0)
                Site.Admin().PostBack("Admin/ThirdPartPayMode_Add.aspx", new Dictionary<string, string> { { "ddlPayModeName", name }, { "chkIsOpen", "on" }, { "txtRelatingInfo", details }, { "btnAdd", "添加" } });
            // Takes the earliest row by AutoId in case several share the name, then decrypts it
            // and splits on '|'.
            return Util.triDes.Decrypt((string)Db.Scalar("select RelatingInfo from MisaZo_ThirdPartPayMode where PayModeName=@p0 order by AutoId limit 1", name)).Split('|');
        }

        /// <summary>Alipay's key (seller|key|partner).</summary>
        static string[] Alipay() { return PayMode("支付宝", "seller@shop.example|k" + Db.U() + "|2088000000000001"); }

        /// <summary>Alipay's parameters signed the way its interface defines: sorted non-empty "name=value" joined by "&amp;", the key appended, MD5.</summary>
        static string Signed(Dictionary<string, string> p, string key)
        {
            // The hashed text keeps only non-empty values, sorted by name in ordinal order, e.g.
            // {b=2, a=1, c=""} gives "a=1&b=2"; the key is appended before hashing.
            string link = string.Join("&", p.Where(x => x.Value != "").OrderBy(x => x.Key, StringComparer.Ordinal).Select(x => x.Key + "=" + x.Value));
            // The query sent keeps every pair in dictionary order with escaped values, then adds
            // sign and sign_type, so it differs from the sorted, unescaped text that was hashed.
            return string.Join("&", p.Select(x => x.Key + "=" + Uri.EscapeDataString(x.Value))) + "&sign=" + Md5(link + key, Encoding.UTF8) + "&sign_type=MD5";
        }

        static Dictionary<string, string> Query(string query)
        {
            // Splits on '&', then on the first '=' only so values may contain '='; '+' becomes a
            // space before unescaping, as in form encoding.
            return query.TrimStart('?').Split('&').Select(x => x.Split(new[] { '=' }, 2)).ToDictionary(x => x[0], x => Uri.UnescapeDataString(x[1].Replace('+', ' ')));
        }

        static int Order(string orderNo, string member, decimal total)
        {
            // The order starts unpaid, with nothing received and a fixed consignee name and
            // address that the Alipay request must carry.
            return Db.Insert("insert into MisaZo_OrderInfo(OrderId,MemberId,TotalCost,ReceiveSum,DeliveryFee,ShipingModeId,PayModeId,IsPayByCard,PaidFlag,IsCanceled,ConsigneeName,Address) values(@p0,@p1,@p2,0,0,0,0,0,0,0,'收货人','路1号')", orderNo, member, total);
        }

        /// <summary>
        /// Gives "PaidFlag|ReceiveSum", e.g. "0|10.00" for an unpaid order with 10 taken from the
        /// balance.
        /// </summary>
        static string Paid(string orderNo) { return (string)Db.Scalar("select concat(PaidFlag,'|',ReceiveSum) from MisaZo_OrderInfo where OrderId=@p0", orderNo); }

        static decimal Balance(string member) { return Convert.ToDecimal(Db.Scalar("select AccountBalance from MisaZo_Member where MemberId=@p0", member)); }

        [Fact]
        public void Alipay_TakesTheBalanceFirst_ThenSendsASignedRequestForTheRest_AndTheOrderStaysUnpaid()
        {
            string[] alipay = Alipay();
            string u = Db.U(), member = "m" + u, orderNo = "A" + u;
            // The member's balance of 10 covers only part of the order of 25 placed below.
            var b = CartTests.Member(member, "pay" + u, 10);
            Order(orderNo, member, 25);

            b.Get("Pay/Alipay.aspx?orderId=" + orderNo);
            // The page redirects to the gateway, which answers on port 8092.
            Assert.Equal(8092, b.Url.Port);
            Assert.Contains("未支付", b.Html);
            var q = Query(b.Url.Query);
            Assert.Equal(orderNo, q["out_trade_no"]);
            // 25 minus the 10 taken from the balance leaves 15, so the request asks for "15.00".
            Assert.Equal("15.00", q["price"]);
            Assert.Equal(alipay[2], q["partner"]);
            Assert.Equal(alipay[0], q["seller_email"]);
            Assert.Equal("收货人", q["receive_name"]);
            Assert.Equal("路1号", q["receive_address"]);
            // Rebuilds the hashed text from the received parameters, leaving out sign, sign_type
            // and empty values, to check the sign was made with the stored key alipay[1].
            string link = string.Join("&", q.Keys.Where(k => k != "sign" && k != "sign_type" && q[k] != "").OrderBy(k => k, StringComparer.Ordinal).Select(k => k + "=" + q[k]));
            Assert.Equal(Md5(link + alipay[1], Encoding.UTF8), q["sign"]);

            // The balance part is recorded at once: ReceiveSum is 10.00 while PaidFlag stays 0,
            // and the balance is emptied.
            Assert.Equal("0|10.00", Paid(orderNo));
            Assert.Equal(0m, Balance(member));
        }

        [Fact]
        public void Alipay_WithEnoughBalance_PaysFromTheBalanceOnly()
        {
            Alipay();
            string u = Db.U(), member = "m" + u, orderNo = "A" + u;
            var b = CartTests.Member(member, "pay" + u, 100);
            Order(orderNo, member, 25);
            Assert.Contains("用户余额支付成功", b.Get("Pay/Alipay.aspx?orderId=" + orderNo));
            Assert.Equal("1|25.00", Paid(orderNo));
            // 100 minus the order's 25 leaves 75, and no gateway request is needed.
            Assert.Equal(75m, Balance(member));
        }

        [Fact]
        public void AlipayReturn_WithTheGatewaysSignature_MarksTheOrderPaid_AndAWrongOneChangesNothing()
        {
            string[] alipay = Alipay();
            string u = Db.U(), member = "m" + u, orderNo = "A" + u, notifyId = "n" + u;
            var b = CartTests.Member(member, "pay" + u, 0);
            Order(orderNo, member, 25);
            var p = new Dictionary<string, string> { { "out_trade_no", orderNo }, { "trade_no", "T" + u }, { "trade_status", "WAIT_SELLER_SEND_GOODS" }, { "notify_id", notifyId }, { "price", "25.00" } };

            // A notify with no sign and an unconfirmed notify_id is answered with "fail";
            // ToDictionary posts a new dictionary, leaving p as it was.
            Assert.StartsWith("fail", b.Post("Pay/Alipay_Notify.aspx", p.ToDictionary(x => x.Key, x => x.Value)));
            // Correctly signed, but the notify_id is not yet confirmed, so the return page must
            // still report failure.
            b.Get("Pay/Alipay_Return.aspx?" + Signed(p, alipay[1]));
            Assert.Contains("验证失败", b.Html);
            File.AppendAllText(Path.Combine(Site.Stubs, "verified.txt"), notifyId + Environment.NewLine);
            // Now the notify_id is confirmed, but a sign made with the wrong key must still fail
            // and leave the order at "0|0.00".
            b.Get("Pay/Alipay_Return.aspx?" + Signed(p, "wrong" + alipay[1]));
            Assert.Contains("验证失败", b.Html);
            Assert.Equal("0|0.00", Paid(orderNo));

            Assert.StartsWith("success", Site.Visitor().Post("Pay/Alipay_Notify.aspx", Query(Signed(p, alipay[1])))); // the gateway's own notice, with no member's cookie
            Assert.Equal("1|25.00", Paid(orderNo));
            // Returning after the notice reports success without paying again: ReceiveSum stays at
            // 25.00, not 50.00.
            b.Get("Pay/Alipay_Return.aspx?" + Signed(p, alipay[1]));
            Assert.Contains("验证成功", b.Html);
            Assert.Equal("1|25.00", Paid(orderNo));
        }

        [Fact]
        public void AlipayNotify_AtTheSiteRoot_PaysTheOrderOfItsMember_Once()
        {
            string[] alipay = Alipay();
            string u = Db.U(), member = "m" + u, orderNo = "R" + u, notifyId = "r" + u;
            CartTests.Member(member, "pay" + u, 0);
            Order(orderNo, member, 25);
            // The root notify takes total_fee and a TRADE_FINISHED status.
            var p = new Dictionary<string, string> { { "out_trade_no", orderNo }, { "total_fee", "25.00" }, { "trade_status", "TRADE_FINISHED" }, { "notify_id", notifyId } };
            File.AppendAllText(Path.Combine(Site.Stubs, "verified.txt"), notifyId + Environment.NewLine);
            for (int i = 0; i < 2; i++) // the gateway's notice, then the same notice again
            {
                Assert.StartsWith("success", Site.Visitor().Post("Alipay_Notify.aspx", Query(Signed(p, alipay[1]))));
                // Both times the order ends at "1|25.00" with the balance at 0, so the repeated
                // notice neither pays twice nor credits the balance.
                Assert.Equal("1|25.00", Paid(orderNo));
                Assert.Equal(0m, Balance(member));
            }
        }

        [Fact]
        public void AlipayReturn_AtTheSiteRoot_PaysTheOrderForItsOwnMember()
        {
            string[] alipay = Alipay();
            string u = Db.U(), member = "m" + u, orderNo = "S" + u, notifyId = "s" + u;
            CartTests.Member(member, "pay" + u, 0);
            var other = CartTests.Member("o" + u, "pay" + u, 0); // the browser that comes back holds another member's cookie
            Order(orderNo, member, 25);
            var p = new Dictionary<string, string> { { "out_trade_no", orderNo }, { "total_fee", "25.00" }, { "notify_id", notifyId } };
            File.AppendAllText(Path.Combine(Site.Stubs, "verified.txt"), notifyId + Environment.NewLine);
            // Payment goes to the order's member, not the cookie's owner: there is one PayRecord
            // of 25 for the member and none for the other.
            Assert.StartsWith("success", other.Get("Alipay_Return.aspx?" + Signed(p, alipay[1])));
            Assert.Equal("1|25.00", Paid(orderNo));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_PayRecord where MemberId=@p0 and DepositNum=25", member)));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_PayRecord where MemberId=@p0", "o" + u)));
        }

        [Fact]
        public void TenpayAnswer_WithItsSignature_CreditsTheMemberAndPaysTheOrder()
        {
            // Only index 1, the key, is used below.
            string[] tenpay = PayMode("财富通", "1900000109|t" + Db.U());
            string u = Db.U(), member = "m" + u, orderNo = "T" + u;
            var b = CartTests.Member(member, "pay" + u, 0);
            Order(orderNo, member, 30);
            // The ordinal SortedDictionary lists the parameters in sorted order in both the query
            // and the signed text. total_fee counts hundredths, so 3000 pays the order's 30.00.
            var p = new SortedDictionary<string, string>(StringComparer.Ordinal) { { "cmdno", "1" }, { "pay_result", "0" }, { "sp_billno", orderNo }, { "total_fee", "3000" }, { "transaction_id", "1900000109" + u } };
            string query = string.Join("&", p.Select(x => x.Key + "=" + x.Value));
            // The signed text is each "name=value&" followed by "key=", e.g.
            // "cmdno=1&pay_result=0&...&key=" plus the key; its upper-case MD5 goes in sign.
            string text = string.Concat(p.Select(x => x.Key + "=" + x.Value + "&")) + "key=";

            // A sign made with a wrong key gets the signature-failure message and leaves the order
            // unpaid.
            Assert.Contains("认证签名失败", b.Get("TenPayResult.aspx?" + query + "&sign=" + Md5(text + "wrong", Encoding.UTF8).ToUpper()));
            Assert.Equal("0|0.00", Paid(orderNo));
            for (int i = 0; i < 2; i++) // the gateway's answer, then the same answer again
            {
                Site.Visitor().Get("TenPayResult.aspx?" + query + "&sign=" + Md5(text + tenpay[1], Encoding.UTF8).ToUpper()); // the gateway's answer carries no member's cookie
                Assert.Equal("1|30.00", Paid(orderNo));
                Assert.Equal(0m, Balance(member));
                // After both answers there is exactly one PayRecord of 30 and the balance is still
                // 0, so the repeated answer is not credited twice.
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_PayRecord where MemberId=@p0 and DepositNum=30", member)));
            }
        }
    }
}
