/*
 * Drives the shop's admin catalogue pages through Browser sessions. Each test posts their forms,
 * then checks the alert text, the list HTML, storefront pages and, where pages show too little,
 * the stored rows through SQL. Helpers build fixtures in order: AddTopCategory posts a top-level
 * category and reads its id back through CategoryId. AddProduct adds a category, supplier and
 * brand, uploads a product and takes its AutoId from the product search. Names are a short prefix
 * plus u, and every regex matches on those names to pick the test's own row out of pages that list
 * others.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Admin catalogue: categories, brands, units, suppliers, products, side views, attributes, rank prices.</summary>
    public class CatalogueTests
    {
        /// <summary>Id of the category named name, read from the parent list of the add page.</summary>
        static string CategoryId(Browser b, string name)
        {
            // The add page is loaded for its parent drop-down, whose options carry category ids as
            // values. The [^<]* before the name lets the option text hold something ahead of it.
            // Only the first match counts, and when none matches Groups[1].Value is the empty
            // string, which Category_WithoutParentOrTop_IsRefused relies on.
            b.Get("Admin/_Category_Add.aspx");
            return Regex.Match(b.Html, "<option value=\"(\\d+)\">[^<]*" + name + "</option>").Groups[1].Value;
        }

        static string AddTopCategory(Browser b, string name)
        {
            // Setting cbxTopCat marks the category as top-level. Without it and with ddlParentId 0
            // the page refuses the add, as Category_WithoutParentOrTop_IsRefused shows.
            b.PostBack("Admin/_Category_Add.aspx", F("txtCatName", name, "cbxTopCat", "on", "chkCatIsPublished", "on", "btnAdd", "添加"));
            return CategoryId(b, name);
        }

        static string AddProduct(Browser b, string u)
        {
            string cat = AddTopCategory(b, "PC" + u);
            // Supplier and brand are posted before the product, though the product post below
            // names neither of them.
            b.PostBack("Admin/Supplier_Add.aspx", F("txtSupplierName", "PS" + u, "txtEmail", "s@x.com", "txtTel", "1234567", "btnAdd", "添加"));
            b.PostBack("Admin/_Brand_Add.aspx", F("txtName", "PB" + u, "txtFirmSiteUrl", "http://b.com", "rblIsRecommended", "0", "btnAdd", "添加"));
            // The prices are cost 5, market 20 and special 18, and the market price 20 is the base
            // RankPrice_IsSaved_ThenUpdated works from. fileBigPic and fileLittlePic carry the
            // uploaded files, with cbxAddPic set.
            Upload(b, "Admin/Product_Add.aspx", F("ddlCategory", cat, "txtProName", "P" + u, "txtProCode", "C" + u, "txtWeight", "1", "txtStockNum", "10",
                "txtCostPrice", "5", "txtMarketPrice", "20", "txtSpecialPrice", "18", "txtPointDonation", "0", "txtPointCost", "0", "txtClickNum", "0",
                "cbxAddPic", "on", "chkIsPublished", "on", "chkAll", "on", "txtDescription", "d", "btnAdd", "添加"), "fileBigPic", "fileLittlePic");
            // The add must report success before the search, or the regex below finds no row and
            // returns the empty string.
            Assert.Equal("添加成功！", Alert(b));
            b.PostBack("Admin/Product.aspx", F("txtProName", "P" + u, "btnSearch", "查询"));
            // Singleline lets .*? run across line breaks from the name cell to an Edit.aspx link.
            // The lazy match stops at the first such link, the one in the same row, and that
            // AutoId is the id ProductDetail and the edit page take.
            return Regex.Match(b.Html, "<td>P" + u + "</td>.*?Edit.aspx\\?AutoId=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
        }

        [Fact]
        public void Categories_TopAndSub_AreAdded_Edited_AndShownInTheTree()
        {
            var b = Site.Admin(); string u = Db.U();
            string top = AddTopCategory(b, "T" + u);
            // A sub-category is posted with ddlParentId set to the new top id and without
            // cbxTopCat.
            b.PostBack("Admin/_Category_Add.aspx", F("txtCatName", "S" + u, "ddlParentId", top, "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            string sub = CategoryId(b, "S" + u);
            b.Get("Admin/MisaZo_Category.aspx");
            // The tree page renders each category as a ckbAll checkbox whose value is its id, and
            // the edit link is built in script from that value. So the id in the checkbox is the
            // one the link opens.
            Assert.Contains("value=\"" + sub + "\" name=\"ckbAll\"", b.Html);
            Assert.Contains("<a href=\"category_edit.aspx?autoid='+c[i].value+'\">编辑</a>", b.Html);
            b.Get("Admin/category_edit.aspx?autoid=" + sub);
            // Browser.Inputs reads the edit form's current values, so the post resends every field
            // as the page opened it except those changed here.
            var form = Browser.Inputs(b.Html);
            form.Remove("cbxTopCat"); // the page script clicks the box once for a sub-category
            form["txtCatName"] = "E" + u;
            form["btnEdit"] = "修改";
            // Posting to b.Url.PathAndQuery reuses the edit address together with its autoid.
            b.Post(b.Url.PathAndQuery, form);
            Assert.Equal("修改成功！", Alert(b));
            // The page is reopened with AutoId in another letter case. Its parent drop-down must
            // still hold the top id, so renaming did not move the sub-category.
            b.Get("Admin/category_edit.aspx?AutoId=" + sub);
            Assert.Equal(top, Browser.Inputs(b.Html)["ddlParentId"]);
            b.Get("Admin/MisaZo_Category.aspx");
            Assert.Contains("T" + u, b.Html);
            Assert.Contains("E" + u, b.Html);
        }

        [Fact]
        public void Category_HoldingAProduct_IsKeptWithItsSub_AndItsAttributesReachTheEditScript()
        {
            var b = Site.Admin(); string u = Db.U();
            int top = Db.Category("T" + u);
            // The SQL literal '产地:it''s' stores 产地:it's with a real apostrophe, and this
            // sub-category sits under top.
            int sub = Db.Insert("insert into MisaZo_Category(CatName,ParentId,SortingValue,IsPublished,Languages,SelfAttribute) values(@p0,@p1,1,1,'','产地:it''s')", "S" + u, top);
            Db.Product("P" + u, top, 10);
            // Top holds a product, so the delete is refused and the count stays 2: top and its sub
            // are both kept.
            Delete(b, "Admin/MisaZo_Category.aspx", top.ToString());
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_Category where AutoId in (@p0,@p1)", top, sub)));
            b.Get("Admin/category_edit.aspx?autoid=" + sub);
            // The attribute must reach the CopyCustomAttributes call, but never with its bare
            // apostrophe, which would close the script's string literal early.
            Assert.Contains("CopyCustomAttributes('产地:it", b.Html);
            Assert.DoesNotContain("CopyCustomAttributes('产地:it's'", b.Html);
        }

        [Fact]
        public void TopCategory_SavedAsTheEditFormOpens_StaysTop()
        {
            var b = Site.Admin(); string u = Db.U();
            string top = AddTopCategory(b, "T" + u);
            // Only the name and the button are posted, so every other field takes the value the
            // form opens with. ParentId must stay 0 for a top category.
            b.PostBack("Admin/category_edit.aspx?AutoId=" + top, F("txtCatName", "E" + u, "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal("0", Convert.ToString(Db.Scalar("select ParentId from MisaZo_Category where AutoId=@p0", top)));
        }

        [Fact]
        public void Category_WithoutParentOrTop_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            // The post has neither a parent (ddlParentId 0) nor the top box. The alert asks to
            // choose a category, and CategoryId returning the empty string confirms nothing was
            // stored.
            b.PostBack("Admin/_Category_Add.aspx", F("txtCatName", "N" + u, "ddlParentId", "0", "btnAdd", "添加"));
            Assert.Equal("请选择类别后继续", Alert(b));
            Assert.Equal("", CategoryId(b, "N" + u));
        }

        [Fact]
        public void Brand_WithLogo_GetsAThumbnail_AndIsEdited()
        {
            var b = Site.Admin(); string u = Db.U();
            // The logo goes in fileLargePic with cbxAutoSnail set. The edit page must then show a
            // path under UploadFile/Brand/.
            Upload(b, "Admin/_Brand_Add.aspx", F("txtName", "B" + u, "txtFirmSiteUrl", "http://b.com", "cbxDisplayMode", "on", "cbxAutoSnail", "on",
                "rblIsRecommended", "1", "btnAdd", "添加"), "fileLargePic");
            Assert.Equal("添加成功！", Alert(b));
            // The brand list's search box is named txtCatname.
            b.PostBack("Admin/Brand.aspx", F("txtCatname", "B" + u, "btnSearch", "查询"));
            string id = Regex.Match(b.Html, "Brand_Edit.aspx\\?AutoId=(\\d+)").Groups[1].Value;
            b.Get("Admin/Brand_Edit.aspx?AutoId=" + id);
            Assert.Contains("UploadFile/Brand/", b.Html);
            b.PostBack("Admin/Brand_Edit.aspx?AutoId=" + id, F("txtName", "E" + u, "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            b.PostBack("Admin/Brand.aspx", F("txtCatname", "E" + u, "btnSearch", "查询"));
            Assert.Contains("E" + u, b.Html);
        }

        [Fact]
        public void Unit_And_Supplier_AreAdded_Edited_AndFound()
        {
            var b = Site.Admin(); string u = Db.U();
            b.PostBack("Admin/ProUnit_Add.aspx", F("txtUnitName", "U" + u, "txtSummary", "s", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            b.Get("Admin/_ProUnit.aspx");
            // This uses the same row pattern as AddProduct. The lazy Singleline match takes the
            // first ProUnit_Edit link after the unit's name cell.
            string unit = Regex.Match(b.Html, "<td>U" + u + "</td>.*?ProUnit_Edit.aspx\\?AutoId=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
            b.PostBack("Admin/ProUnit_Edit.aspx?AutoId=" + unit, F("txtUnitName", "V" + u, "btnEdit", "修改"));
            // b.Get returns the page HTML, so the renamed unit is checked straight on the list.
            Assert.Contains("V" + u, b.Get("Admin/_ProUnit.aspx"));

            b.PostBack("Admin/Supplier_Add.aspx", F("txtSupplierName", "S" + u, "txtEmail", "s@x.com", "txtTel", "1234567", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            // The supplier search button is named Button1, and the first _Supplier_Edit link in
            // the result is taken as the new supplier.
            b.PostBack("Admin/Supplier.aspx", F("txtSupplierName", "S" + u, "Button1", "查询"));
            string sup = Regex.Match(b.Html, "_Supplier_Edit.aspx\\?AutoId=(\\d+)").Groups[1].Value;
            b.PostBack("Admin/_Supplier_Edit.aspx?AutoId=" + sup, F("txtSupplierName", "T" + u, "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            b.PostBack("Admin/Supplier.aspx", F("txtSupplierName", "T" + u, "Button1", "查询"));
            Assert.Contains("T" + u, b.Html);
        }

        [Fact]
        public void Product_WithPictures_IsSold_Stopped_AndDeleted()
        {
            var b = Site.Admin(); string u = Db.U();
            string id = AddProduct(b, u);
            // A fresh Site.Visitor session must see the product while it is published.
            Assert.Contains("P" + u, Site.Visitor().Get("ProductDetail.aspx?ProId=" + id));
            // stop selling through the edit page (publish box cleared), start again through the batch AJAX call
            b.Get("Admin/Edit.aspx?AutoId=" + id);
            var form = Browser.Inputs(b.Html);
            // Removing chkIsPublished posts the box as unticked, the way a browser leaves out an
            // unchecked checkbox, so the product stops selling.
            form.Remove("chkIsPublished");
            form["chkAll"] = "on";
            form["btnEdit"] = "修改";
            b.Post("Admin/Edit.aspx?AutoId=" + id, form);
            Assert.Equal("修改成功！", Alert(b));
            // DDlIsChecked 0 filters the list to unpublished products and 1 to published ones.
            // Finding the name under each filter traces the change made by the AJAX call between
            // them.
            b.PostBack("Admin/Product.aspx", F("txtProName", "P" + u, "DDlIsChecked", "0", "btnSearch", "查询"));
            Assert.Contains("P" + u, b.Html);
            Assert.Equal("ok", b.Get("Admin/MisaZo_Ajax.aspx?mode=batchPublishedProduct&isPublished=true&AutoIdArray=" + id));
            b.PostBack("Admin/Product.aspx", F("txtProName", "P" + u, "DDlIsChecked", "1", "btnSearch", "查询"));
            Assert.Contains("P" + u, b.Html);
            // checkprocode answers 0 while the code C plus u is in use and 1 once the product is
            // deleted.
            Assert.Equal("0", b.Get("Admin/MisaZo_Ajax.aspx?mode=checkprocode&procode=C" + u));
            Delete(b, "Admin/Product.aspx", id);
            // The alert reads: 1 record processed for deletion, 1 succeeded.
            Assert.Equal("进行1条记录删除操作,成功1条", Alert(b));
            Assert.Equal("1", b.Get("Admin/MisaZo_Ajax.aspx?mode=checkprocode&procode=C" + u));
        }

        [Fact]
        public void Product_Attributes_ReachTheEditFormsScript_AndAreKeptWhenSaved()
        {
            var b = Site.Admin(); string u = Db.U();
            string id = AddProduct(b, u);
            // A rank needing 100000 points is created. Its name is written straight into
            // BrowseRights, together with the attributes and SellNum 7, so the save below can be
            // checked for keeping them.
            Db.Insert("insert into MisaZo_MemberRank(RankName,NeedPointsNum,NeedConsumingMoney,Discount,SortingValue,Languages) values(@p0,100000,0,100,0,'')", "K" + u);
            Db.Scalar("update MisaZo_Product set CostomAttribute='颜色:红|尺寸:大',SellNum=7,BrowseRights=@p1 where AutoId=@p0", id, "K" + u);
            // Attributes are stored as name:value pairs split by |. The storefront shows each pair
            // as the name, a full-width colon and the value.
            Assert.Contains("尺寸：</span>大", Site.Visitor().Get("ProductDetail.aspx?ProId=" + id));
            b.Get("Admin/Edit.aspx?AutoId=" + id);
            // each startup script in a block of its own; the attributes go into the page's attribute table
            Assert.Contains("<script type=\"text/javascript\">$('ddlSupplier').click()</script>", b.Html);
            Assert.Contains("<script type=\"text/javascript\">CopyCustomAttributes('颜色:红|尺寸:大','tbParent')</script>", b.Html);
            Assert.Contains("<table id=\"tbParent\">", b.Html);
            var form = Browser.Inputs(b.Html);
            form["hidVal"] = "颜色:红|尺寸:大"; // what the page script writes from the table on saving
            form["btnEdit"] = "修改";
            b.Post("Admin/Edit.aspx?AutoId=" + id, form);
            Assert.Equal("修改成功！", Alert(b));
            // After the save, the attribute string, SellNum 7 and the rank name in BrowseRights
            // must all read back unchanged.
            Assert.Equal("颜色:红|尺寸:大", Db.Scalar("select CostomAttribute from MisaZo_Product where AutoId=@p0", id));
            Assert.Equal(7, Convert.ToInt32(Db.Scalar("select SellNum from MisaZo_Product where AutoId=@p0", id)));
            Assert.Equal("K" + u, Db.Scalar("select BrowseRights from MisaZo_Product where AutoId=@p0", id)); // the rank list the form opened with
        }

        [Fact]
        public void SideView_IsUploaded_AndDeleted()
        {
            var b = Site.Admin(); string u = Db.U();
            string id = AddProduct(b, u);
            // sidepic1 carries the file, and the page then lists its small copy under
            // UploadFile/SideView/Small/.
            Upload(b, "Admin/MisaZo_ProSideView.aspx?autoId=" + id, F("btnUpload", "上传"), "sidepic1");
            Assert.Contains("UploadFile/SideView/Small/", b.Get("Admin/MisaZo_ProSideView.aspx?autoId=" + id));
            // The delete link posts back through __doPostBack, with its control id between
            // HTML-encoded quotes (&#39;). [^&]* captures that id, ending in lnkbtnDel, and the
            // next post sends it as __EVENTTARGET to fire the link's server event.
            string del = Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]*lnkbtnDel)&#39;").Groups[1].Value;
            b.PostBack("Admin/MisaZo_ProSideView.aspx?autoId=" + id, F("__EVENTTARGET", del));
            Assert.DoesNotContain("UploadFile/SideView/", b.Get("Admin/MisaZo_ProSideView.aspx?autoId=" + id));
            // The page's own delete ran first, so the count must be exactly 1: the row this
            // handler call added.
            AjaxTests.Upload(b, "Admin/MisaZo_File.ashx?mode=sideview&width=100&height=100&autoId=" + id); // the upload handler's side view
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_SideView where ProId=@p0", id)));
        }

        [Fact]
        public void Attribute_IsAdded_Edited_FoundByCategory_AndDeleted()
        {
            var b = Site.Admin(); string u = Db.U();
            string cat = AddTopCategory(b, "AC" + u);
            // The attribute is tied to the category through hidCatId, and txtOptionalValue lists
            // its options comma-separated, here 红 and 绿.
            b.PostBack("Admin/MisaZo_ProAttribute_Add.aspx", F("txtAttrName", "A" + u, "hidCatId", cat, "rblType", "1", "rblFrontChooseMode", "1",
                "rbOptionalPurchase", "false", "rblIsRequired", "true", "txtSortingValue", "1", "txtOptionalValue", "红,绿", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            // Searching by category finds the attribute's edit link, and its edit page must name
            // the category AC plus u.
            b.PostBack("Admin/MisaZo_ProAttribute.aspx", F("ddlCategory", cat, "btnSearch", "查询"));
            string id = Regex.Match(b.Html, "MisaZo_ProAttribute_Edit.aspx\\?AutoId=(\\d+)").Groups[1].Value;
            b.Get("Admin/MisaZo_ProAttribute_Edit.aspx?AutoId=" + id);
            Assert.Contains("AC" + u, b.Html);
            b.PostBack("Admin/MisaZo_ProAttribute_Edit.aspx?AutoId=" + id, F("txtAttrName", "B" + u, "btnEdit", "修改"));
            Assert.Equal("修改成功！", Alert(b));
            // The category's attribute fragment renders each option as a radio input, here 红. Once
            // the attribute is deleted, the same call returns the empty string.
            Assert.Contains("value='红' type='radio'", b.Get("Admin/MisaZo_Ajax.aspx?mode=addpagecateattr&catId=" + cat));
            Delete(b, "Admin/MisaZo_ProAttribute.aspx", id);
            Assert.Equal("进行1条记录删除操作,成功1条", Alert(b));
            Assert.Equal("", b.Get("Admin/MisaZo_Ajax.aspx?mode=addpagecateattr&catId=" + cat));
        }

        [Fact]
        public void RankPrice_IsSaved_ThenUpdated()
        {
            var b = Site.Admin(); string u = Db.U();
            // The rank is created with discount 80. Field names such as txtRandName are the page's
            // own.
            b.PostBack("Admin/_MemberRank_Add.aspx", F("txtRandName", "R" + u, "txtNeedResumingMoney", "1", "txtNeedPointsNum", "1", "txtDiscount", "80",
                "txtSortingValue", "1", "btnAdd", "添加"));
            string id = AddProduct(b, u);
            b.Get("Admin/MisaZo_MemberRankPrice.aspx?autoId=" + id);
            Assert.Contains("16.00", b.Html); // 80% of the retail price 20
            // The price input's name is the first txtPrice name after the rank's name cell, so the
            // post targets that rank's row.
            string row = Regex.Match(b.Html, "R" + u + "</td>.*?name=\"([^\"]*txtPrice)\"", RegexOptions.Singleline).Groups[1].Value;
            // The second post must update the saved price rather than add another, since reopening
            // shows 13.00.
            foreach (var price in new[] { "12.5", "13" })
            {
                b.PostBack("Admin/MisaZo_MemberRankPrice.aspx?autoId=" + id, F(row, price, "btnSubmit", "提交"));
                Assert.Equal("操作执行成功！", Alert(b));
            }
            b.Get("Admin/MisaZo_MemberRankPrice.aspx?autoId=" + id);
            // Prices are shown with two decimals, so 13 reads back as 13.00.
            Assert.Equal("13.00", Browser.Inputs(b.Html)[row]);
            // Without autoId the page alerts that its parameters are wrong.
            b.Get("Admin/MisaZo_MemberRankPrice.aspx");
            Assert.Equal("页面参数有误！", Alert(b));
        }

        [Fact]
        public void Operator_WithoutTheRight_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            // The operator is created with only an account and a password, repeated in TextBox1,
            // so it holds no module rights.
            b.PostBack("Admin/Operator_Add.aspx", F("txtAccountId", "o" + u, "txtPassword", "pw" + u, "TextBox1", "pw" + u, "btnAdd", "添加"));
            var o = Site.Visitor();
            Site.LogIn(o, "o" + u, "pw" + u);
            // Each page must answer with the no-permission alert and render no btnAdd.
            foreach (var page in new[] { "Admin/Brand.aspx", "Admin/MisaZo_ProAttribute.aspx", "Admin/Product_Add.aspx" })
            {
                o.Get(page);
                Assert.Equal("对不起您没有权限访问该模块!", Alert(o));
                Assert.DoesNotContain("btnAdd", o.Html);
            }
        }

        [Fact]
        public void Product_SavedFromTheFormAsItOpens_IsStoredAndListed()
        {
            var b = Site.Admin(); string u = Db.U();
            string cat = AddTopCategory(b, "FC" + u);
            b.PostBack("Admin/Supplier_Add.aspx", F("txtSupplierName", "FS" + u, "txtEmail", "s@x.com", "txtTel", "1234567", "btnAdd", "添加"));
            // This product is posted without pictures and without a brand.
            b.PostBack("Admin/Product_Add.aspx", F("ddlCategory", cat, "txtProName", "F" + u, "txtProCode", "F" + u, "txtStockNum", "1", "txtCostPrice", "1",
                "txtMarketPrice", "2", "txtSpecialPrice", "2", "txtPointDonation", "0", "txtPointCost", "0", "txtClickNum", "0", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            b.PostBack("Admin/Product.aspx", F("txtProName", "F" + u, "btnSearch", "查询"));
            Assert.Contains("<td>F" + u + "</td>", b.Html);
            // Every supplier row is deleted, and the second product must still be added.
            // AddProduct posts its own supplier each time, so the other tests do not rely on rows
            // kept here.
            Db.Scalar("delete from MisaZo_Supplier");
            b.PostBack("Admin/Product_Add.aspx", F("ddlCategory", cat, "txtProName", "G" + u, "txtProCode", "G" + u, "txtStockNum", "1", "txtCostPrice", "1",
                "txtMarketPrice", "2", "txtSpecialPrice", "2", "txtPointDonation", "0", "txtPointCost", "0", "txtClickNum", "0", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            // saved without a picture: the storefront shows the placeholder
            Assert.Contains("<img src=\"/Images/nopic.gif\"", b.Get("ProDetail.aspx?proId=" + Db.Scalar("select AutoId from MisaZo_Product where ProName=@p0", "F" + u)));
        }
    }
}
