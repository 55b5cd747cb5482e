/*
 * Tests the admin operator and department pages through the Browser that Site.Admin returns.
 * AddOperator creates an operator and reads its AutoId from the search list; the operator tests
 * then grant rights, edit, suspend and delete by that id, and log in as the operator to check
 * access. The department tests build rows on two separate modules and find their ids in the list
 * HTML before they edit and delete them.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace MisaZo.Tests
{
    /// <summary>Admin operators, their rights and the two department modules.</summary>
    public class OperatorsTests
    {
        /// <summary>
        /// This is the refusal text that these tests expect on pages the operator has no right to.
        /// </summary>
        const string Refused = "对不起，您没有该操作的权限！";

        /// <summary>Adds an operator and returns its AutoId, read back from the operator list's search.</summary>
        static string AddOperator(Browser admin, string account, string password)
        {
            admin.PostBack("Admin/Operator_Add.aspx", new Dictionary<string, string> {
                { "txtAccountId", account }, { "txtPassword", password }, { "TextBox1", password }, { "txtName", "测试" }, { "btnAdd", "添加" } });
            Assert.Contains("添加成功", admin.Html);
            admin.PostBack("Admin/_Operator.aspx", new Dictionary<string, string> { { "txtAccountId", account }, { "Button1", "查询" } });
            // The AutoId is read from the list row whose next cell is the account. If no row
            // matches, Groups[1].Value is an empty string.
            return Regex.Match(admin.Html, "<td>(\\d+)</td><td>" + account + "</td>").Groups[1].Value;
        }

        [Fact]
        public void Operator_WithGivenRights_OpensOnlyThosePages()
        {
            var admin = Site.Admin();
            string account = "op" + Db.U(), id = AddOperator(admin, account, "pw1");
            admin.Get("Admin/Operator_Rights.aspx?AutoId=" + id);
            var form = Browser.Inputs(admin.Html);
            // The rights checkbox is found by its value, because its name depends on where it sits
            // on the page.
            string box = Regex.Match(admin.Html, "name=\"([^\"]+)\" value=\"13\"").Groups[1].Value;   // 13: the operator list
            form[box] = "13";
            form["btnSubmit"] = "保存权限";
            // The form is posted back to the same rights page, query included, so the same AutoId
            // is saved.
            admin.Post(admin.Url.PathAndQuery, form);
            Assert.Contains("权限编辑成功", admin.Html);

            var op = Site.Visitor();
            Site.LogIn(op, account, "pw1");
            op.Get("Admin/_Operator.aspx");
            Assert.Contains(account, op.Html);
            op.Get("Admin/_ErrorLog.aspx");
            Assert.Contains(Refused, op.Html);
            op.Get("Admin/Operator_Add.aspx");
            Assert.Contains(Refused, op.Html);
        }

        [Fact]
        public void Operator_IsEditedSuspendedAndDeleted()
        {
            var admin = Site.Admin();
            string account = "op" + Db.U(), id = AddOperator(admin, account, "pw1");
            admin.PostBack("Admin/Operator_Edit.aspx?autoid=" + id, new Dictionary<string, string> {
                { "txtPassword", "pw2" }, { "txtConfirmPwd", "pw2" }, { "txtName", "改名" + account }, { "btnEdit", "修改" } });
            Assert.Contains("修改成功", admin.Html);
            var op = Site.Visitor();
            Site.LogIn(op, account, "pw2");
            // Logging in with the new password must set the operator cookie, which shows the
            // password change was stored.
            Assert.NotNull(op.Cookie("MisaZoOperator"));

            admin.PostBack("Admin/_Operator.aspx", new Dictionary<string, string> { { "txtAccountId", account }, { "Button1", "查询" } });
            Assert.Contains("改名" + account, admin.Html);
            var form = Browser.Inputs(admin.Html);
            // The row checkbox name has a variable ctl index, so it is matched with a pattern
            // instead of being written out.
            form[Regex.Match(admin.Html, "name=\"(griOperator\\$ctl\\d+\\$ckbAll)\"").Groups[1].Value] = "on";
            // __EVENTTARGET makes the WebForms postback act as a click on the LBSuspendAll link.
            form["__EVENTTARGET"] = "LBSuspendAll";
            admin.Post(admin.Url.PathAndQuery, form);
            // The fifth cell after the account must read True for the suspended row.
            Assert.Matches("<td>" + account + "</td>(<td>[^<]*</td>){4}<td>True</td>", admin.Html);

            Site.Delete(admin, "Admin/_Operator.aspx", id);
            Assert.Contains("成功1条", admin.Html);
            Assert.DoesNotContain("<td>" + account + "</td>", admin.Html);
        }

        [Fact]
        public void Department_Tree_AddEditDelete()
        {
            var admin = Site.Admin();
            string top = "总部" + Db.U(), child = "一组" + Db.U();
            admin.PostBack("Admin/MisaZo_Department_Add.aspx", new Dictionary<string, string> { { "txtDepName", top }, { "chkTopRank", "on" }, { "btnAdd", "添加" } });
            Assert.Contains("添加成功", admin.Html);
            // Top departments are listed in the parent dropdown with a ├ prefix before their
            // names. The child's parent id is read from that option.
            string topId = Regex.Match(admin.Html, "<option value=\"(\\d+)\">├" + top).Groups[1].Value;
            admin.PostBack("Admin/MisaZo_Department_Add.aspx", new Dictionary<string, string> { { "txtDepName", child }, { "ddlDepName", topId }, { "btnAdd", "添加" } });
            Assert.Contains("添加成功", admin.Html);

            admin.Get("Admin/MisaZo_Department.aspx");   // the tree lists the new top department and its child last
            // The page count is read so that the last page can be opened, where the new rows are
            // listed.
            var pages = int.Parse(Regex.Match(admin.Html, "id=\"lblPageCount\">(\\d+)<").Groups[1].Value);
            admin.Get("Admin/MisaZo_Department.aspx?pageIndex=" + pages);
            // The child row shows four dots before its name and then the parent's name.
            var row = Regex.Match(admin.Html, "<td>(\\d+)</td><td>\\.\\.\\.\\." + child + "</td><td>" + top + "</td>");
            Assert.True(row.Success, "the child is listed under its parent, indented");
            string childId = row.Groups[1].Value;

            // Choosing the department itself as its own parent must be refused with the error
            // message.
            admin.PostBack("Admin/MisaZo_Department_Edit.aspx?autoid=" + childId, new Dictionary<string, string> { { "ddlDepName", childId }, { "btnAdd", "修改" } });
            Assert.Contains("上级部门选择有误", admin.Html);
            Site.Delete(admin, "Admin/MisaZo_Department.aspx", childId);
            Assert.Contains("成功1条", admin.Html);
            Assert.DoesNotContain(child, admin.Html);
        }

        [Fact]
        public void Department_SecondModule_AddEditDelete()
        {
            var admin = Site.Admin();
            string name = "财务部" + Db.U();
            // The new department is posted with parent value 0.
            admin.PostBack("Admin/Dep_Add.aspx", new Dictionary<string, string> { { "txtDepName", name }, { "ddlDepName", "0" }, { "btnAdd", "添加" } });
            Assert.Contains("添加成功", admin.Html);
            admin.Get("Admin/MisaZo_Dep.aspx");
            string id = Regex.Match(admin.Html, "<td>(\\d+)</td><td>" + name + "</td>").Groups[1].Value;
            // The edit page path uses dots, and its name field is txtDepname, as written here.
            admin.PostBack("Admin/MisaZo.Dep.Edit.aspx?autoid=" + id, new Dictionary<string, string> { { "txtDepname", name + "处" }, { "btnAdd", "修改" } });
            Assert.Contains("修改成功", admin.Html);
            admin.Get("Admin/MisaZo_Dep.aspx");
            Assert.Contains(name + "处", admin.Html);
            Site.Delete(admin, "Admin/MisaZo_Dep.aspx", id);
            Assert.DoesNotContain(name, admin.Html);
        }
    }
}
