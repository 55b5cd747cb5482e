/*
 * Drives the admin content pages the same way: forms are posted, then alert texts, list HTML,
 * storefront pages and SQL reads are checked. RowId finds a test's own row by scanning a list page
 * row by row for a marker. It returns that row's chkSel checkbox value, the key that Delete and
 * the edit pages take. Delete returns the message text the asserts compare against. Some tests
 * empty the vote tables or find rows by their content, so they share stored state with anything
 * else using those tables.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Admin content: news, articles, help, navigation, friend links, adverts, votes, files.</summary>
    public class ContentTests
    {
        /// <summary>The key (checkbox value) of the list row holding marker, or null.</summary>
        static string RowId(Browser b, string list, string marker)
        {
            // Singleline lets a row span lines, and the lazy .*? ends each match at the first
            // closing </tr>. The first row whose text contains marker wins, so a marker that is a
            // prefix of another row's text can match that row. A matching row without a chkSel box
            // yields the empty string, and no matching row yields null.
            b.Get(list);
            foreach (Match r in Regex.Matches(b.Html, "<tr.*?</tr>", RegexOptions.Singleline))
                if (r.Value.Contains(marker)) return Regex.Match(r.Value, "name=\"chkSel\" value='([^']*)'").Groups[1].Value;
            return null;
        }

        [Fact]
        public void News_AddFindEditPublishAndDelete()
        {
            var b = Site.Admin(); string u = Db.U();
            // The body is posted as HTML. Once the edit sets chkIsPublished, the storefront
            // NewsInfo page must show the body text.
            b.PostBack("Admin/_News_Add.aspx", F("txtTitle", "N" + u, "txtPublisher", "p", "txtOrigin", "o", "txtViewNumber", "0", "txtContent", "<p>正文" + u + "</p>", "btnAdd", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            b.PostBack("Admin/_News.aspx", F("txtTitle", "N" + u, "Button1", "查询"));
            // The edit link carries the id under a lowercase autoid key.
            string id = Regex.Match(b.Html, "PressNews_Edit.aspx\\?autoid=(\\d+)").Groups[1].Value;
            b.PostBack("Admin/PressNews_Edit.aspx?autoid=" + id, F("txtTitle", "NE" + u, "chkIsPublished", "on", "btnEdit", "提交"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Contains("正文" + u, Site.Visitor().Get("NewsInfo.aspx?NewsId=" + id));
            // After Delete, b holds the resulting list, which must no longer show the edited
            // title.
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/_News.aspx", id));
            Assert.DoesNotContain("NE" + u, b.Html);
        }

        [Fact]
        public void Article_InAnOpenType_AddEditDelete()
        {
            var b = Site.Admin(); string u = Db.U();
            // ckbIsOpen opens the type, and its id is then read from Article_Add's type drop-down.
            b.PostBack("Admin/_ArticleType_Add.aspx", F("txtCatName", "AT" + u, "ckbIsOpen", "on", "btnAdd", "提交"));
            string type = Regex.Match(b.Get("Admin/Article_Add.aspx"), "<option value=\"(\\d+)\">AT" + u).Groups[1].Value;
            b.PostBack("Admin/Article_Add.aspx", F("ddlArticleType", type, "txtCatName", "A" + u, "txtContent", "c", "btnAdd", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            // The article's list row must also show its type's name.
            string id = RowId(b, "Admin/Article.aspx", "A" + u);
            Assert.Contains("AT" + u, b.Html);
            b.PostBack("Admin/MisaZo_Article_Edit.aspx?autoid=" + id, F("txtCatName", "AE" + u, "btnEdit", "提交"));
            Assert.Contains("AE" + u, b.Get("Admin/Article.aspx"));
            // The type edit answers 更新成功！ (updated), where the other edits answer 修改成功！
            // (modified).
            b.PostBack("Admin/MisaZo_ArticleType_Edit.aspx?autoid=" + type, F("txtCatName", "TE" + u, "ckbIsOpen", "on", "btnEdit", "提交"));
            Assert.Equal("更新成功！", Alert(b));
            Assert.Contains("TE" + u, b.Get("Admin/Article.aspx"));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/Article.aspx", id));
            // The article is deleted before its type, and each delete removes one row.
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/MisaZo_ArticleType.aspx", type));
        }

        [Fact]
        public void HelpItem_InAType_ShowsOnTheHelpPage()
        {
            var b = Site.Admin(); string u = Db.U();
            b.PostBack("Admin/HelpType_Add.aspx", F("txtTypeName", "HT" + u, "txtSortingValue", "1", "btnAdd", "提交"));
            string type = Regex.Match(b.Get("Admin/HelpItems_Add.aspx"), "<option value=\"(\\d+)\">HT" + u).Groups[1].Value;
            // The type is renamed before the item is added, so the item list must show the new
            // name, HE plus u.
            b.PostBack("Admin/HelpType_Edit.aspx?autoid=" + type, F("txtTypeName", "HE" + u, "btnEdit", "提交"));
            Assert.Equal("修改成功！", Alert(b));
            b.PostBack("Admin/HelpItems_Add.aspx", F("ddlTypeID", type, "txtTitle", "H" + u, "txtContent", "c", "btnAdd", "提交"));
            string id = RowId(b, "Admin/HelpItems.aspx", "H" + u);
            Assert.Contains("HE" + u, b.Html);
            // A visitor must see the item's title on Help.aspx.
            Assert.Contains("H" + u, Site.Visitor().Get("Help.aspx"));
            b.PostBack("Admin/_HelpItems_Edit.aspx?autoid=" + id, F("txtTitle", "HI" + u, "btnEdit", "提交"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/HelpItems.aspx", id));
        }

        [Fact]
        public void Navigation_TypeWithContentAndItem()
        {
            var b = Site.Admin(); string u = Db.U();
            // chkIsInner with the FCKeditor1 field gives the type its own content, which
            // ExtraInfo.aspx shows by the type's id.
            b.PostBack("Admin/NavType_Add.aspx", F("txtNavName", "NT" + u, "txtSortingValue", "1", "txtUrlToNav", "ExtraInfo.aspx", "chkIsPublished", "on", "chkIsInner", "on", "FCKeditor1", "导航" + u, "btnAdd", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            string type = RowId(b, "Admin/NavType_List.aspx", "NT" + u);
            Assert.Contains("导航" + u, Site.Visitor().Get("ExtraInfo.aspx?id=" + type));
            // Only the name is posted, and the new name must reach the storefront home page.
            b.PostBack("Admin/_NavType_Edit.aspx?autoid=" + type, F("txtNavName", "NE" + u, "btnEdit", "提交"));
            Assert.Contains("NE" + u, Site.Visitor().Get("Index.aspx"));
            Assert.Contains("导航" + u, Site.Visitor().Get("ExtraInfo.aspx?id=" + type)); // the edit form opens with its content and box
            // The item's ddlHelpTypeId field takes the navigation type id. The item id is then
            // read by its content through SQL.
            b.PostBack("Admin/Add.aspx", F("ddlHelpTypeId", type, "txtContent", "项" + u, "chkIsPublished", "on", "btnAdd", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            string item = Convert.ToString(Db.Scalar("select AutoId from MisaZo_NavItems where Content=@p0", "项" + u));
            Assert.Contains("项" + u, b.Get("Admin/_NavItems_Edit.aspx?autoid=" + item));
            // The item goes before its type.
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/List.aspx", item));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/NavType_List.aspx", type));
        }

        [Fact]
        public void FriendLinks_TextAndPicture()
        {
            var b = Site.Admin(); string u = Db.U();
            // rblLinkType 0 makes a text link; 1 makes a picture link whose file goes in
            // filePicPath.
            b.PostBack("Admin/FriendLink_Add.aspx", F("rblLinkType", "0", "chkCheckStatus", "on", "txtLinkText", "T" + u, "txtLinkUrl", "http://t/", "btnAdd", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            Upload(b, "Admin/FriendLink_Add.aspx", F("rblLinkType", "1", "chkCheckStatus", "on", "txtLinkText", "P" + u, "txtLinkUrl", "http://p/", "btnAdd", "提交"), "filePicPath");
            Assert.Equal("添加成功！", Alert(b));
            string pic = Convert.ToString(Db.Scalar("select PicPath from MisaZo_FriendLink where linkText=@p0", "P" + u));
            // The stored path, resolved against Browser.Root, must load with HTTP 200.
            Assert.Equal(System.Net.HttpStatusCode.OK, new HttpClient().GetAsync(new Uri(new Uri(Browser.Root), pic)).Result.StatusCode);
            string id = RowId(b, "Admin/FriendLink.aspx", "T" + u);
            // The edit form names its text field txtlinkText. The upload here gives the text link
            // its own picture.
            Upload(b, "Admin/_FriendLink_Edit.aspx?autoid=" + id, F("txtlinkText", "TE" + u, "btnEdit", "提交"), "filePicPath");
            Assert.Equal("修改成功！", Alert(b));
            string logo = Convert.ToString(Db.Scalar("select PicPath from MisaZo_FriendLink where AutoId=@p0", id));
            // The stored path must have moved off the placeholder, and the new file must load.
            // TrimStart drops any leading ~ or / so Status gets a path relative to the root.
            Assert.NotEqual("/Images/nopic.gif", logo);
            Assert.Equal(System.Net.HttpStatusCode.OK, Status(logo.TrimStart('~', '/')));
            Assert.Equal(System.Net.HttpStatusCode.OK, Status("Images/nopic.gif")); // the default picture the link had stays
            // A second upload, with only the button posted, replaces that picture.
            Upload(b, "Admin/_FriendLink_Edit.aspx?autoid=" + id, F("btnEdit", "提交"), "filePicPath");
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal(System.Net.HttpStatusCode.NotFound, Status(logo.TrimStart('~', '/'))); // a replaced upload is removed
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/FriendLink.aspx", id));
        }

        [Fact]
        public void Advert_PictureAdvert_TextAdvertOnTheHomePage()
        {
            var b = Site.Admin(); string u = Db.U();
            // rbType rblPic stores Type 1, which is checked through SQL by link text.
            Upload(b, "Admin/_Advertisement_Add.aspx", F("ddlCategory", "2", "rbType", "rblPic", "txtWidth", "100", "txtHeight", "50", "txtLink", "http://a/",
                "cbxAutoSnail", "on", "txtSortingValue", "1", "txtLinkText", "P" + u, "btnAdd", "提交"), "fileLargePic");
            Assert.Equal("添加成功！", Alert(b));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select Type from MisaZo_Advertisement where LinkText=@p0", "P" + u)));
            // A text advert in category 1 with cbxShowStatus set must appear on the visitor's home
            // page. Its row id is read back through SQL for the delete.
            b.PostBack("Admin/_Advertisement_Add.aspx", F("ddlCategory", "1", "rbType", "rblText", "txtWidth", "1", "txtHeight", "1", "txtLink", "http://a/",
                "cbxShowStatus", "on", "txtSortingValue", "2000000000", "txtLinkText", "T" + u, "btnAdd", "提交"));
            Assert.Contains("T" + u, Site.Visitor().Get("Index.aspx"));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/advertisement.aspx", Convert.ToString(Db.Scalar("select AutoId from MisaZo_Advertisement where LinkText=@p0", "T" + u))));
        }

        [Fact]
        public void Advert_Picture_LoadsOnTheHomePage()
        {
            var b = Site.Admin(); string u = Db.U();
            Upload(b, "Admin/_Advertisement_Add.aspx", F("ddlCategory", "2", "rbType", "rblPic", "txtWidth", "100", "txtHeight", "50", "txtLink", "http://a/", "cbxAutoSnail", "on",
                "cbxShowStatus", "on", "txtSortingValue", "2000000000", "txtLinkText", "P" + u, "txtAltWords", "P" + u, "btnAdd", "提交"), "fileLargePic");
            // The regex takes the src that follows alt='P plus u' in the same tag. It must lie
            // under /UploadFile/Advertise/ and load with HTTP 200.
            string src = Regex.Match(Site.Visitor().Get("Index.aspx"), "alt='P" + u + "'[^>]*src=\"([^\"]*)\"").Groups[1].Value;
            Assert.StartsWith("/UploadFile/Advertise/", src);
            Assert.Equal(System.Net.HttpStatusCode.OK, new HttpClient().GetAsync(new Uri(new Uri(Browser.Root), src)).Result.StatusCode);
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/advertisement.aspx", Convert.ToString(Db.Scalar("select AutoId from MisaZo_Advertisement where LinkText=@p0", "P" + u))));
        }

        [Fact]
        public void Vote_ThemeWithItems()
        {
            var b = Site.Admin(); string u = Db.U();
            b.PostBack("Admin/VoteTheme_Add.aspx", F("txtThemeContent", "V" + u, "btnAdd", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            string theme = RowId(b, "Admin/_VoteTheme.aspx", "V" + u);
            b.PostBack("Admin/MisaZo_VoteTheme_Edit.aspx?autoid=" + theme, F("txtThemeContent", "VE" + u, "btnEdit", "提交"));
            Assert.Equal("修改成功！", Alert(b));
            foreach (var item in new[] { "I1" + u, "I2" + u })
                b.PostBack("Admin/VoteItem_Add.aspx", F("ddlThemeId", theme, "txtItemContent", item, "txtVotingNum", "1", "txtSortingValue", "1", "btnAdd", "提交"));
            b.PostBack("Admin/_VoteItem.aspx", F("ddlThemeId", theme, "Button1", "查询"));
            Assert.Contains("I1" + u, b.Html);
            // Each item holds 1 of the 2 votes, shown as 50.00%.
            Assert.Contains("50.00%", b.Html);
            string id = Convert.ToString(Db.Scalar("select AutoId from MisaZo_VoteItem where ItemContent=@p0", "I2" + u));
            b.PostBack("Admin/_VoteItem_Edit.aspx?autoid=" + id, F("txtItemContent", "IE" + u, "btnEdit", "提交"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/_VoteTheme.aspx", theme));
            // Every vote item and theme row is removed, so the open-theme count below starts from
            // empty tables.
            Db.Scalar("delete from MisaZo_VoteItem");
            Db.Scalar("delete from MisaZo_VoteTheme");
            Db.Insert("insert into MisaZo_VoteTheme(ThemeContent,ThemeOpen,Languages) values(@p0,1,'en')", "EN" + u); // another language's open vote
            // chkThemeOpen opens the new theme. The count of 2 shows that the other language's
            // open theme was left open.
            b.PostBack("Admin/VoteTheme_Add.aspx", F("txtThemeContent", "O" + u, "chkThemeOpen", "on", "btnAdd", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("select count(*) from MisaZo_VoteTheme where ThemeOpen=1")));
            Db.Scalar("delete from MisaZo_VoteTheme where Languages='en'");
            Db.Scalar("delete from MisaZo_VoteTheme where ThemeContent=@p0", "O" + u);   // no open theme left for the storefront's vote
        }

        [Fact]
        public void File_UploadListAndDelete()
        {
            var b = Site.Admin(); string u = Db.U();
            // The author field is the marker the list row is found by.
            Upload(b, "Admin/MisaZo_FileInfo_Add.aspx", F("txtAuthor", "F" + u, "btnSubmit", "提交"), "fileUpload");
            Assert.Equal("添加成功！", Alert(b));
            string id = RowId(b, "Admin/FileInformation.aspx", "F" + u);
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/FileInformation.aspx", id));
        }

        [Fact]
        public void BatchDelete_CountsTheRowsReallyDeleted()
        {
            var b = Site.Admin(); string u = Db.U();
            b.PostBack("Admin/_News_Add.aspx", F("txtTitle", "N" + u, "txtPublisher", "p", "txtOrigin", "o", "txtViewNumber", "0", "txtContent", "c", "btnAdd", "提交"));
            string id = RowId(b, "Admin/_News.aspx", "N" + u);
            // The delete gets two ids, and only the real one is removed: 2 attempted, 1 succeeded.
            Assert.Equal("进行2条记录删除操作,成功1条", Delete(b, "Admin/_News.aspx", id + ",999999"));
            // Deleting the same id again removes nothing, and the alert reads 删除记录失败 (deleting the
            // record failed).
            Assert.Equal("删除记录失败", Delete(b, "Admin/_News.aspx", id));
        }

        [Fact]
        public void EditPages_UnknownOrMissingId()
        {
            var b = Site.Admin();
            // An id with no row gives 没有找到相关数据！ (no related data found). A missing autoid gives
            // 页面参数读取错误！ (page parameter read error).
            b.Get("Admin/PressNews_Edit.aspx?autoid=999999");
            Assert.Equal("没有找到相关数据！", Alert(b));
            b.Get("Admin/_FriendLink_Edit.aspx");
            Assert.Equal("页面参数读取错误！", Alert(b));
        }

        [Fact]
        public void Operator_WithoutTheRight_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            // The operator is created with only an account and a password, so it holds no module
            // rights.
            b.PostBack("Admin/Operator_Add.aspx", F("txtAccountId", "o" + u, "txtPassword", "pw" + u, "TextBox1", "pw" + u, "btnAdd", "添加"));
            var o = Site.Visitor();
            Site.LogIn(o, "o" + u, "pw" + u);
            // Each content module page must refuse with the no-permission alert and render no
            // btnAdd.
            foreach (var page in new[] { "Admin/_News.aspx", "Admin/HelpItems_Add.aspx", "Admin/FriendLink.aspx", "Admin/_Advertisement_Add.aspx", "Admin/_VoteTheme.aspx", "Admin/MisaZo_FileInfo_Add.aspx" })
            {
                o.Get(page);
                Assert.Equal("对不起您没有权限访问该模块!", Alert(o));
                Assert.DoesNotContain("btnAdd", o.Html);
            }
        }

        [Fact]
        public void Advert_ScriptAdvert_AddedAndEdited_ShowsItsContentOnTheHomePage()
        {
            var b = Site.Admin(); string u = Db.U();
            // rbType RbJs makes a script advert, whose txtJsContent must reach the home page
            // verbatim, script tags included.
            b.PostBack("Admin/_Advertisement_Add.aspx", F("ddlCategory", "1", "rbType", "RbJs", "txtWidth", "1", "txtHeight", "1", "txtLink", "http://a/", "cbxShowStatus", "on",
                "txtSortingValue", "2000000001", "txtLinkText", "J" + u, "txtJsContent", "<script>document.write('S" + u + "')</script>", "btnAdd", "提交"));
            Assert.Contains("<script>document.write('S" + u + "')</script>", Site.Visitor().Get("Index.aspx"));
            string id = Convert.ToString(Db.Scalar("select AutoId from MisaZo_Advertisement where LinkText=@p0", "J" + u));
            // The edit posts only txtJsContent, and the home page must then show the bold markup
            // in its place.
            b.PostBack("Admin/Advertisement_Edit.aspx?autoid=" + id, F("txtJsContent", "<b>E" + u + "</b>", "btnEdit", "提交"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Contains("<b>E" + u + "</b>", Site.Visitor().Get("Index.aspx"));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/advertisement.aspx", id));
        }

        [Fact]
        public void VoteItem_OfALowerTheme_KeepsItsThemeWhenEdited()
        {
            var b = Site.Admin(); string u = Db.U();
            // Both themes are closed. SortingValue -1000000 and 1000000 put the item's theme at
            // one far end of any ordering by that column.
            string sql = "insert into MisaZo_VoteTheme(ThemeContent,ThemeOpen,AddingTime,SortingValue,Languages) values(@p0,0,now(),@p1,'')";
            int low = Db.Insert(sql, "L" + u, -1000000);
            Db.Insert(sql, "H" + u, 1000000);
            int item = Db.Insert("insert into MisaZo_VoteItem(ThemeId,ItemContent,VotingNum,SortingValue,Languages) values(@p0,@p1,0,1,'')", low, "I" + u);
            // The edit posts no ddlThemeId, so the item's theme comes from the selection the form
            // opens with. ThemeId must still be low afterwards.
            b.PostBack("Admin/_VoteItem_Edit.aspx?autoid=" + item, F("txtItemContent", "IE" + u, "btnEdit", "提交"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal(low, Convert.ToInt32(Db.Scalar("select ThemeId from MisaZo_VoteItem where AutoId=@p0", item)));
        }
    }
}
