/*
 * Admin list page for coupon log records built on BackPageParent's template. Page_Load turns on
 * the rights check, and the overrides supply the data sets, grid binding and per-record deletion
 * that the base calls. The default and search queries are identical, so a search shows the same
 * unfiltered page. Batch deletion passes the checked ids held in a hidden field.
 */
using System;
using System.Data;
using MisaZo.Web.UI;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class MisaZo_CouponLog : MisaZo.Web.UI.BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.LinkButton lbDelAll;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected System.Web.UI.WebControls.GridView griCouponLog;
        protected System.Web.UI.WebControls.TextBox txtPageSize;
        protected System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected System.Web.UI.WebControls.LinkButton lbtnNext;
        protected System.Web.UI.WebControls.LinkButton lbtnLast;
        protected System.Web.UI.WebControls.TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both values are assigned before base.Page_Load, so they are already set when the
            // base handler runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 74;
            base.Page_Load(sender, e);
        }

        protected override DataSet DefaultDataSet()
        {
            CouponLog nsactivity = new CouponLog();
            nsactivity.ColumnList = "*";
            nsactivity.PageIndex = PageIndex();
            nsactivity.PageSize = PageSize();
            return Shop.GetCouponLog(nsactivity);
        }

        protected override DataSet SearchDataSet()
        {
            CouponLog nsactivity = new CouponLog();
            nsactivity.ColumnList = "*";
            nsactivity.PageIndex = PageIndex();
            nsactivity.PageSize = PageSize();
            return Shop.GetCouponLog(nsactivity);
        }

        protected override DataSet PageDataSet()
        {
            CouponLog nsactivity = new CouponLog();
            // Uses the same paging inputs as the listing, but count(*) replaces the column list,
            // so the result holds the row total the base needs for paging rather than rows.
            nsactivity.ColumnList = "count(*)";
            nsactivity.PageIndex = PageIndex();
            nsactivity.PageSize = PageSize();
            return Shop.GetCouponLog(nsactivity);
        }

        protected override void BindData()
        {
            griCouponLog.DataSource = GetDataSet();
            griCouponLog.DataBind();
            // Echoes the page size and index just used back into the text boxes, so the pager
            // shows what was bound.
            txtPageSize.Text = PageSize().ToString();
            txtGoPage.Text = PageIndex().ToString();
        }

        protected override int DeleteRecord(string param)
        {
            return Shop.DelCouponLog(param);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes the same value used for BrowerRightsIntValue, together with the raw contents
            // of hidSelectAll.
            this.DeleteInBatch(74, hidSelectAll.Value.ToString());
        }

    }
}
