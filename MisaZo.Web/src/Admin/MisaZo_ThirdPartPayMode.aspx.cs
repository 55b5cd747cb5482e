/*
 * Lists third-party payment modes in a paged admin grid and deletes them one at a time or in a
 * batch. Page_Load sets the rights fields before handing over to the base page. The overrides give
 * the base page what it works with: DefaultDataSet returns a page of rows, PageDataSet returns a
 * row count, BindData fills the grid, and DeleteRecord deletes one id.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 第三方支付方式信息管理
    /// </summary>
    public partial class MisaZo_ThirdPartPayMode : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            // Both rights fields are set before base.Page_Load runs, so they are already in place
            // when the base load reads them.
            this.BrowerRightsIntValue = 144;
            base.Page_Load(sender, e);
        }

        #region 重写框架方法

        /// <summary>
        /// 获取默认页面数据集  
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            ThirdPartPayMode search = new ThirdPartPayMode();
            search.PageIndex = base.PageIndex();
            search.PageSize = base.PageSize();
            // Only the columns the grid shows are fetched, one page at a time, using the base
            // page's current index and size.
            search.ColumnList = "[AutoId],[SmallLogoPath],[PayModeName],[AddingTime],[IsOpen],[BackRemarks]";
            return Logic.Shop.GetThirdPartPayMode(search);
        }
        /// <summary>
        /// 计算页面总记录
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            ThirdPartPayMode search = new ThirdPartPayMode();
            // This is the same query with count(*) and no paging, so the result holds the total
            // number of rows rather than the rows themselves.
            search.ColumnList = "count(*)";
            return Logic.Shop.GetThirdPartPayMode(search);
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
            this.griThirdPartPayMode.DataSource = base.GetDataSet();
            this.griThirdPartPayMode.DataBind();
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        protected override int DeleteRecord(string paramInt)
        {
            ThirdPartPayMode theme = new ThirdPartPayMode();
            // The id arrives as a string and is converted with Util.ChangeStrToInt before the
            // delete, and the int result of the delete is returned.
            theme.AutoId = Util.ChangeStrToInt(paramInt);
            return Logic.Shop.DelThirdPartPayMode(theme);
        }
        protected override void CheckToShowOrHide()
        {
        } 
        #endregion

        /// <summary>
        /// 全部选中的删除
        /// </summary>
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes 147 and the hidden field's current value to the base page's batch delete.
            base.DeleteInBatch(147, this.hidSelectAll.Value.ToString());
        }
    }
}
