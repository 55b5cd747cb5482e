/*
 * Admin list of member consumption records, gated by rights value 159, with search and delete.
 * DefaultDataSet and SearchDataSet each supply one page of rows. The first is unfiltered; the
 * second filters by sum, member id, order id and time. PageDataSet returns the matching count(*)
 * for the pager, and it uses the filtered count whenever ViewState["search"] is set. BindData
 * binds whatever GetDataSet returns. Rows can be deleted one at a time from a grid link, or in a
 * batch.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 消费记录
    /// </summary>
    public partial class _ConSumeRecord : MisaZo.Web.UI.BackPageParent
    {
        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 159;//需用该页面将会员消费记录选项填上
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// GetDefaultDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet DefaultDataSet()
        {
            ConsumeRecord model = new ConsumeRecord();
            model.ColumList = "[AutoId],[MemberId],[OrderId],[ConsumeSum],[OccuringTime]";
            model.PageIndex = PageIndex();
            model.PageSize = PageSize();
            return Shop.GetConsumeRecord(model);
        }

        protected override DataSet SearchDataSet()
        {
            ConsumeRecord model = new ConsumeRecord();
            // Each filter is read from a plain input box. The text is turned into a decimal or a
            // DateTime before it reaches Shop.SearchConsumeRecord.
            model.ConsumeSum = Util.ChangeStrToDecimal(txtConsumeSum.Value.Trim());
            // The text of txtFullName is searched as the MemberId.
            model.MemberId = txtFullName.Value.Trim();
            model.OrderId = txtOrderId.Value.Trim();
            model.OccuringTime = ConvertToDateTime(txtOccuringTime.Value.Trim());
            model.ColumList = "[AutoId],[MemberId],[OrderId],[ConsumeSum],[OccuringTime]";
            model.PageIndex = base.PageIndex();
            model.PageSize = base.PageSize();
            return Shop.SearchConsumeRecord(model);
        }

        protected override DataSet PageDataSet()
        {
            ConsumeRecord model = new ConsumeRecord();
            // The count must come from the same filter as the rows on screen, or the pager total
            // would describe a different set. These four fields have to stay in step with
            // SearchDataSet.
            if (ViewState["search"] != null)
            {
                model.ConsumeSum = Util.ChangeStrToDecimal(txtConsumeSum.Value.Trim());
                model.MemberId = txtFullName.Value.Trim();
                model.OrderId = txtOrderId.Value.Trim();
                model.OccuringTime = ConvertToDateTime(txtOccuringTime.Value.Trim());
                model.ColumList = "count(*)";
                return Shop.SearchConsumeRecord(model);
            }
            else
            {
                // With no search active, the count covers the unfiltered records, the same set
                // DefaultDataSet pages through.
                model.ColumList = "count(*)";
                return Shop.GetConsumeRecord(model);
            }
        }
        /// <summary>
        /// 绑定数据到列表
        /// </summary>
        protected override void BindData()
        {
            griConSumeRecord.DataSource = GetDataSet();//注：该方法题前面部分的代码一般情况下固定不变
            griConSumeRecord.DataBind();
        }

        protected void lbDel_Click(object sender, EventArgs e)
        {
            ConsumeRecord model = new ConsumeRecord();
            LinkButton lnk = (LinkButton)sender;
            // The record id comes from the clicked link's CommandArgument. Rebinding afterwards
            // redraws the grid without the deleted row.
            model.AutoId = Util.ChangeStrToInt(lnk.CommandArgument.ToString());
            Shop.DelConsumeRecord(model);
            BindData();
        }

        /// <summary>
        /// DeleteRecord
        /// </summary>
        /// <param name="paramStr">paramStr</param>
        /// <returns>int</returns>
        protected override int DeleteRecord(string paramStr)
        {
            // Used by DeleteInBatch for each selected value. The int from Shop.DelConsumeRecord is
            // returned to it.
            ConsumeRecord model = new ConsumeRecord();
            model.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelConsumeRecord(model);
        }

        /// <summary>
        /// 批删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Rights value 162 is passed together with the hidden field's selection.
            DeleteInBatch(162, hidSelectAll.Value.ToString());
        }

        /// <summary>
        /// CheckToShowOrHide
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }
    }
}
