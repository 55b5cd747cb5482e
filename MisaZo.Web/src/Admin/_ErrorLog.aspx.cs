/*
 * Admin list of error-log entries with search, paging and deletion, built by filling the hooks
 * that BackPageParent calls. DefaultDataSet returns one unfiltered page, and SearchDataSet returns
 * one page filtered by the three search boxes. PageDataSet returns a count(*) result that repeats
 * the search filters only when ViewState["search"] is set. BindData binds whatever base.GetDataSet
 * returns to the grid, and single and batch deletion both go through base-class helpers.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
    public class _ErrorLog : BackPageParent
    {
        protected HtmlForm form1;
        protected HtmlInputText txtErrorInfo;
        protected HtmlInputText txtErrorPageUrl;
        protected HtmlInputText txtOcceringTime;
        protected Button Button1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griErrorLog;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue =174;
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// Unfiltered listing: only the columns, page index and page size are set, so every log
        /// entry is eligible.
        /// </summary>
        protected override DataSet DefaultDataSet()
        {
            ErrorLog dataSearchParams = new ErrorLog();
            dataSearchParams.ColumnList = "[AutoId],[ErrorInfo],[ErrorPageUrl],[OcceringTime],[ErrorIP]";
            dataSearchParams.PageIndex = PageIndex();
            dataSearchParams.PageSize = PageSize();
            return Shop.GetErrorLog(dataSearchParams);
        }

        protected override DataSet SearchDataSet()
        {
            ErrorLog dataSearchParams = new ErrorLog();
            dataSearchParams.ErrorInfo = this.txtErrorInfo.Value.Trim();
            // The date filter is set only when the box holds text, so an empty box leaves
            // OcceringTime unassigned instead of converting an empty string.
            if (this.txtOcceringTime.Value.Trim() != "")
            {
                dataSearchParams.OcceringTime = Util.ConvertToDateTime(this.txtOcceringTime.Value.Trim());
            }

            dataSearchParams.ErrorPageUrl = this.txtErrorPageUrl.Value.Trim();
            dataSearchParams.ColumnList = "[AutoId],[ErrorInfo],[ErrorPageUrl],[OcceringTime],[ErrorIP]";
            dataSearchParams.PageSize = PageSize();
            dataSearchParams.PageIndex = PageIndex();
            return Shop.SearchErrorLog(dataSearchParams);
        }

        /// <summary>
        /// Asks for count(*) instead of rows and sets no page index or size, so the result covers
        /// all matching entries rather than one page. Its filters match SearchDataSet's, so the
        /// count agrees with the rows shown.
        /// </summary>
        protected override DataSet PageDataSet()
        {
            ErrorLog searchWhere = new ErrorLog();
            // ViewState["search"] decides between the filtered and the unfiltered count; when it
            // is null the text boxes are ignored even if they hold values.
            if (this.ViewState["search"] != null)
            {
                searchWhere.ErrorInfo = this.txtErrorInfo.Value.Trim();
                if (this.txtOcceringTime.Value.Trim() != "")
                {
                    searchWhere.OcceringTime = Util.ConvertToDateTime(this.txtOcceringTime.Value.Trim());
                }

                searchWhere.ErrorPageUrl = this.txtErrorPageUrl.Value.Trim();
                searchWhere.ColumnList = "count(*)";
                return Shop.SearchErrorLog(searchWhere);
            }
            else
            {
                searchWhere.ColumnList = "count(*)";
                return Shop.GetErrorLog(searchWhere);
            }
        }

        protected override void BindData()
        {
            this.griErrorLog.DataSource = base.GetDataSet();
            this.griErrorLog.DataBind();
        }

        /// <summary>
        /// paramStr carries the key of one row; Util.ChangeStrToInt converts it, and the result of
        /// Shop.DelErrorLog goes back to the base class unchanged.
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            ErrorLog logsWhere = new ErrorLog();
            return Shop.DelErrorLog(Util.ChangeStrToInt(paramStr));
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes 175 and the selected keys held in the hidden field hidSelectAll to the base
            // batch-delete helper.
            base.DeleteInBatch(175, this.hidSelectAll.Value.ToString());
        }

        /// <summary>
        /// Overridden with an empty body, so this page does nothing at this base hook.
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }
    }
}
