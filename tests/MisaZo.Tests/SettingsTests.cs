/*
 * Checks the admin site-settings pages by posting each form through a logged-in Browser. The saved
 * value is then read back from the same page's inputs, the Shop logic layer, a direct Db query, or
 * the storefront page or file a visitor receives. Values carry a Db.U() suffix or a random number,
 * so only this run's save can satisfy a check. Template, CSS and language edits write files the
 * site then serves, so those checks fetch the files themselves. Broken XML, a missing template
 * folder, a duplicate template name and a path outside the site are each expected to be refused
 * with their message.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using MisaZo.Entity;
using MisaZo.Logic;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Admin site settings: shop config, switches, pictures, IP access, languages, templates, CSS, agreement.</summary>
    public class SettingsTests
    {
        [Fact]
        public void Config_Edit_ShowsOnStorefront()
        {
            var b = Site.Admin(); string u = Db.U();
            b.PostBack("Admin/_Config.aspx", F("txtcompanyName", "公司" + u, "txttitle", "标题" + u, "txtsiteName", "网站" + u, "txtNotice", "公告" + u,
                "txtTell", "010-12345678", "txtEmail", "shop@shop.example",
                "txtkeywords", "关键字" + u, "txtProRowNum", "4", "txtCategoryNameLength", "10", "txtCatRowNum", "4", "txtProNameLength", "20",
                "txtMessageBottomCharNum", "5", "txtProPageSize", "12", "txtCommentBottomCharNum", "5", "txtCatPageSize", "12", "txtShowingNewsNum", "5",
                "txtDefaultUILanguage", "chinese", "txtEqualRMBValPerPoint", "1", "txtNewsTitleNum", "20", "txtBrandNameLength", "10", "btnAdd", "保存"));
            Assert.Equal("修改成功！", Alert(b));
            // A logged-out visitor's login page must show the new title, site name, notice,
            // company name and keywords.
            string page = Site.Visitor().Get("UserLogin.aspx");
            foreach (var s in new[] { "标题" + u, "网站" + u, "公告" + u, "公司" + u, "关键字" + u }) Assert.Contains(s, page);
        }

        [Fact]
        public void Switches_PicSizes_AndWatermark_AreSaved()
        {
            // Random.Next(100, 999) gives a number from 100 to 998, used both in the close reason
            // and as the picture width.
            var b = Site.Admin(); string n = (new Random().Next(100, 999)).ToString();
            b.PostBack("Admin/ConfigController.aspx", F("txtCloseReason", "维护" + n, "txtUserPaymentTime", "7", "txtReceivingAddCeiling", "5", "chkIsSiteOpen", "on", "btnEdit", "保存"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal("维护" + n, Browser.Inputs(b.Get("Admin/ConfigController.aspx"))["txtCloseReason"]);
            b.PostBack("Admin/_PicSize.aspx", F("txtProBigPicWidth", n, "txtProBigPicHeight", "300", "btnEdit", "保存"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal(n, Browser.Inputs(b.Get("Admin/_PicSize.aspx"))["txtProBigPicWidth"]);
            // A watermark row for english is inserted directly, so the checks below can show that
            // saving the form changes only its own language's row.
            int other = Db.Insert("insert into MisaZo_PicWaterMark(TextInfo,Languages) values(@p0,'english')", "OTHER" + n);
            for (int i = 0; i < 2; i++) // a language's first save adds its row, the next one edits it
            {
                b.PostBack("Admin/_PicWaterMark.aspx", F("txtTextInfo", "MARK" + n, "rblMarkType", "False", "rblShowLocation", "center", "ddlFontSize", "24px", "txtTransparency", "60", "btnEdit", "保存"));
                Assert.Equal("修改成功！", Alert(b));
            }
            var wm = Browser.Inputs(b.Get("Admin/_PicWaterMark.aspx"));
            Assert.Equal("MARK" + n, wm["txtTextInfo"]);
            Assert.Equal("center", wm["rblShowLocation"]);
            Assert.Equal("OTHER" + n + "|english", Db.Scalar("select concat(TextInfo,'|',Languages) from MisaZo_PicWaterMark where AutoId=@p0", other)); // another language's row is left as it was
            // Removes the inserted row; Db.Scalar runs the delete and its result is unused.
            Db.Scalar("delete from MisaZo_PicWaterMark where AutoId=@p0", other);
        }

        [Fact]
        public void IpAccess_Add_Edit_Delete()
        {
            var b = Site.Admin(); var r = new Random();
            string ip = "10." + r.Next(1, 250) + "." + r.Next(1, 250) + "." + r.Next(1, 250), ip2 = ip.Substring(0, ip.LastIndexOf('.')) + ".251";
            b.PostBack("Admin/IPAccessConfigAdd.aspx", F("txtIpToShield", ip, "chkIsShielded", "on", "txtShieldStartTime", "2026-01-01", "txtShieldEndTime", "2027-01-01", "txtShieldReason", "测试", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            // Searching by the address narrows the list, so the first edit link is this entry's.
            b.PostBack("Admin/_IPAccessConfig.aspx", F("txtIpToShield", ip, "Button1", "搜索"));
            string id = Regex.Match(b.Html, "_IPAccessConfig_Edit.aspx\\?autoid=(\\d+)").Groups[1].Value;
            b.PostBack("Admin/_IPAccessConfig_Edit.aspx?autoid=" + id, F("txtIpToShield", ip2, "chkIsShielded", "on", "btnEdit", "保存"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Equal(ip2, Browser.Inputs(b.Get("Admin/_IPAccessConfig_Edit.aspx?autoid=" + id))["txtIpToShield"]);
            Delete(b, "Admin/_IPAccessConfig.aspx", id);
            Assert.Equal("进行1条记录删除操作,成功1条", Alert(b));
            // A lookup by the deleted id returns an empty table.
            Assert.Equal(0, Shop.GetIPAccessConfig(Convert.ToInt32(id)).Tables[0].Rows.Count);
        }

        [Fact]
        public void Language_Add_WritesXml_AndSwitchesOff()
        {
            var b = Site.Admin(); string u = Db.U();
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><MisaZo><home>Home" + u + "</home></MisaZo>";
            b.PostBack("Admin/Language_Add.aspx", F("txtLanguageName", "L" + u, "txtXMLFileName", "x" + u, "ckbIsOpen", "on", "txtXmlMode", xml, "btnAdd", "添加"));
            Assert.Contains("添加成功!", b.Html);
            // The posted XML is written as a file served at Language/{file name}.xml.
            Assert.Contains("Home" + u, b.Get("Language/x" + u + ".xml"));
            b.Get("Admin/Lanauage.aspx");
            // The list row shows the name cell and then the file name cell; the lazy match takes
            // the first AutoId after them.
            string id = Regex.Match(b.Html, "L" + u + "</td><td>x" + u + "</td>.*?AutoId=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
            // The empty ckbIsOpen value switches the language off, and the XML is rewritten with
            // Home replaced by Start.
            b.PostBack("Admin/Lanauage_Edit.aspx?AutoId=" + id, F("ckbIsOpen", "", "txtXmlMode", xml.Replace("Home", "Start"), "btnEdit", "保存"));
            Assert.Contains("更新成功!", b.Html);
            Assert.Contains("Start" + u, b.Get("Language/x" + u + ".xml"));
            // A switched-off language no longer appears on the list page.
            Assert.DoesNotContain("L" + u, b.Get("Admin/Lanauage.aspx"));
        }

        [Fact]
        public void Language_WithBrokenXml_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            // The XML has unclosed tags, so it must be refused, and GetAllLanguage then returns 0
            // for that name and file.
            b.PostBack("Admin/Language_Add.aspx", F("txtLanguageName", "B" + u, "txtXMLFileName", "b" + u, "txtXmlMode", "<MisaZo><home>", "btnAdd", "添加"));
            Assert.Contains("对不起!请不要更改文件格式!", b.Html);
            Assert.Equal(0, Shop.GetAllLanguage("B" + u, "b" + u));
        }

        [Fact]
        public void Template_Add_ThenFileEdit_ShowsOnStorefront()
        {
            var b = Site.Admin(); string u = Db.U();
            // rblInUse True makes the new template the one GetCurrentInUseTemplate returns.
            b.PostBack("Admin/MisaZo_Template_Add.aspx", F("txtTempName", "模板" + u, "txtTempPath", "Template", "rblInUse", "True", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            Assert.Equal("模板" + u, Shop.GetCurrentInUseTemplate().TempName);
            string path = null;
            // The file list is paged: pages 1 to 19 are tried, stopping at the first edit link
            // whose AutoId ends in /userlogin.html.
            for (int p = 1; path == null && p < 20; p++)
            {
                var m = Regex.Match(b.Get("Admin/MisaZo_FileTemplate.aspx?pageIndex=" + p), "MisaZo_FileTemplate_Edit.aspx\\?AutoId=([^\"]*/userlogin.html)");
                // The link is HTML-encoded in the page, so it is decoded here, then URL-escaped
                // again for the query below.
                if (m.Success) path = WebUtility.HtmlDecode(m.Groups[1].Value);
            }
            Assert.NotNull(path);
            string edit = "Admin/MisaZo_FileTemplate_Edit.aspx?AutoId=" + Uri.EscapeDataString(path);
            // TrimStart drops the leading newlines of the textarea's content, so posting it back
            // does not add lines.
            string text = Browser.Inputs(b.Get(edit))["txtTempFile"].TrimStart('\r', '\n');
            Assert.Contains("会员登录", text);
            // An HTML comment placed before </head> marks the file; the storefront login page must
            // then contain it and still show its original text.
            b.PostBack(edit, F("txtTempFile", text.Replace("</head>", "<!-- tpl" + u + " --></head>"), "btnCss", "保存"));
            Assert.Equal("已保存!", Alert(b));
            string page = Site.Visitor().Get("UserLogin.aspx");
            Assert.Contains("tpl" + u, page);
            Assert.Contains("会员登录", page);
        }

        [Fact]
        public void Template_DuplicateName_OrMissingFolder_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            b.PostBack("Admin/MisaZo_Template_Add.aspx", F("txtTempName", "缺" + u, "txtTempPath", "NoSuchFolder" + u, "btnAdd", "添加"));
            // The folder is checked first, so a name that is otherwise new is refused when its
            // path does not exist.
            Assert.Equal("指定的路径不存在！请检查后重试", Alert(b));
            b.PostBack("Admin/MisaZo_Template_Add.aspx", F("txtTempName", "重" + u, "txtTempPath", "Template", "btnAdd", "添加"));
            // The first add creates the name; this second add with the same name must be refused.
            b.PostBack("Admin/MisaZo_Template_Add.aspx", F("txtTempName", "重" + u, "txtTempPath", "Template", "btnAdd", "添加"));
            Assert.Equal("模板名重复！请选用其它名称！", Alert(b));
        }

        [Fact]
        public void Css_Edit_ShowsOnStorefront_AndStaysInsideTheSite()
        {
            var b = Site.Admin(); string u = Db.U();
            // Finds the edit link for misazo.css in the CSS list and decodes its HTML entities; an
            // empty match means the file is not listed.
            string link = WebUtility.HtmlDecode(Regex.Match(b.Get("Admin/MisaZo_Css.aspx"), "MisaZo_Css_Edit.aspx\\?AutoId=([^\"]*misazo.css)").Groups[1].Value);
            Assert.NotEqual("", link);
            string edit = "Admin/MisaZo_Css_Edit.aspx?AutoId=" + link;
            string css = Browser.Inputs(b.Get(edit))["txtTempFile"].TrimStart('\r', '\n');
            b.PostBack(edit, F("txtTempFile", css + "\n/* css" + u + " */\n", "btnCss", "保存"));
            Assert.Equal("已保存!", Alert(b));
            // The visitor's copy of css/misazo.css must contain the appended marker comment.
            Assert.Contains("css" + u, Site.Visitor().Get("css/misazo.css"));
            // A path outside the site, passed as AutoId, must be answered with the invalid-path
            // text at the start of the reply.
            Assert.StartsWith("文件路径无效!", b.Get("Admin/MisaZo_Css_Edit.aspx?AutoId=" + Uri.EscapeDataString("/etc/hostname")));
        }

        [Fact]
        public void RegAgreement_Edit_ShowsOnRegistration()
        {
            var b = Site.Admin(); string u = Db.U();
            // The agreement is stored as HTML and shown on RegAgreement.aspx.
            b.PostBack("Admin/MisaZo_RegAgreement.aspx", F("txtRegText", "<p>协议" + u + "</p>", "btnAdd", "保存"));
            Assert.Equal("设置成功", Alert(b));
            Assert.Contains("协议" + u, Site.Visitor().Get("RegAgreement.aspx"));
        }

        [Fact]
        public void Operator_WithoutTheRight_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            b.PostBack("Admin/Operator_Add.aspx", F("txtAccountId", "s" + u, "txtPassword", "pw" + u, "TextBox1", "pw" + u, "btnAdd", "添加"));
            var o = Site.Visitor();
            Site.LogIn(o, "s" + u, "pw" + u);
            // Same rights check as for payment and delivery, here across config, IP access,
            // templates and languages.
            foreach (var page in new[] { "Admin/_Config.aspx", "Admin/_IPAccessConfig.aspx", "Admin/MisaZo_Template.aspx", "Admin/Lanauage.aspx" })
            {
                o.Get(page);
                Assert.Equal("对不起您没有权限访问该模块!", Alert(o));
                Assert.DoesNotContain("<table>", o.Html);
            }
        }
    }
}
