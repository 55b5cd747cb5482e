/*
 * Admin list page for currencies, guarded by the View_Currency right. It fills the griCurrency
 * grid through the BackPageParent hooks. DefaultDataSet pages through all currencies, and
 * SearchDataSet filters by the currency name and description typed into the form. PageDataSet
 * sends the same query with a count(*) column so the pager has a total, and the ViewState "search"
 * flag decides whether that count is filtered. Deleting selected rows is handed to DeleteInBatch
 * under the Delete_Currency right, and DeleteRecord removes a single currency by AutoId.
 */
using System; using System.Collections; using System.Configuration; using System.Data; using System.Linq; using System.Web; using System.Web.Security; using System.Web.UI; using System.Web.UI.HtmlControls; using System.Web.UI.WebControls; using System.Web.UI.WebControls.WebParts; using System.Xml.Linq;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _Currency : BackPageParent
    {
        #region Load

        protected void Page_Load(object sender, EventArgs e)
        {
            //是否核对操作员的权限
            this.IsNeedCheckRights = true;
            //此页面权限的整数值
            this.BrowerRightsIntValue = (int)RightsTagList.View_Currency;
            // base.Page_Load comes last, after both rights settings have been assigned.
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
            Currency currency = new Currency();

            currency.ColumnList = "[AutoId],[CurrencyName],[CurrencyMark],[ExchangeRate],[AddingTime],[AlteringTime]";
            currency.PageIndex = this.PageIndex();
            currency.PageSize = this.PageSize();

            return Shop.GetCurrency(currency);
        }
        #endregion

        #region SearchDataSet

        /// <summary>
        /// SearchDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet SearchDataSet()
        {
            Currency currency = new Currency();

            currency.CurrencyName = this.txtACurrencyName.Value.Trim();
            currency.Description = this.txtDescription.Value.Trim();
            // The column list matches DefaultDataSet, so the grid gets the same fields whether or
            // not a search is active.
            currency.ColumnList = "[AutoId],[CurrencyName],[CurrencyMark],[ExchangeRate],[AddingTime],[AlteringTime]";
            currency.PageIndex = this.PageIndex();
            currency.PageSize = this.PageSize();

            return Shop.SearchCurrency(currency);
        }
        #endregion

        #region PageDataSet

        /// <summary>
        /// PageDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet PageDataSet()
        {

            Currency currency = new Currency();

            // These filters must stay in step with SearchDataSet. If only one side changes, the
            // total used for paging no longer matches the rows listed.
            if (this.ViewState["search"] != null)
            {
                currency.CurrencyName = this.txtACurrencyName.Value.Trim();
                currency.Description = this.txtDescription.Value.Trim();

                currency.ColumnList = "count(*)";

                return Shop.SearchCurrency(currency);
            }
            else
            {
                // Without search, the count asks GetCurrency for count(*) and sets no filters and
                // no paging values.
                currency.ColumnList = "count(*)";

                return Shop.GetCurrency(currency);
            }
        }
        #endregion

        #region BindData

        /// <summary>
        /// BindData
        /// </summary>
        protected override void BindData()
        {
            this.griCurrency.DataSource = this.GetDataSet();
            this.griCurrency.DataBind();
        }
        #endregion

        protected override void CheckToShowOrHide()
        {
        }

        #region DeleteRecord

        /// <summary>
        /// DeleteRecord
        /// </summary>
        /// <param name="paramStr">paramStr</param>
        /// <returns>int</returns>
        protected override int DeleteRecord(string paramStr)
        {
            Currency currency = new Currency();
            // The id arrives as text and is converted with Util.ChangeStrToInt before the delete.
            // The return value of Shop.DelCurrency is passed straight back.
            currency.AutoId = Util.ChangeStrToInt(paramStr);

            return Shop.DelCurrency(currency);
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
            // hidSelectAll carries the grid selection posted from the page. It is passed as text
            // together with the right required for deleting.
            this.DeleteInBatch((int)RightsTagList.Delete_Currency, this.hidSelectAll.Value.ToString());
        }
        #endregion
    }
}
