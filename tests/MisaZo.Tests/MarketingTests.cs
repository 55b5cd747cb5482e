/*
 * Operator-side tests for coupons, gifts, activities, promotion messages and search words. Most
 * post an add form, check the alert, take the new row's edit AutoId from the list page with
 * EditId, post an edit and look for the new text in the list; some go on to the public index or a
 * delete. Names carry the suffix from U so the regexes pick this test's rows out of shared lists.
 * Refusals are checked for a coupon ending before it starts, a gift without a category and an
 * operator without rights.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Admin marketing: coupons, gifts, activities, promotion messages, search words.</summary>
    public class MarketingTests
    {
        /// <summary>
        /// Six uppercase hex digits taken from a new GUID in "N" form (32 digits, no hyphens), e.g.
        /// "3F9A0C".
        /// </summary>
        static string U() { return Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper(); }

        /// <summary>
        /// Loads the list and returns the AutoId of the first editPage link after text. Singleline
        /// lets .*? cross line breaks, and because it is lazy it stops at the nearest link after
        /// the text, which is the link in the same row when each row lists its name before its edit
        /// link.
        /// </summary>
        static string EditId(Browser b, string list, string editPage, string text)
        {
            b.Get(list);
            return Regex.Match(b.Html, text + ".*?" + editPage + "\\?AutoId=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
        }

        [Fact]
        public void Coupons_AreMadeInABatch_AndAssignedToAMember()
        {
            var b = Site.Admin(); string u = U();
            b.PostBack("Admin/Coupon_Add.aspx", F("txtFaceValue", "10", "txtCouponPrefix", u, "txtSum", "3", "txtStartTime", "2020-01-01", "txtEndTime", "2099-12-31", "btnAdd", "添加"));
            Assert.Equal("操作顺利完成", Alert(b));
            b.Get("Admin/_Coupon.aspx");
            // Three coupons with prefix u must show as three cells, each holding u followed by
            // exactly ten word characters; the serial search test captures a serial with the same
            // pattern.
            Assert.Equal(3, Regex.Matches(b.Html, "<td>" + u + "\\w{10}</td>").Count);
            string id = EditId(b, "Admin/_Coupon.aspx", "Coupon_Edit.aspx", "<td>" + u);
            // Assigning the first listed coupon to member "m"+u must put that id in its own cell
            // of the list.
            b.PostBack("Admin/Coupon_Edit.aspx?AutoId=" + id, F("txtUserId", "m" + u, "txtBalance", "7", "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Contains("<td>m" + u + "</td>", b.Get("Admin/_Coupon.aspx"));
        }

        [Fact]
        public void Coupon_EndingBeforeItStarts_IsRefused()
        {
            var b = Site.Admin(); string u = U();
            // A start after the end is refused with the date-order alert, and no list cell may
            // start with u.
            b.PostBack("Admin/Coupon_Add.aspx", F("txtFaceValue", "10", "txtCouponPrefix", u, "txtSum", "1", "txtStartTime", "2030-01-01", "txtEndTime", "2020-01-01", "btnAdd", "添加"));
            Assert.Equal("[起始时间]不可以在[结束时间]之后", Alert(b));
            Assert.DoesNotContain("<td>" + u, b.Get("Admin/_Coupon.aspx"));
        }

        [Fact]
        public void Gift_IsAdded_AndEdited()
        {
            var b = Site.Admin(); string u = U();
            b.PostBack("Admin/_Category_Add.aspx", F("txtCatName", "GC" + u, "cbxTopCat", "on", "btnAdd", "添加"));
            b.PostBack("Admin/Supplier_Add.aspx", F("txtSupplierName", "GS" + u, "txtEmail", "s@x.com", "txtTel", "1234567", "btnAdd", "添加"));
            b.PostBack("Admin/_Brand_Add.aspx", F("txtName", "GB" + u, "txtFirmSiteUrl", "http://b.com", "rblIsRecommended", "0", "btnAdd", "添加"));
            b.Get("Admin/Gift_Add.aspx");
            // The new category's option value is read from the gift form's dropdown, where [^<]*
            // allows any text in front of the name inside the option.
            string cat = Regex.Match(b.Html, "<option value=\"(\\d+)\">[^<]*GC" + u + "</option>").Groups[1].Value;
            b.PostBack("Admin/Gift_Add.aspx", F("ddlCategory", cat, "txtProName", "G" + u, "txtProCode", "G" + u, "txtWeight", "1", "txtStockNum", "5",
                "txtCostPrice", "1", "txtMarketPrice", "2", "txtSpecialPrice", "0", "txtPointCost", "0", "txtClickNum", "0", "chkIsPublished", "on", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            // Matching the whole cell keeps "G"+u from matching a longer name that merely starts
            // with it.
            string id = EditId(b, "Admin/Gift.aspx", "_Gift_Edit.aspx", "<td>G" + u + "</td>");
            b.PostBack("Admin/_Gift_Edit.aspx?AutoId=" + id, F("txtProName", "H" + u, "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Contains("<td>H" + u + "</td>", b.Get("Admin/Gift.aspx"));
        }

        [Fact]
        public void Activity_IsAdded_AndEdited()
        {
            var b = Site.Admin(); string u = U();
            b.PostBack("Admin/activity_add.aspx", F("txtTitle", "A" + u, "txtStartTime", "2020-01-01", "txtEndTime", "2099-12-31", "txtBottomConsumeCost", "100", "txtContent", "c", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            string id = EditId(b, "Admin/Activity.aspx", "Activity_Edit.aspx", "<td>A" + u + "</td>");
            b.PostBack("Admin/Activity_Edit.aspx?AutoId=" + id, F("txtTitle", "B" + u, "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Contains("<td>B" + u + "</td>", b.Get("Admin/Activity.aspx"));
        }

        [Fact]
        public void PromotionMessage_IsPublished_Edited_AndDeleted()
        {
            var b = Site.Admin(); string u = U();
            b.PostBack("Admin/promotionmessage_add.aspx", F("txtTitle", "P" + u, "chkIsPublished", "on", "txtContent", "<p>x</p>", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            string id = EditId(b, "Admin/_PromotionMessage.aspx", "promotionmessage_edit.aspx", "<td>P" + u + "</td>");
            b.PostBack("Admin/promotionmessage_edit.aspx?AutoId=" + id, F("txtTitle", "Q" + u, "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Contains("<td>Q" + u + "</td>", b.Get("Admin/_PromotionMessage.aspx"));
            // A fresh visitor's index page must list the edited, published title as a list item.
            Assert.Contains("<li>Q" + u + "</li>", Site.Visitor().Get("Index.aspx"));
            // The delete's outcome is read through Alert(b) after the call rather than from its
            // return value.
            Delete(b, "Admin/_PromotionMessage.aspx", id);
            Assert.Equal("进行1条记录删除操作,成功1条", Alert(b));
            Assert.DoesNotContain("<td>Q" + u + "</td>", b.Get("Admin/_PromotionMessage.aspx"));
        }

        [Fact]
        public void SearchWord_IsAdded_Edited_AndDeleted()
        {
            var b = Site.Admin(); string u = U();
            // The add form is posted at the site root, while the edit and list pages sit under
            // Admin/.
            b.PostBack("QueryWords_Add.aspx", F("txtKeyWords", "K" + u, "txtQueryNum", "100000", "rdoStatues", "true", "btnAdd", "btnAdd"));
            Assert.Equal("添加成功！", Alert(b));
            string id = EditId(b, "Admin/MisaZo_QueryWords.aspx", "QueryWords_Edit.aspx", "<td>K" + u + "</td>");
            b.PostBack("Admin/QueryWords_Edit.aspx?AutoId=" + id, F("txtKeyWords", "L" + u, "btnUpdate", "btnUpdate"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Contains("<td>L" + u + "</td>", b.Get("Admin/MisaZo_QueryWords.aspx"));
            Delete(b, "Admin/MisaZo_QueryWords.aspx", id);
            Assert.Equal("进行1条记录删除操作,成功1条", Alert(b));
            Assert.DoesNotContain("<td>L" + u + "</td>", b.Get("Admin/MisaZo_QueryWords.aspx"));
        }

        [Fact]
        public void Operator_WithoutTheRight_IsRefused()
        {
            var b = Site.Admin(); string u = U();
            b.PostBack("Admin/Operator_Add.aspx", F("txtAccountId", "o" + u, "txtPassword", "pw" + u, "TextBox1", "pw" + u, "btnAdd", "添加"));
            var o = Site.Visitor();
            Site.LogIn(o, "o" + u, "pw" + u);
            foreach (var page in new[] { "Admin/_Coupon.aspx", "Admin/Coupon_Add.aspx", "Admin/MisaZo_QueryWords.aspx" })
            {
                o.Get(page);
                Assert.Equal("对不起您没有权限访问该模块!", Alert(o));
            }
        }

        [Fact]
        public void Coupon_IsFound_BySerialNumberAlone()
        {
            var b = Site.Admin(); string u = U();
            // A single coupon is made and its full serial, prefix plus ten characters, is
            // captured; searching by txtSerialNum alone must list that serial.
            b.PostBack("Admin/Coupon_Add.aspx", F("txtFaceValue", "10", "txtCouponPrefix", u, "txtSum", "1", "txtStartTime", "2020-01-01", "txtEndTime", "2099-12-31", "btnAdd", "添加"));
            string serial = Regex.Match(b.Get("Admin/_Coupon.aspx"), "<td>(" + u + "\\w{10})</td>").Groups[1].Value;
            b.PostBack("Admin/_Coupon.aspx", F("txtSerialNum", serial, "Button1", "查询"));
            Assert.Contains("<td>" + serial + "</td>", b.Html);
        }

        [Fact]
        public void Gift_WithoutACategory_IsRefused_OnAddAndEdit()
        {
            var b = Site.Admin(); string u = U();
            // With no ddlCategory the add is refused, and no product of that name may exist.
            b.PostBack("Admin/Gift_Add.aspx", F("txtProName", "G" + u, "txtProCode", "G" + u, "txtWeight", "1", "txtStockNum", "5", "txtCostPrice", "1",
                "txtMarketPrice", "2", "txtSpecialPrice", "0", "txtPointCost", "0", "txtClickNum", "0", "btnAdd", "添加"));
            Assert.Equal("请先选择分类!", Alert(b));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_Product where ProName=@p0", "G" + u)));
            b.PostBack("Admin/_Brand_Add.aspx", F("txtName", "GB" + u, "txtFirmSiteUrl", "http://b.com", "rblIsRecommended", "0", "btnAdd", "添加"));
            // The category and product are made directly; an edit posting ddlCategory "0" must be
            // refused and leave ParentId at the original category.
            int cat = Db.Category("GC" + u), id = Db.Product("H" + u, cat, 1);
            b.PostBack("Admin/_Gift_Edit.aspx?AutoId=" + id, F("ddlCategory", "0", "btnEdit", "修改"));
            Assert.Equal("请先选择分类!", Alert(b));
            Assert.Equal(cat, Convert.ToInt32(Db.Scalar("select ParentId from MisaZo_Product where AutoId=@p0", id)));
        }
    }
}
