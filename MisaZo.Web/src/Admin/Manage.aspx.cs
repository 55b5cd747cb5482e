/*
 * Lists order statuses in a paged grid and deletes them one at a time or in a batch. The overrides
 * feed data to the base page. DefaultDataSet fetches one page of status rows with the current page
 * index and size, and PageDataSet asks for count(*) over all statuses. BindData binds whatever
 * GetDataSet returns to the grid. DeleteRecord turns its string argument into an AutoId and
 * returns the logic layer's delete result, and the delete-all link hands the hidden field's value
 * to DeleteInBatch.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    public class _OrderStatus : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griOrderStatus;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The rights fields are set before the base Page_Load call, so they are in place when
            // the base handler runs.
            IsNeedCheckRights = true;
            //设置操作权限(代表所有相关的操作查看 添加 编辑 删除等权限)
            BrowerRightsIntValue = 94;

            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 获取此种状态下，首次进入页面的数据集
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            OrderStatus orderStatus = new OrderStatus();
            orderStatus.PageIndex = PageIndex();
            orderStatus.PageSize = PageSize();
            // Only these five columns are fetched for the grid rows.
            orderStatus.ColumnList = "[AutoId],[StatusName],[AddingTime],[AlteringTime],[SortingValue]";

            return Shop.GetOrderStatus(orderStatus);
        }

        protected override DataSet PageDataSet()
        {
            OrderStatus orderStatus = new OrderStatus();
            // No page index or size is set here; only count(*) is requested.
            orderStatus.ColumnList = "count(*)";

            return Shop.GetOrderStatus(orderStatus);
        }

        protected override void BindData()
        {
            this.griOrderStatus.DataSource = this.GetDataSet();
            this.griOrderStatus.DataBind();
        }

        protected override void CheckToShowOrHide()
        {

        }

        protected override int DeleteRecord(string paramStr)
        {
            OrderStatus orderStatus = new OrderStatus();
            // paramStr is converted to an int and used as the AutoId of the status to delete.
            orderStatus.AutoId = Util.ChangeStrToInt(paramStr);

            return Shop.DelOrderStatus(orderStatus);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The hidden field's value is passed to DeleteInBatch as one string, together with 97.
            DeleteInBatch(97, hidSelectAll.Value.ToString());
        }
    }
}
