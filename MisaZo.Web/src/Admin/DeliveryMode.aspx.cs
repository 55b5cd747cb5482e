/*
 * Admin grid of delivery modes, built on BackPageParent's list hooks. DefaultDataSet fetches one
 * page of modes, and PageDataSet asks for count(*), so a row count comes back instead of rows.
 * BindData binds GetDataSet to the grid, and DeleteRecord removes one mode by AutoId. Searching is
 * left to the base class.
 */
using System;
using System.Data;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _DeliveryMode : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 26;
            base.Page_Load(sender, e);
        }

        protected override DataSet DefaultDataSet()
        {
            DeliveryMode deliveryMode = new DeliveryMode();
            deliveryMode.ColumnList = "[AutoId],[DeliveryModename],[AddingTime],[AlteringTime],[IsOpen]";
            // The page window comes from the base class's PageSize and PageIndex, so the grid
            // shows one page at a time.
            deliveryMode.PageSize = PageSize();
            deliveryMode.PageIndex = PageIndex();
            return Shop.GetDeliveryMode(deliveryMode);
        }

        protected override DataSet SearchDataSet()
        {
            return base.SearchDataSet();
        }

        protected override DataSet PageDataSet()
        {
            DeliveryMode deliveryMode = new DeliveryMode();
            if (this.ViewState["search"] != null)
            {
                deliveryMode.ColumnList = "count(*)";
                return Shop.GetDeliveryMode(deliveryMode);
            }
            deliveryMode.ColumnList = "count(*)";
            return Shop.GetDeliveryMode(deliveryMode);
        }

        protected override void BindData()
        {
            griDelivertMode.DataSource = GetDataSet();
            griDelivertMode.DataBind();
        }

        /// <summary>
        /// No controls are shown or hidden on this page.
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }

        protected override int DeleteRecord(string paramStr)
        {
            DeliveryMode deliveryMode = new DeliveryMode();
            // The id text is parsed by Util.ChangeStrToInt, and Shop.DelDeliveryMode's return
            // value goes back to the base class.
            deliveryMode.AutoId = Util.ChangeStrToInt(paramStr);

            return Shop.DelDeliveryMode(deliveryMode);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Bulk delete passes the value of the hidden selection field to the base class's
            // DeleteInBatch.
            DeleteInBatch(29, hidSelectAll.Value.ToString());
        }
    }
}
