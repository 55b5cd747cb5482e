/*
 * Admin list page for login log entries, guarded by the View_Login_Log right. It fills the
 * griLoginLog grid through the BackPageParent hooks. DefaultDataSet pages through all entries.
 * SearchDataSet filters by account id and adds two optional filters: a start time, and whether the
 * entry belongs to a member. PageDataSet builds the same query with a count(*) column for the
 * pager, choosing the filtered or unfiltered form by the ViewState "search" flag. Deleting
 * selected rows is handed to DeleteInBatch under the Delete_Login_Log right, and DeleteRecord
 * removes one entry by AutoId.
 */
using System; using System.Collections; using System.Configuration; using System.Data; using System.Linq; using System.Web; using System.Web.Security; using System.Web.UI; using System.Web.UI.HtmlControls; using System.Web.UI.WebControls; using System.Web.UI.WebControls.WebParts; using System.Xml.Linq;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _LoginLog : BackPageParent
    {
        #region Load

        protected void Page_Load(object sender, EventArgs e)
        {
            //是否核对操作员的权限
            this.IsNeedCheckRights = true;
            //此页面权限的整数值
            this.BrowerRightsIntValue = (int)RightsTagList.View_Login_Log;
            // The rights flags are set first so they are in place before the base load runs.
            base.Page_Load(sender, e);
        }

        #endregion

        #region DefaultDataSet

        /// <summary>
        /// DefaultDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet DefaultDataSet()
        {
            LoginLog loginLog = new LoginLog();

            loginLog.ColumnList = "[AutoId],[AccountId],[LogIp],[LogResult],[IsMember],[OccuringTime]";
            loginLog.PageIndex = this.PageIndex();
            loginLog.PageSize = this.PageSize();

            return Shop.GetLoginLog(loginLog);

        }
        #endregion

        #region SearchDataSet

        /// <summary>
        /// SearchDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet SearchDataSet()
        {
            LoginLog loginLog = new LoginLog();

            // The account id filter is always assigned from the trimmed box text.
            loginLog.AccountId = this.txtAccountId.Value.Trim();

            // The start time is optional. A blank box leaves OccuringTime unassigned, and any
            // other text is parsed by ConvertToDateTime.
            if (this.txtStartTime.Value.Trim() != "")
            {
                loginLog.OccuringTime = this.ConvertToDateTime(this.txtStartTime.Value);
            }

            // The dropdown value "null" means no member-type filter. Any other value is turned
            // into a bool for IsMember by Util.ChangeStrToBool.
            if (this.ddlType.SelectedValue.Trim() != "null")
            {
                loginLog.IsMember = Util.ChangeStrToBool(this.ddlType.SelectedValue.Trim());
            }

            loginLog.ColumnList = "[AutoId],[AccountId],[LogIp],[LogResult],[IsMember],[OccuringTime]";
            loginLog.PageSize = this.PageSize();
            loginLog.PageIndex = this.PageIndex();

            return Shop.SearchLoginLog(loginLog);
        }
        #endregion

        #region PageDataSet

        /// <summary>
        /// PageDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet PageDataSet()
        {

            LoginLog loginLog = new LoginLog();

            // With a search active, the count repeats the three SearchDataSet filters exactly, so
            // the page total matches the filtered list. Any new search filter has to be added in
            // both places.
            if (this.ViewState["search"] != null)
            {
                loginLog.AccountId = this.txtAccountId.Value.Trim();

                if (this.txtStartTime.Value.Trim() != "")
                {
                    loginLog.OccuringTime = this.ConvertToDateTime(this.txtStartTime.Value);
                }

                if (this.ddlType.SelectedValue.Trim() != "null")
                {
                    loginLog.IsMember = Util.ChangeStrToBool(this.ddlType.SelectedValue.Trim());
                }

                loginLog.ColumnList = "count(*)";

                return Shop.SearchLoginLog(loginLog);
            }
            else
            {
                // Without search, only the count column is set, with no filters and no paging
                // values.
                loginLog.ColumnList = "count(*)";

                return Shop.GetLoginLog(loginLog);
            }
        }
        #endregion

        #region BindData

        /// <summary>
        /// BindData
        /// </summary>
        protected override void BindData()
        {
            this.griLoginLog.DataSource = this.GetDataSet();
            this.griLoginLog.DataBind();
        }
        #endregion

        #region DeleteRecord

        /// <summary>
        /// DeleteRecord
        /// </summary>
        /// <param name="paramStr">paramStr</param>
        /// <returns>int</returns>
        protected override int DeleteRecord(string paramStr)
        {
            LoginLog loginLog = new LoginLog();
            // The id arrives as text and is converted with Util.ChangeStrToInt. The result of
            // Shop.DelLoginLog is returned unchanged.
            loginLog.AutoId = Util.ChangeStrToInt(paramStr);

            return Shop.DelLoginLog(loginLog);
        }
        #endregion

        #region lbDelAll_Click

        /// <summary>
        /// lbDelAll_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The selection comes from the hidden field hidSelectAll and is passed with the right
            // required for deleting log entries.
            this.DeleteInBatch((int)RightsTagList.Delete_Login_Log, this.hidSelectAll.Value.ToString());
        }
        #endregion

        protected override void CheckToShowOrHide()
        {
        }
    }
}
