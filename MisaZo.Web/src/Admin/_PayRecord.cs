/*
 * Admin list page for payment records, built on the base page's data hooks. DefaultDataSet returns
 * one page of all records and SearchDataSet returns one page filtered by pay mode name, member id
 * and start time. PageDataSet returns a count(*) query for paging, and it uses the search filters
 * when ViewState["search"] is set. BindData binds whatever the base GetDataSet returns to the
 * grid. Single and batch deletes go through DeleteRecord by record id.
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
using MisaZo.Config;
using MisaZo.Logic;
using MisaZo.Entity;

using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class _PayRecord : BackPageParent
    {
        protected HtmlForm form1;
        protected HtmlInputText txtPayModeName;
        protected HtmlInputText txtMemberId;
        protected HtmlInputText txtStartTime;
        protected Button Button1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griPayRecord;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            // The rights value must be set before base.Page_Load runs the rights check.
            BrowerRightsIntValue = 155;
            base.Page_Load(sender, e);
        }


        protected override DataSet DefaultDataSet()
        {
            PayRecord record = new PayRecord();
            record.PageIndex = PageIndex(); record.PageSize = PageSize();
            // The same column list is used for the default query and the search query, so the grid
            // sees identical columns either way.
            record.ColumnList = "[AutoId],[PayModeName],[DepositNum],[CurrencyName],[ValueInRMB],[MemberId],[DepositingTime]";
            return Shop.GetPayRecord(record);
        }

        protected override DataSet SearchDataSet()
        {
            PayRecord record = new PayRecord();
            record.PayModeName = txtPayModeName.Value;
            record.MemberId = txtMemberId.Value;

            // An empty start-time box is sent as DateTime.MinValue, which stands for no date
            // filter in the search.
            if (txtStartTime.Value == "")
            {
                record.DepositingTime = DateTime.MinValue;
            }
            else
            { record.DepositingTime = ConvertToDateTime(txtStartTime.Value); }
            record.PageIndex = PageIndex(); record.PageSize = PageSize();
            record.ColumnList = "[AutoId],[PayModeName],[DepositNum],[CurrencyName],[ValueInRMB],[MemberId],[DepositingTime]";
            return Shop.SearchPayRecord(record);
        }

        /// <summary>
        /// Returns only a count(*) row, with no page index or size, for the pager. The search
        /// filters apply only when ViewState["search"] is set, so the count matches whichever list
        /// is shown.
        /// </summary>
        protected override DataSet PageDataSet()
        {
            PayRecord record = new PayRecord();

            if (ViewState["search"] != null)
            {
                record.PayModeName = txtPayModeName.Value;
                record.MemberId = txtMemberId.Value;
                if (txtStartTime.Value == "")
                {
                    record.DepositingTime = DateTime.MinValue;
                }
                else
                { record.DepositingTime = ConvertToDateTime(txtStartTime.Value); }
                record.ColumnList = "count(*)";
                return Shop.SearchPayRecord(record);
            }
            else
            {
                record.ColumnList = "count(*)";
                return Shop.GetPayRecord(record);
            }
        }

        protected override void BindData()
        {
            // GetDataSet in the base page chooses between the default and search queries.
            griPayRecord.DataSource = GetDataSet();
            griPayRecord.DataBind();
        }

        protected override int DeleteRecord(string paramStr)
        {
            PayRecord record = new PayRecord();
            // The id string is converted with Util.ChangeStrToInt before the delete.
            record.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelPayRecord(record);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes the hidden field's value, which holds the selection, to the base
            // DeleteInBatch with 0 as its first argument.
            DeleteInBatch(0, hidSelectAll.Value.ToString());
        }

        /// <summary>
        /// Overrides the base hook with no statements, so nothing on this page is shown or hidden
        /// by it.
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }
    }
}
