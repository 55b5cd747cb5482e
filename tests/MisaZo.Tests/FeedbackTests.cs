/*
 * Drives the admin feedback pages through an operator browser. Each test creates rows by SQL or
 * through a member's own request, finds the new AutoId from a result link or a query, then
 * replies, edits or deletes, and checks the alert and what the admin or member sees next. The last
 * test expects every listed page to refuse an operator added with only an account and password.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Admin customer feedback: guestbook, message types, product comments, inquiries, shortage requests, site notes.</summary>
    public class FeedbackTests
    {
        /// <summary>
        /// Turns the value Db.Scalar gives for the query into a string, ready for a query string or
        /// for Delete.
        /// </summary>
        static string Id(string sql, params object[] args)
        {
            return Convert.ToString(Db.Scalar(sql, args));
        }

        [Fact]
        public void Guestbook_OperatorFindsAMembersMessage_RepliesAndDeletes()
        {
            var b = Site.Admin(); string u = Db.U();
            // Seeded as checked and unreplied under member id "m"+u, which is later used to read
            // the reply on the member's side.
            Db.Insert("insert into MisaZo_Message(Title,Content,MemberId,AddingTime,IsChecked,IsReplyed,IsShielded,IsAnonymous,IsSubject,Languages,Type) values(@p0,@p1,@p2,now(),1,0,0,0,0,'','1')", "M" + u, "留言" + u, "m" + u);
            Assert.Contains("M" + u, b.Get("Admin/Messages_List.aspx"));
            // The search sends the member id in txtTitle with ddlType "3"; the AutoId for the
            // reply and the delete is taken from the Message_Replay link in the result.
            b.PostBack("Admin/Message.aspx", F("ddlType", "3", "txtTitle", "m" + u, "Button1", "查询"));
            string id = Regex.Match(b.Html, "Message_Replay.aspx\\?autoid=(\\d+)").Groups[1].Value;
            Assert.Contains("M" + u, b.Html);
            Assert.Contains("留言" + u, b.Get("Admin/Message_Replay.aspx?autoid=" + id));
            b.PostBack("Admin/Message_Replay.aspx?autoid=" + id, F("txtReplayText", "回复" + u, "btnReplay", "提交"));
            Assert.Equal("回复成功!", Alert(b));
            Assert.Contains("回复" + u, Db.Member("m" + u).Get("Center/UserMessage.aspx"));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/Message.aspx", id));
            // Posting with ckbIsShielded on must store IsShielded 1, checked by reading the row
            // back by its title.
            b.PostBack("Admin/Message_Add.aspx", F("txtReplayTitle", "A" + u, "txtReplayContent", "c", "txtMemberId", "m" + u, "ckbIsShielded", "on", "btnAdd", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select IsShielded from MisaZo_Message where Title=@p0", "A" + u)));
        }

        [Fact]
        public void MessageTypes_AddEdit_DeleteOnlyWhenUnused()
        {
            var b = Site.Admin(); string u = Db.U();
            b.PostBack("Admin/MessageType_Add.aspx", F("txtThemeName", "T" + u, "ckbIsOpen", "on", "btnAdd", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            string id = Id("select AutoId from MisaZo_MessageType where ThemeName=@p0", "T" + u);
            Assert.Contains("T" + u, b.Get("Admin/MessageType.aspx"));
            b.PostBack("Admin/MessageType_Edit.aspx?autoid=" + id, F("txtThemeName", "TE" + u, "btnEdit", "提交"));
            Assert.Equal("修改成功！", Alert(b));
            // A message pointing at the type makes the first delete fail with the refusal alert;
            // once that message is removed by the AutoId Insert returned, the same delete must
            // remove one record.
            int msg = Db.Insert("insert into MisaZo_Message(Title,Type) values(@p0,@p1)", "M" + u, id);
            Assert.Equal("为保证数据完整性该类别无法删除!请先清空该类下的所有留言信息!", Delete(b, "Admin/MessageType.aspx", id));
            Db.Scalar("delete from MisaZo_Message where AutoId=@p0", msg);
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/MessageType.aspx", id));
        }

        [Fact]
        public void ProductComment_ChecksRepliesAndDeletes()
        {
            var b = Site.Admin(); string u = Db.U();
            int pro = Db.Product("P" + u, Db.Category("C" + u), 5);
            // The comment is tied to the product by ddlProId; the search finds it by title and
            // must show the product's name.
            b.PostBack("Admin/_ProComment_Add.aspx", F("txtMemberId", "m" + u, "ddlProId", pro.ToString(), "txtEmail", "a@b.c", "txtTitle", "C" + u, "txtContent", "评论" + u,
                "txtIp", "1.2.3.4", "txtAddingTime", "2026-01-01", "txtAlteringTime", "2026-01-01", "txtReplyingTime", "2026-01-01", "btnAdd", "提交"));
            Assert.Equal("添加成功！", Alert(b));
            b.PostBack("Admin/_ProComment.aspx", F("txtTitle", "C" + u, "Button1", "查询"));
            Assert.Contains("P" + u, b.Html);
            string id = Regex.Match(b.Html, "ProComment_Content.aspx\\?autoid=(\\d+)").Groups[1].Value;
            // Posting with ckbIsChecked on and a reply must alert success, and the reloaded
            // content page must show the reply.
            b.PostBack("Admin/ProComment_Content.aspx?autoid=" + id, F("ckbIsChecked", "on", "txtReplierName", "op", "txtReplyingContent", "答" + u, "btnAdd", "提交"));
            Assert.Equal("回复成功", Alert(b));
            Assert.Contains("答" + u, b.Get("Admin/ProComment_Content.aspx?autoid=" + id));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/_ProComment.aspx", id));
        }

        [Fact]
        public void Inquiry_OperatorRepliesFindsAndDeletes()
        {
            var b = Site.Admin(); string u = Db.U();
            int pro = Db.Product("P" + u, Db.Category("C" + u), 5);
            // Seeded with IsReplied 0, so the DDlIsReplied "1" search must not list its reply link
            // before the reply but must list it after. The closing quote in the expected link
            // stops autoid=12 from matching inside autoid=123.
            int id = Db.Insert("insert into MisaZo_ProInquiry(ProId,MemberId,Title,Content,Ip,AddingTime,IsChecked,IsReplied,IsShielded,Languages) values(@p0,'',@p1,'问题',  '1.1.1.1',now(),0,0,0,'')", pro, "Q" + u);
            b.PostBack("Admin/MisaZo_ProInquiry.aspx", F("txtTitle", "Q" + u, "DDlIsReplied", "1", "Button1", "查询"));
            Assert.DoesNotContain("ProInquiry_Reply.aspx?autoid=" + id + "\"", b.Html);
            Assert.Contains("P" + u, b.Get("Admin/ProInquiry_Reply.aspx?autoid=" + id));
            b.PostBack("Admin/ProInquiry_Reply.aspx?autoid=" + id, F("ckbIsChecked", "on", "txtReplierName", "op", "txtReplyingContent", "答" + u, "btnAdd", "提交"));
            Assert.Equal("回复成功", Alert(b));
            b.PostBack("Admin/MisaZo_ProInquiry.aspx", F("txtTitle", "Q" + u, "DDlIsReplied", "1", "Button1", "查询"));
            Assert.Contains("ProInquiry_Reply.aspx?autoid=" + id + "\"", b.Html);
            // After the reply, the reply page shows the answered status.
            Assert.Contains("已回复", b.Get("Admin/ProInquiry_Reply.aspx?autoid=" + id));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/MisaZo_ProInquiry.aspx", id.ToString()));
        }

        [Fact]
        public void ShortageRequest_IsAnswered()
        {
            var b = Site.Admin(); string u = Db.U();
            // The member files the request by a plain GET, and the page's trimmed answer must be
            // exactly "1".
            Assert.Equal("1", Db.Member("m" + u).Get("AddItemShortage.aspx?proName=S" + u + "&needNum=2&remarks=r&unitName=pc").Trim());
            b.PostBack("Admin/ItemShortage.aspx", F("txtMemberId", "m" + u, "Button1", "查询"));
            string id = Regex.Match(b.Html, "MisaZo_ItemShortage_Edit.aspx\\?autoid=(\\d+)").Groups[1].Value;
            Assert.Contains("S" + u, b.Html);
            b.PostBack("Admin/MisaZo_ItemShortage_Edit.aspx?autoid=" + id, F("txtReplyContent", "到货" + u, "btnAdd", "提交"));
            Assert.Equal("修改成功！", Alert(b));
            Assert.Contains("到货" + u, b.Get("Admin/MisaZo_ItemShortage_Edit.aspx?autoid=" + id));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/ItemShortage.aspx", id));
        }

        [Fact]
        public void SiteNotes_OperatorSendsOne_AndReadsTheMembers()
        {
            var b = Site.Admin(); string u = Db.U();
            var m = Db.Member("m" + u);
            // Sending takes two posts: the member-picker button returns a page whose inputs
            // Browser.Inputs collects, hidSelectAll is set to the member id, and the whole set is
            // posted back to the same path and query.
            b.PostBack("Admin/MisaZo_InitiateSiteNote.aspx", F("txtTitle", "R" + u, "txtContent", "通知" + u, "btnAdd", "选择会员"));
            var form = Browser.Inputs(b.Html);
            form["hidSelectAll"] = "m" + u; form["btnSubmit"] = "发送";
            b.Post(b.Url.PathAndQuery, form);
            Assert.Equal("发送成功！", Alert(b));
            Assert.Contains("R" + u, m.Get("Center/UserReSiteNote.aspx"));
            // Found by title so the other member can aim a delete at a note it does not own.
            string re = Id("select AutoId from MisaZo_ReSiteNote where Title=@p0", "R" + u);
            var other = Db.Member("o" + u); // deletes none of m's notes
            other.Get("AddSiteNote.aspx?Type=DelReSiteNote&Id=" + re);
            // The handler must answer "-3", and the admin details page must still show the note
            // afterwards.
            Assert.Equal("-3", other.Post("Handler/UserCenter/DelReSiteNote.ashx", F("Id", re)));
            Assert.Contains("通知" + u, b.Get("Admin/MisaZo_ReSiteNote_Details.aspx?autoid=" + re));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/MisaZo_ReSiteNote.aspx", re));

            // m writes a site note by GET; the other member's delete must answer "-2", and the
            // note must stay in the admin list.
            m.Get("AddSiteNote.aspx?Type=Add&Title=N" + u + "&Content=c");
            string note = Id("select AutoId from MisaZo_SiteNote where Title=@p0", "N" + u);
            other.Get("AddSiteNote.aspx?Type=DelSiteNote&Id=" + note);
            Assert.Equal("-2", other.Post("Handler/UserCenter/DelSiteNote.ashx", F("Id", note)));
            Assert.Contains("N" + u, b.Get("Admin/MisaZo_SiteNote.aspx"));
            Assert.Equal("进行1条记录删除操作,成功1条", Delete(b, "Admin/MisaZo_SiteNote.aspx", Id("select AutoId from MisaZo_SiteNote where Title=@p0", "N" + u)));
        }

        [Fact]
        public void Operator_WithoutTheRight_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            // The operator gets only an account and password; logged in from a fresh browser, each
            // listed page must answer with the no-right alert.
            b.PostBack("Admin/Operator_Add.aspx", F("txtAccountId", "o" + u, "txtPassword", "pw" + u, "TextBox1", "pw" + u, "btnAdd", "添加"));
            var o = Site.Visitor();
            Site.LogIn(o, "o" + u, "pw" + u);
            foreach (var page in new[] { "Admin/Message.aspx", "Admin/MisaZo_ProInquiry.aspx", "Admin/ItemShortage.aspx", "Admin/MisaZo_InitiateSiteNote.aspx", "Admin/HistoryMessage_Edit.aspx?autoid=1", "HistoryMessage_Mem.aspx" })
            {
                o.Get(page);
                Assert.Equal("对不起您没有权限访问该模块!", Alert(o));
            }
        }
    }
}
