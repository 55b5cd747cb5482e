/*
 * Admin list of product units, shown in a paged GridView with single and batch delete.
 * DefaultDataSet fetches one page of rows, and PageDataSet returns a count(*) result for the
 * total. BindData binds the grid from GetDataSet, and DeleteRecord removes one unit by its AutoId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 类名：[ProUnit]管理页面
    /// </summary>
    public class _ProUnit : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griProUnit;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 50;
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        protected override DataSet DefaultDataSet()
        {
            ProUnit ProUnit = new ProUnit();

            ProUnit.PageIndex = PageIndex();
            ProUnit.PageSize = PageSize();
            // Only these four columns come back, so any column the grid shows must be among them.
            ProUnit.ColumnList = "[AutoId],[UnitName],[AddingTime],[AlteringTime]";

            return MisaZo.Logic.Shop.GetProUnit(ProUnit);
        }

        /// <summary>
        /// 获取记录总量
        /// </summary>
        protected override DataSet PageDataSet()
        {
            ProUnit ProUnit = new ProUnit();

            // Both branches build the same count request with only ColumnList set. The total is
            // therefore requested the same way whether or not a search entry exists in view state.
            if (ViewState["search"] != null)
            {
                ProUnit.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetProUnit(ProUnit);
            }

            else
            {
                ProUnit.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetProUnit(ProUnit);
            }
        }

        /// <summary>
        /// 绑定数据
        /// 满足条件绑定 页面数据
        /// </summary>
        protected override void BindData()
        {
					griProUnit.DataSource = GetDataSet();
					griProUnit.DataBind();
        }
        /// <summary>
        /// 进行按钮权限验证
        /// </summary>
        protected override void CheckToShowOrHide()
        {

        }

        /// <summary>
        /// 删除一条记录
        /// 重写此方法
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            ProUnit ProUnit = new ProUnit();

            // paramStr is the record key as text; Util.ChangeStrToInt turns it into the AutoId
            // that DelProUnit deletes by.
            ProUnit.AutoId = Util.ChangeStrToInt(paramStr);

            return MisaZo.Logic.Shop.DelProUnit(ProUnit);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes the selection gathered in the hidden field, together with this page's batch
            // value, to the base DeleteInBatch.
            DeleteInBatch(53, hidSelectAll.Value.ToString());
        }


    }
}
