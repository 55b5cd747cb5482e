/*
 * Admin list page for item shortage records, guarded by the View_ItemShortage right. It fills the
 * griItemShortage grid through the BackPageParent hooks. DefaultDataSet pages through all records.
 * SearchDataSet adds member id and product name filters from the form. PageDataSet sends the same
 * query with a count(*) column, and the ViewState "search" flag decides whether that count is
 * filtered. Deleting selected rows is handed to DeleteInBatch under the Delete_ItemShortage right,
 * and DeleteRecord removes one record by AutoId.
 */
using System; using System.Collections; using System.Configuration; using System.Data; using System.Linq; using System.Web; using System.Web.Security; using System.Web.UI; using System.Web.UI.HtmlControls; using System.Web.UI.WebControls; using System.Web.UI.WebControls.WebParts; using System.Xml.Linq;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_ItemShortage : BackPageParent
    {
        /// <summary>
        /// Both rights settings are assigned before base.Page_Load, so they are already in place
        /// when the base load runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //是否核对操作员的权限
            this.IsNeedCheckRights = true;
            //此页面权限的整数值
            this.BrowerRightsIntValue = (int)RightsTagList.View_ItemShortage;
            base.Page_Load(sender, e);
        }

        #region 重写父方法

        /// <summary>
        /// DefaultDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet DefaultDataSet()
        {
            ItemShortage itemShortage = new ItemShortage();

            itemShortage.ColumnList = "[AutoId],[MemberId],[ProPic],[ProInNeedName],[NeedNum],[AddingTime]";
            itemShortage.PageIndex = this.PageIndex();
            itemShortage.PageSize = this.PageSize();

            return Shop.GetItemShortage(itemShortage);
        }

        protected override void BindData()
        {
            this.griItemShortage.DataSource = this.GetDataSet();

            this.griItemShortage.DataBind();
        }

        /// <summary>
        /// SearchDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet SearchDataSet()
        {
            ItemShortage itemShortage = new ItemShortage();
            itemShortage.PageIndex = PageIndex();
            itemShortage.PageSize = PageSize();
            // Both filters take the trimmed text of their boxes and are always assigned, even when
            // a box is left blank.
            itemShortage.MemberId = this.txtMemberId.Value.Trim();
            itemShortage.ProInNeedName = this.txtProName.Value.Trim();
            // Same columns as DefaultDataSet in a different order.
            itemShortage.ColumnList = "[AutoId],[ProInNeedName],[ProPic],[MemberId],[NeedNum],[AddingTime]";

            return Shop.SearchItemShortage(itemShortage);
        }

        /// <summary>
        /// PageDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet PageDataSet()
        {
            ItemShortage itemShortageQuery = new ItemShortage();

            // With a search active, the count reuses the SearchDataSet filters so the total used
            // for paging matches the filtered rows. PageIndex and PageSize stay unset because only
            // a total is requested.
            if (this.ViewState["search"] != null)
            {
                itemShortageQuery.MemberId = this.txtMemberId.Value.Trim();
                itemShortageQuery.ProInNeedName = this.txtProName.Value.Trim();

                itemShortageQuery.ColumnList = "count(*)";

                return Shop.SearchItemShortage(itemShortageQuery);
            }
            else
            {
                itemShortageQuery.ColumnList = "count(*)";
                return Shop.GetItemShortage(itemShortageQuery);
            }
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            this.DeleteInBatch((int)RightsTagList.Delete_ItemShortage, this.hidSelectAll.Value.ToString());
        }

        protected override int DeleteRecord(string paramInt)
        {
            ItemShortage itemShortage = new ItemShortage();
            // The id arrives as text and is converted with Util.ChangeStrToInt. The result of
            // Shop.DelItemShortage is returned unchanged to the caller.
            itemShortage.AutoId = Util.ChangeStrToInt(paramInt);

            return Shop.DelItemShortage(itemShortage);
        }

        protected override void CheckToShowOrHide()
        {
        }

        #endregion
    }
}
