/*
 * Tests the admin page that writes storefront pages as static files. In each test, rows are seeded
 * through Db, an admin browser comes from Site.Admin, Generate presses one button of the
 * generation page, and Static fetches the written file as a guest. The file is then checked for
 * the seeded text and, where there is a dynamic counterpart, compared with it. Static returns null
 * for a file that cannot be fetched, and the tests that expect no file use ?? "" to handle that.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Static HTML generation: Admin/MisaZo_CreateHtml writes the storefront pages as files in the site root.</summary>
    public class StaticHtmlTests
    {
        const string Page = "Admin/MisaZo_CreateHtml.aspx";

        /// <summary>Clicks a button of the generation page (with "overwrite" ticked unless told otherwise).</summary>
        static void Generate(Browser admin, string button, bool refresh = true, params string[] fields)
        {
            // F reads its arguments as name, value pairs, so the fields must come in that order
            // and their count must be even.
            var f = F(fields);
            // Posting the button's name with any value is how the postback chooses which button
            // was pressed.
            f[button] = "x";
            // When refresh is false, no chkRefresh entry is added, and
            // ExistingFile_IsKeptUnlessOverwriteIsTicked relies on this to leave "overwrite"
            // unticked.
            if (refresh) f["chkRefresh"] = "on";
            admin.PostBack(Page, f);
            // An error response fails the test here instead of at a later file check.
            Assert.Equal(HttpStatusCode.OK, admin.Status);
        }

        static string Static(string file)
        {
            var v = Site.Visitor();
            v.Get(file);
            // A leading byte-order mark is removed so the text compares equal to the dynamic
            // page's HTML; any status other than OK gives null.
            return v.Status == HttpStatusCode.OK ? v.Html.TrimStart('\uFEFF') : null;
        }

        static int News(string title, string addingTime, int published)
        {
            // The title is also used as the content, and addingTime is passed as text so the tests
            // can choose exact days.
            return Db.Insert("insert into MisaZo_News(Title,Content,ViewNumber,SortingValue,AddingTime,Publisher,Origin,IsPublished,IsTop,Languages) values(@p0,@p0,0,1,@p1,'p','o',@p2,0,'')", title, addingTime, published);
        }

        [Fact]
        public void HomePage_IsWrittenAsTheDynamicPageShowsIt()
        {
            var admin = Site.Admin();
            string name = "s" + Db.U();
            Db.Product(name, Db.Category("c" + Db.U()), 9);
            Generate(admin, "btnCreateIndexHtml");
            string file = Static("index.html");
            Assert.Contains(name, file);
            // The written index.html must match the Index.aspx output exactly.
            Assert.Equal(Site.Visitor().Get("Index.aspx"), file);
        }

        [Fact]
        public void ProductList_OfTheSelectedCategory()
        {
            var admin = Site.Admin();
            int cat = Db.Category("c" + Db.U());
            string name = "s" + Db.U();
            Db.Product(name, cat, 9);
            // lbCatList carries the category id, and the file is named Product_ plus that id.
            Generate(admin, "btnGenProListHtmlFile", true, "lbCatList", cat.ToString());
            string file = Static("Product_" + cat + ".html");
            Assert.Contains(name, file);
            // The dynamic list page must begin with the whole file, so the file is a leading part
            // of what the page serves.
            Assert.StartsWith(file, Site.Visitor().Get("Product.aspx?cateid=" + cat));
        }

        [Fact]
        public void ProductDetails_ByIdRange_OnlyPublished()
        {
            var admin = Site.Admin();
            int cat = Db.Category("c" + Db.U());
            string name = "s" + Db.U(), draft = "h" + Db.U();
            int shown = Db.Product(name, cat, 9), hidden = Db.Product(draft, cat, 9);
            Db.Scalar("update MisaZo_Product set IsPublished=0 where AutoId=@p0", hidden);
            // The hidden product is inserted after the shown one, so the range from shown to
            // hidden covers both ids; the unpublished product must not get a file with its name in
            // it.
            Generate(admin, "btnGenProDetailsByIdRange", true, "txtProDetailsStartId", shown.ToString(), "txtProDetailsEndId", hidden.ToString());
            Assert.Contains(name, Static("ProDetail_" + shown + ".html"));
            Assert.DoesNotContain(draft, Static("ProDetail_" + hidden + ".html") ?? "");
        }

        [Fact]
        public void HelpItems_All()
        {
            var admin = Site.Admin();
            string title = "h" + Db.U();
            int id = Db.Insert("insert into MisaZo_HelpItems(typeID,Title,Content,AddingTime,Languages) values(1,@p0,@p0,now(),'')", title);
            Generate(admin, "btnGenAllHelp");
            string file = Static("HelpInfo_" + id + ".html");
            Assert.Contains(title, file);
            Assert.StartsWith(file, Site.Visitor().Get("HelpInfo.aspx?helpid=" + id));
        }

        [Fact]
        public void ExtraInfo_ByIdRange()
        {
            var admin = Site.Admin();
            string name = "n" + Db.U();
            // A published nav entry with IsInner 1; the start and end ids are both set to this
            // entry's id, so the range holds only this entry.
            int id = Db.Insert("insert into MisaZo_NavType(NavName,SortingValue,UrlToNav,IsPublished,Languages,Content,IsInner) values(@p0,1,'',1,'',@p0,1)", name);
            Generate(admin, "btnNavGenByIdRange", true, "txtNavStartId", id.ToString(), "txtNavEndId", id.ToString());
            Assert.Contains(name, Static("ExtraInfo_" + id + ".html"));
        }

        [Fact]
        public void News_All()
        {
            var admin = Site.Admin();
            string title = "t" + Db.U();
            int id = News(title, "2024-01-01", 1);
            Generate(admin, "btnGenAllNews");
            Assert.Contains(title, Static("NewsInfo_" + id + ".html"));
        }

        [Fact]
        public void News_ByAddingTime_TakesOnlyPublishedNewsOfThoseDays()
        {
            var admin = Site.Admin();
            string[] t = { "t" + Db.U(), "t" + Db.U(), "t" + Db.U() };
            // The first news item falls inside the range at 15:00 on its last day, the second is
            // unpublished, and the third falls two days past the range.
            int inside = News(t[0], "2001-03-04 15:00:00", 1), draft = News(t[1], "2001-03-04", 0), outside = News(t[2], "2001-03-06", 1);
            // The end date 2001-03-04 must include news added later that day, so only the draft
            // and the 03-06 news are left out.
            Generate(admin, "btnCreateNewsHtml", true, "txtNewsStartTime", "2001-03-03", "txtNewsEndTime", "2001-03-04");
            Assert.Contains(t[0], Static("NewsInfo_" + inside + ".html"));
            Assert.DoesNotContain(t[1], Static("NewsInfo_" + draft + ".html") ?? "");
            Assert.DoesNotContain(t[2], Static("NewsInfo_" + outside + ".html") ?? "");
        }

        [Fact]
        public void ExistingFile_IsKeptUnlessOverwriteIsTicked()
        {
            string before = "a" + Db.U(), after = "b" + Db.U();
            var admin = Site.Admin();
            int id = Db.Insert("insert into MisaZo_HelpItems(typeID,Title,Content,AddingTime,Languages) values(1,@p0,@p0,now(),'')", before);
            // The first generation, with overwrite ticked, writes the file holding the old title.
            Generate(admin, "btnGenHelpByIdRange", true, "txtHelpStartId", id.ToString(), "txtHelpEndId", id.ToString());
            Db.Scalar("update MisaZo_HelpItems set Title=@p0 where AutoId=@p1", after, id);
            // After the title changes, generating without overwrite must keep the existing file's
            // old text.
            Generate(admin, "btnGenHelpByIdRange", false, "txtHelpStartId", id.ToString(), "txtHelpEndId", id.ToString());
            Assert.Contains(before, Static("HelpInfo_" + id + ".html"));
            // With overwrite ticked, the file is rewritten with the new title.
            Generate(admin, "btnGenHelpByIdRange", true, "txtHelpStartId", id.ToString(), "txtHelpEndId", id.ToString());
            Assert.Contains(after, Static("HelpInfo_" + id + ".html"));
        }

        [Fact]
        public void Operator_WithoutTheRight_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            // Adds an operator without granting any rights; TextBox1 repeats the password.
            b.PostBack("Admin/Operator_Add.aspx", F("txtAccountId", "o" + u, "txtPassword", "pw" + u, "TextBox1", "pw" + u, "btnAdd", "添加"));
            var o = Site.Visitor();
            Site.LogIn(o, "o" + u, "pw" + u);
            o.Get(Page);
            // The refused operator gets the no-permission alert, and the generation buttons must
            // not be in the page.
            Assert.Equal("对不起您没有权限访问该模块!", Regex.Match(o.Html, "alert\\('([^']*)'").Groups[1].Value);
            Assert.DoesNotContain("btnCreateIndexHtml", o.Html);
        }
    }
}
