/*
 * Lists member ranks in a paged grid and deletes them, one at a time or in batches, by filling in
 * hooks declared by BackPageParent. DefaultDataSet fetches one page of rank columns and
 * PageDataSet fetches a count(*) result. BindData binds whatever base.GetDataSet returns to the
 * grid, and DeleteRecord turns one id string into a delete call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    public class _MemberRank : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griMemberRand;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights flags are set before base.Page_Load runs, so they are in place when the
            // base handler executes.
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 38;
            base.Page_Load(sender, e);
        }

        protected override System.Data.DataSet DefaultDataSet()
        {
            MemberRank mr = new MemberRank();
            mr.ColumnList = "[AutoId],[RankName],[NeedConsumingMoney],[Discount],[AddingTime],[AlteringTime]";
            // Page index and size come from the base class, so this query returns only the current
            // page of ranks.
            mr.PageIndex = base.PageIndex();
            mr.PageSize = base.PageSize();
            return MisaZo.Logic.Shop.GetMemberRank(mr);
        }

        protected override System.Data.DataSet SearchDataSet()
        {
            return base.SearchDataSet();
        }

        protected override System.Data.DataSet PageDataSet()
        {
            MemberRank mr = new MemberRank();
            if (this.ViewState["search"] != null)
            {
                // Only count(*) is requested, so the result holds a total rather than rank rows.
                mr.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetMemberRank(mr);
            }
            else
            {
                mr.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetMemberRank(mr);
            }
        }

        protected override void BindData()
        {
            this.griMemberRand.DataSource = base.GetDataSet();
            this.griMemberRand.DataBind();                
        }

        protected override void CheckToShowOrHide()
        {
            return;
        }

        protected override int DeleteRecord(string paramStr)
        {
            MemberRank mr = new MemberRank();
            // The id string is converted with Util.ChangeStrToInt, and the delete's int result is
            // handed back to the base class.
            mr.AutoId = Util.ChangeStrToInt(paramStr);
            return MisaZo.Logic.Shop.DelMemberRank(mr);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // hidSelectAll holds the selection posted with the form; base.DeleteInBatch receives
            // it together with the fixed value 41.
            base.DeleteInBatch(41, this.hidSelectAll.Value.ToString());
        }
    }
}
