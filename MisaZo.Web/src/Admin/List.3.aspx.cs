/*
 * Shows delivery areas in a paged grid with batch deletion. BindData binds what the base page's
 * GetDataSet returns. DefaultDataSet requests the id, name and show status for the current page,
 * and SearchDataSet requests the same page without a column list. PageDataSet requests count(*)
 * for the total. DeleteRecord turns a string id into an area entity and returns DelDeliveryArea's
 * result.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _DeliveryArea : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 30;
            base.Page_Load(sender, e);
        }

        protected override System.Data.DataSet DefaultDataSet()
        {
            MisaZo.Entity.DeliveryArea area = new MisaZo.Entity.DeliveryArea();
            area.ColumnList = "[AutoId],[AreaName],[ShowStatus]";
            area.PageIndex = PageIndex();
            area.PageSize = PageSize();
            return MisaZo.Logic.Shop.GetDeliveryArea(area);
        }

        protected override System.Data.DataSet SearchDataSet()
        {
            // Unlike DefaultDataSet, no column list is set, so the returned columns depend on how
            // GetDeliveryArea treats an unset list.
            MisaZo.Entity.DeliveryArea area = new MisaZo.Entity.DeliveryArea();
            area.PageIndex = PageIndex();
            area.PageSize = PageSize();
            return MisaZo.Logic.Shop.GetDeliveryArea(area);
        }

        /// <summary>
        /// 确定查询实体的总记录数
        /// </summary>
        protected override System.Data.DataSet PageDataSet()
        {
            MisaZo.Entity.DeliveryArea area = new MisaZo.Entity.DeliveryArea();
            // Both branches ask for count(*), and unlike the email list's count query, no page
            // size is set here.
            if (ViewState["search"] != null)
            {
                area.ColumnList = "count(*)";
            }
            else
            {
                area.ColumnList = "count(*)";
            }
            return MisaZo.Logic.Shop.GetDeliveryArea(area);
        }

        protected override void BindData()
        {
            griDeliveryArea.DataSource = GetDataSet();
            griDeliveryArea.DataBind();
        }

        protected override void CheckToShowOrHide()
        {
        }

        protected override int DeleteRecord(string paramStr)
        {
            MisaZo.Entity.DeliveryArea area = new MisaZo.Entity.DeliveryArea();
            area.AutoId = MisaZo.Common.Util.ChangeStrToInt(paramStr.ToString());
            return MisaZo.Logic.Shop.DelDeliveryArea(area);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes the hidden field's value and a fixed number to the base page's DeleteInBatch.
            DeleteInBatch(33, hidSelectAll.Value.ToString());
        }
    }
}
