/*
 * Db writes test rows straight into the site's MySQL database, and StorefrontTests drives the
 * storefront pages over HTTP, checking both the HTML and those rows. The connection string is
 * MISAZO_DB when that variable is set, otherwise App.config's ConnString. Db's static constructor
 * runs Site.EnsureInstalled before the first query, so the install and settings step has finished
 * before any row is written. Each Db call opens and disposes its own connection. Most tests tag
 * their rows with a Db.U() suffix and look only for that suffix, because the database also holds
 * other tests' rows.
 */
using System;
using System.Configuration;
using System.Net;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

namespace MisaZo.Tests
{
    /// <summary>Rows for the storefront tests, written straight into the site's database (env MISAZO_DB, else App.config's ConnString).</summary>
    static class Db
    {
        /// <summary>
        /// Read once, when the type is first used.
        /// </summary>
        static readonly string Conn = Environment.GetEnvironmentVariable("MISAZO_DB") ?? ConfigurationManager.AppSettings["ConnString"];

        /// <summary>
        /// Installing first matters because the tables are created by the site's install page.
        /// </summary>
        static Db() { Site.EnsureInstalled(); }

        public static object Scalar(string sql, params object[] args)
        {
            using (var c = new MySqlConnection(Conn))
            {
                c.Open();
                var cmd = new MySqlCommand(sql, c);
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Inserts a row and returns its AutoId.</summary>
        public static int Insert(string sql, params object[] args)
        {
            // Appends select last_insert_id() to the same command, so the id is read on the same
            // connection that did the insert. The insert returns no rows, so the scalar comes from
            // the select.
            return Convert.ToInt32(Scalar(sql + "; select last_insert_id()", args));
        }

        /// <summary>
        /// The first 8 hex digits of a new GUID.
        /// </summary>
        public static string U() { return Guid.NewGuid().ToString("N").Substring(0, 8); }

        public static int Category(string name)
        {
            // A published top-level category (ParentId 0).
            return Insert("insert into MisaZo_Category(CatName,ParentId,SortingValue,IsPublished,Languages) values(@p0,0,1,1,'')", name);
        }

        public static int Product(string name, int catId, decimal price)
        {
            // The name is used as both code and name, and the price as both MarketPrice and
            // SpecialPrice. The product is flagged new, recommended and hot but not special, is
            // published, and starts with ClickNum 0.
            return Insert("insert into MisaZo_Product(ProCode,ProName,ParentId,BrandId,StockNumber,Unit,CostPrice,MarketPrice,SpecialPrice,PointsCost,PointsDonation,KeyWords,Description,IsNew,IsRecommended,IsHot,IsSpecial,IsPublished,BigPicPath,SmallPicPath,CostomAttribute,SortingValue,ClickNum,SellNum,Weight,Languages,IsGift,AddingTime) " +
                "values(@p0,@p0,@p1,0,5,'件',1,@p2,@p2,0,0,'k','d',1,1,1,0,1,'','','颜色:红',1,0,0,1,'',0,now())", name, catId, price);
        }

        /// <summary>A browser carrying the member cookie the site writes at member login.</summary>
        public static Browser Member(string memberId)
        {
            var b = Site.Visitor();
            // The cookie's domain is the host of Browser.Root, so the browser sends it to the
            // site; the values stand for a member with rank 0 and a discount value of 100.
            b.Cookies.Add(new Cookie("MisaZoMember", "MemberId=" + memberId + "&Language=&RankDiscount=100&RankId=0", "/", new Uri(Browser.Root).Host));
            return b;
        }
    }

    /// <summary>Storefront: home, catalogue lists, search and query words, content pages, downloads, votes.</summary>
    [Collection("Storefront")]
    public class StorefrontTests
    {
        static string[] Names(string html)
        {
            // Takes the text of links with class fgray that ends in a space before </a>, which is
            // how the product lists render names, in page order.
            var ms = Regex.Matches(html, "class=\"fgray\">([^<]*?) </a>");
            var r = new string[ms.Count];
            for (int i = 0; i < ms.Count; i++) r[i] = ms[i].Groups[1].Value;
            return r;
        }

        [Fact]
        public void Home_ShowsCategoriesBrandsProductsAndNews()
        {
            string u = Db.U();
            int cat = Db.Category("C" + u);
            Db.Product("P" + u, cat, 10);
            Db.Insert("insert into MisaZo_Brand(Name,SortingValue,IsRecommended,Languages) values(@p0,1,1,'')", "B" + u);
            // The sorting value is the number of seconds since the start of 2020, so news from a
            // later run gets a larger value.
            Db.Insert("insert into MisaZo_News(Title,Content,SortingValue,AddingTime,IsPublished,IsTop,Languages) values(@p0,'c',@p1,now(),1,1,'')", "N" + u, (int)(DateTime.UtcNow - new DateTime(2020, 1, 1)).TotalSeconds);
            Db.Insert("insert into MisaZo_FriendLink(linkType,linkText,linkUrl,LinkStatus,SortingValue,Languages) values(0,@p0,'http://example.com/',1,1,'')", "L" + u);
            Db.Insert("insert into MisaZo_PromotionMessage(Title,Content,IsPublished,SortingValue,Languages) values(@p0,'c',1,1,'')", "M" + u);
            var b = Site.Visitor();
            b.Get("Index.aspx");
            Assert.Equal(HttpStatusCode.OK, b.Status);
            foreach (var s in new[] { "C", "P", "B", "N", "L", "M" }) Assert.Contains(s + u, b.Html);
            // No text starting with $misazo_ may remain anywhere in the rendered page.
            Assert.DoesNotContain("$misazo_", b.Html);
        }

        [Fact]
        public void ProductList_PagesAndSorts()
        {
            string u = Db.U();
            int cat = Db.Category("C" + u);
            // Seventeen products priced 1 to 17, with the price shown in each name.
            for (int i = 1; i <= 17; i++) Db.Product("P" + u + "-" + i, cat, i);
            var b = Site.Visitor();
            // Sorting is posted through hidden fields: "true" puts P-1 (price 1) first, and
            // "false" puts P-17 first.
            b.PostBack("Product.aspx?cateId=" + cat, new System.Collections.Generic.Dictionary<string, string> { { "hidSortField", "[MarketPrice]" }, { "hidSortType", "true" } });
            Assert.Equal("P" + u + "-1", Names(b.Html)[0]);
            b.PostBack("Product.aspx?cateId=" + cat, new System.Collections.Generic.Dictionary<string, string> { { "hidSortField", "[MarketPrice]" }, { "hidSortType", "false" } });
            Assert.Equal("P" + u + "-17", Names(b.Html)[0]);
            // Of 17 products, page 2 must hold exactly one, with the pager reading 2/2.
            b.Get("Product.aspx?cateId=" + cat + "&Page=2");
            Assert.Single(Names(b.Html));
            Assert.Contains("2/2", b.Html);
        }

        [Fact]
        public void Search_FindsProductByWord_AndRecordsTheWord()
        {
            string u = Db.U();
            Db.Product("搜索" + u, Db.Category("C" + u), 5);
            var b = Site.Visitor();
            b.Get("SearchList.aspx?KeyWords=" + u);
            Assert.Contains("搜索" + u, b.Html);
            // After the search and two autocomplete calls, the word must be recorded with QueryNum
            // 1.
            b.Get("AutoCompleteData.aspx?q=" + u);
            b.Get("AutoCompleteData.aspx?q=" + u);
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select QueryNum from MisaZo_QueryWords where KeyWords=@p0", u)));
            // Once the word's Status is 1, a six-character prefix must return the whole word as
            // the only suggestion.
            Db.Scalar("update MisaZo_QueryWords set Status=1 where KeyWords=@p0", u);
            Assert.Equal(u, b.Get("AutoCompleteData.aspx?q=" + u.Substring(0, 6)).Trim());
        }

        [Fact]
        public void NewsHelpArticleAndDownload_Open()
        {
            string u = Db.U();
            int news = Db.Insert("insert into MisaZo_News(Title,Content,SortingValue,AddingTime,Publisher,Origin,IsPublished,Languages) values(@p0,'正文',1,now(),'p','o',1,'')", "N" + u);
            int type = Db.Insert("insert into MisaZo_HelpType(TypeName,SortingValue,Languages) values(@p0,1,'')", "T" + u);
            int help = Db.Insert("insert into MisaZo_HelpItems(typeID,Title,Content,AddingTime,Languages) values(@p0,@p1,'帮助正文',now(),'')", type, "H" + u);
            int article = Db.Insert("insert into MisaZo_Article(TypeId,Title,Content,AddingTime) values(1,@p0,'文章正文',now())", "A" + u);
            // FILEPATH is stored encrypted with triDes and points at the site's own stylesheet, so
            // a successful download can be recognised by "body {".
            Db.Insert("insert into MisaZo_FILEINFO(FNAME,AUTHOR,FILEPATH,AddingTime) values(@p0,'a',@p1,now())", "F" + u, MisaZo.Common.Util.triDes.Encrypt("css/misazo.css"));
            var b = Site.Visitor();
            Assert.Contains("N" + u, b.Get("NewsInfo.aspx?NewsId=" + news));
            Assert.Contains("H" + u, b.Get("HelpInfo.aspx?helpid=" + help));
            Assert.Contains("A" + u, b.Get("DrugBibleInfo.aspx?NewsId=" + article));
            // Reads the file id from the Handler('…') call next to this file's name in the
            // download list.
            var fid = Regex.Match(b.Get("DownLoad.aspx"), "Handler\\('(\\d+)'\\)\" href='#'>F" + u).Groups[1].Value;
            // A visitor gets a page that closes the window, while a member gets the file itself.
            Assert.Contains("window.close", b.Get("FetchFile.aspx?sid=" + fid));
            string file = Db.Member("m" + u).Get("FetchFile.aspx?sid=" + fid);
            Assert.Contains("body {", file);
            Assert.DoesNotContain("window.close", file);
        }

        [Fact]
        public void Vote_IsCountedOnce_AndResultShown()
        {
            string u = Db.U();
            int theme = Db.Insert("insert into MisaZo_VoteTheme(ThemeContent,ThemeOpen,AddingTime,SortingValue,Languages) values(@p0,1,now(),1,'')", "V" + u);
            int item = Db.Insert("insert into MisaZo_VoteItem(ThemeId,ItemContent,VotingNum,SortingValue,Languages) values(@p0,@p1,0,1,'')", theme, "I" + u);
            var b = Site.Visitor();
            Assert.Contains("name=\"vote\" type=\"radio\" value=\"" + item + "\" />I" + u, b.Get("Index.aspx"));
            Assert.Contains("onclick=\"SendVote()\"", b.Html);
            // A second vote from the same browser must be refused, leaving VotingNum at 1.
            Assert.Equal("投票成功!", b.Get("Vote.ashx?AutoId=" + item));
            Assert.Equal("对不起!您已经投过票了!", b.Get("Vote.ashx?AutoId=" + item));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select VotingNum from MisaZo_VoteItem where AutoId=@p0", item)));
            b.Get("VoteResult.aspx");
            Assert.Equal(HttpStatusCode.OK, b.Status);
            Assert.Contains("%", b.Html);
        }

        [Fact]
        public void PicturesTheCodeNames_AreThere()
        {
            var b = Site.Visitor();
            foreach (string pic in new[] { "Images/nopic.gif", "images/paymoneybtn.gif", "Images/warning.gif", "Images/ca.png", "Images/dui.png", "Admin/Images/jia.gif",
                "Admin/Images/wen.gif", "Images/window/error.gif", "images/alert1.gif", "Admin/images/nolines_plus.gif" })
            {
                b.Get(pic);
                // The picture path is the failure message, so a missing image is named in the
                // output.
                Assert.True(b.Status == HttpStatusCode.OK, pic);
            }
        }

        [Fact]
        public void MissingIds_RenderThePagesOwnEmptyView()
        {
            var b = Site.Visitor();
            // Ids of 99999999 are taken to be absent. Each of these pages must still answer OK and
            // leave no $misazo_ text.
            foreach (var p in new[] { "NewsInfo.aspx?NewsId=99999999", "HelpInfo.aspx?helpid=99999999", "DrugBibleInfo.aspx?NewsId=99999999", "ExtraInfo.aspx?id=99999999", "ProDetail.aspx?proid=99999999" })
            {
                b.Get(p);
                Assert.Equal(HttpStatusCode.OK, b.Status);
                Assert.DoesNotContain("$misazo_", b.Html);
            }
            b.Get("ProDetail.aspx");
            // Without a proid, the detail page must end up at Product.aspx.
            Assert.EndsWith("/Product.aspx", b.Url.AbsolutePath);
        }

        [Fact]
        public void NewRecommendedAndSpecialLists_ShowOnlyTheirFlaggedProducts_InTheChosenOrder()
        {
            string u = Db.U();
            int cat = Db.Category("C" + u);
            // After the updates below, n1 and n2 are new only, r is recommended only, and s is
            // special only.
            int n1 = Db.Product("N1" + u, cat, 1), n2 = Db.Product("N2" + u, cat, 2), r = Db.Product("R" + u, cat, 3), s = Db.Product("S" + u, cat, 4);
            Db.Scalar("update MisaZo_Product set IsRecommended=0 where AutoId in (@p0,@p1)", n1, n2);
            Db.Scalar("update MisaZo_Product set IsNew=0 where AutoId=@p0", r);
            Db.Scalar("update MisaZo_Product set IsNew=0,IsRecommended=0,IsSpecial=1 where AutoId=@p0", s);
            var b = Site.Visitor();
            // Keeps only names with this test's suffix, so other tests' products do not affect the
            // order.
            Func<string, string[]> mine = html => Array.FindAll(Names(html), n => n.EndsWith(u));
            // Ascending price puts N1 (price 1) before N2 (price 2), and descending reverses them.
            Assert.Equal(new[] { "N1" + u, "N2" + u }, mine(b.PostBack("NewProduct.aspx", Site.F("hidSortField", "[MarketPrice]", "hidSortType", "true"))));
            Assert.Equal(new[] { "N2" + u, "N1" + u }, mine(b.PostBack("NewProduct.aspx", Site.F("hidSortField", "[MarketPrice]", "hidSortType", "false"))));
            Assert.Equal(new[] { "R" + u }, mine(b.Get("CommendProduct.aspx")));
            b.Get("SpecialProduct.aspx");
            // The special list is checked through the title attribute rather than Names.
            Assert.Contains("title='S" + u + "'", b.Html);
            Assert.DoesNotContain("N1" + u, b.Html);
        }
    }
}
