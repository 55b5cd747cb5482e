/*
 * Lets an administrator write a site note and send it to members picked from a paged member list.
 * btnAdd_Click binds the member grid and swaps the note panel for the list panel. btnSubmit_Click
 * reads the selected member ids from a hidden field and stores one note per id through
 * Shop.AddReSiteNote. DefaultDataSet and SearchDataSet fetch one page of member columns sorted by
 * adding time. PageDataSet asks only for count(*), and it picks the search query when ViewState
 * holds a "search" entry.
 */
namespace MisaZo.Web.Admin
{
    using MisaZo.Common;
    using MisaZo.Entity;
    using MisaZo.Logic;
    using MisaZo.Web.UI;
    using System;
    using System.Data;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class MisaZo_InitiateSiteNote : BackPageParent
    {
        protected Button btnAdd;
        protected Button btnSubmit;
        protected HtmlForm form1;
        protected HtmlInputHidden hidSelectAll;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnLast;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnPrev;
        protected GridView griMember;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator rfvTitle;
        protected Panel pNote;
        protected TextBox txtContent;
        protected TextBox txtGoPage;
        protected TextBox txtTitle;
        protected Panel pMemberList;

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            this.griMember.DataSource = base.GetDataSet();
            this.griMember.DataBind();
            this.pNote.Visible = false;
            this.pMemberList.Visible = true;
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string str = this.hidSelectAll.Value;
            int num = 0;
            // One note object is reused for every send and only MemberId changes, so every
            // recipient gets the same title, content and operator.
            ReSiteNote rsn = new ReSiteNote {
                Content = this.txtContent.Text,
                IsOld = false,
                OperatorId = "管理员",
                Title = this.txtTitle.Text
            };
            // A value such as "a,b,c" splits into three ids and three sends. Success is reported
            // only if all three return a positive result, so one failed send reports failure for
            // the whole batch.
            if (str.Contains(","))
            {
                // Split keeps empty entries, so a trailing comma adds an empty id that is also
                // sent and counted in the required total.
                for (int i = 0; i < str.Split(new char[] { ',' }).Length; i++)
                {
                    rsn.MemberId = str.Split(new char[] { ',' })[i];
                    if (this.AdminSendNote(rsn) > 0)
                    {
                        num++;
                    }
                }
                if (num == str.Split(new char[] { ',' }).Length)
                {
                    base.Alert(1, "发送成功！");
                }
                else
                {
                    base.Alert(-1, "发送失败！");
                }
            }
            else
            {
                // Without a comma, the whole value is treated as one member id.
                rsn.MemberId = str;
                if (this.AdminSendNote(rsn) > 0)
                {
                    base.Alert(1, "发送成功！");
                }
                else
                {
                    base.Alert(-1, "发送失败！");
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 201;
            base.Page_Load(sender, e);
        }

        public int AdminSendNote(ReSiteNote rsn)
        {
            return Shop.AddReSiteNote(rsn);
        }

        protected override void BindData()
        {
            this.griMember.DataSource = base.GetDataSet();
            this.griMember.DataBind();
        }

        protected override DataSet DefaultDataSet()
        {
            Entity.Member member = new Entity.Member {
                ColumnList = "[AutoId],[FullName],[MemberId],[Telephone],[rankid],[Sex],[ZipCode],[CompanyName],[AddingTime],[IsVerified],[BanPeriod],[IsBanned],[PointNum],[AccountBalance]",
                PageIndex = base.PageIndex(),
                PageSize = this.PageSize(),
                SortingName = "[addingtime]"
            };
            return Shop.GetMember(member);
        }

        /// <summary>
        /// Builds an HTML span for the grid. A null value, a blank value or a rank id that yields
        /// no name gets the grey default label; any other rank name is wrapped in a green span.
        /// </summary>
        public string GetRankName(object obj)
        {
            string str = string.Empty;
            if (obj == null)
            {
                return "<span style='color:#8d8d8d'>普通会员</span>";
            }
            if (obj.ToString().Trim().Length == 0)
            {
                return "<span style='color:#8d8d8d'>普通会员</span>";
            }
            // The value is converted to an int rank id. The name lookup runs here and runs again
            // when the green span is built.
            Entity.MemberRank rank = new Entity.MemberRank {
                AutoId = ChangeStrToInt(obj.ToString())
            };
            str = Shop.GetRankNameByRankId(rank);
            if (str.Trim().Length == 0)
            {
                return "<span style='color:#8d8d8d'>普通会员</span>";
            }
            return ("<span style='color:green'>" + Shop.GetRankNameByRankId(rank) + "</span>");
        }

        protected override DataSet PageDataSet()
        {
            Entity.Member member = new Entity.Member();
            // The "search" entry only chooses SearchMember for the total count; no filter fields
            // are set on the member object here.
            if (this.ViewState["search"] != null)
            {
                member.ColumnList = "count(*)";
                member.SortingName = "[addingtime]";
                return Shop.SearchMember(member);
            }
            member.ColumnList = "count(*)";
            return Shop.GetMember(member);
        }

        /// <summary>
        /// Uses the same columns, paging and sorting as DefaultDataSet but goes through
        /// Shop.SearchMember, with no filter fields set.
        /// </summary>
        protected override DataSet SearchDataSet()
        {
            Entity.Member member = new Entity.Member {
                PageSize = this.PageSize(),
                PageIndex = base.PageIndex(),
                SortingName = "[addingtime]",
                ColumnList = "[AutoId],[FullName],[MemberId],[Telephone],[rankid],[Sex],[ZipCode],[CompanyName],[AddingTime],[IsVerified],[BanPeriod],[IsBanned],[PointNum],[AccountBalance]"
            };
            return Shop.SearchMember(member);
        }
    }
}
