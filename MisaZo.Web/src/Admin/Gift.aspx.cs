/*
 * Manages gift items held as Product rows through an admin grid with paging, a search form and
 * single or batch delete on BackPageParent. DefaultDataSet and SearchDataSet return one page
 * through Shop.GetGift and Shop.SearchGift. PageDataSet returns the matching count and repeats the
 * search filters when ViewState holds a "search" entry. BindData refills the category list before
 * binding the grid, and deletes go through the general Shop.DelProduct.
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
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Web;
using MisaZo.Web.UI;


namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 赠品管理
    /// </summary>
    public class _Gift : BackPageParent
    {
        #region ------ 字段变量
        protected HtmlForm form1;
        protected HtmlInputText txtProId;
        protected HtmlInputText txtProName;
        protected HtmlInputText txtStartTime;
        protected DropDownList ddlCategory;
        protected DropDownList DDlIsChecked;
        protected Button btnSearch;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griGift;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;
        #endregion


        #region  ------ 操作事件
        /// <summary>
        /// 页面载入事件处理
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //检查登录状态
            this.IsNeedCheckRights = true;

            //设置权限值
            this.BrowerRightsIntValue = 62;

            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 默认查询条件
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            Product p = new Product();
            p.ColumnList = "[AutoId],[ProCode],[ProName],[AddingTime],[smallPicPath],[AlteringTime],[ParentId],[BrandId],[StockNumber],[Unit],[IsVirtual],[IsPublished],[SellNum],[Weight],[costprice],[specialprice]";
            p.PageIndex = base.PageIndex();
            p.PageSize = this.PageSize();
            return Shop.GetGift(p);
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        /// <returns></returns>
        protected override DataSet SearchDataSet()
        {
            Product p = new Product();
            p.ProName = this.txtProName.Value;

            // The value "0" means no category and leaves ParentId unset; any other value is parsed
            // as the parent category id.
            if (this.ddlCategory.SelectedValue != "0")//按商品类属查询
            {
                p.ParentId = Util.ChangeStrToInt(this.ddlCategory.SelectedValue.ToString());
            }
            // The start-time box feeds AddingTime through the page's inherited ConvertToDateTime
            // rather than Util's.
            p.AddingTime = this.ConvertToDateTime(this.txtStartTime.Value);
            // The literal string "null" is the dropdown's no-filter choice and leaves IsPublished
            // at its default; other values go through Util.ChangeStrToBool.
            if (this.DDlIsChecked.SelectedValue != "null")
            {
                p.IsPublished = Util.ChangeStrToBool(this.DDlIsChecked.SelectedValue.Trim());
            }
            p.ProCode = this.txtProId.Value.Trim();
            // The column list matches DefaultDataSet, so search results bind to the same grid
            // columns.
            p.ColumnList = "[AutoId],[ProCode],[ProName],[AddingTime],[smallPicPath],[AlteringTime],[ParentId],[BrandId],[StockNumber],[Unit],[IsVirtual],[IsPublished],[SellNum],[Weight],[costprice],[specialprice]";
            p.PageIndex = this.PageIndex();
            p.PageSize = this.PageSize();

            return Shop.SearchGift(p);
        }

        /// <summary>
        /// 分页DataSet
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            Product p = new Product();
            // With a stored search the count repeats SearchDataSet's filters, so the total follows
            // the filtered rows; otherwise Shop.GetGift counts with no filters.
            if (this.ViewState["search"] != null)//按条件查询
            {
                p.ProName = this.txtProName.Value;
                if (this.ddlCategory.SelectedValue != "0")//按商品类属查询
                {
                    p.ParentId = Util.ChangeStrToInt(this.ddlCategory.SelectedValue.ToString());
                }
                p.AddingTime = this.ConvertToDateTime(this.txtStartTime.Value);
                if (this.DDlIsChecked.SelectedValue != "null")
                {
                    p.IsPublished = Util.ChangeStrToBool(this.DDlIsChecked.SelectedValue.Trim());
                }
                p.ProCode = this.txtProId.Value.Trim();
                p.ColumnList = "count(*)";
                return Shop.SearchGift(p);
            }
            else
            {
                p.ColumnList = "count(*)";
                return Shop.GetGift(p);
            }
        }
        /// <summary>
        /// 绑定datagrid
        /// </summary>
        protected override void BindData()
        {
            // The category dropdown is refilled through Shop.GetCategoryKeepingChoice on every
            // bind, before the grid is bound.
            Shop.GetCategoryKeepingChoice(this.ddlCategory);

            griGift.DataSource = this.GetDataSet();
            griGift.DataBind();
        }
        protected override void CheckToShowOrHide()
        {
        }
        /// <summary>
        /// 重写DeleteRecord 
        /// 删除表中的一条数据
        /// </summary>
        /// <param name="paramStr">参数</param>
        /// <returns>返回结果</returns>
        protected override int DeleteRecord(string paramStr)
        {
            Product p = new Product();
            // A gift is deleted by its product id through Shop.DelProduct, whose int result goes
            // back to the delete flow.
            p.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelProduct(p);
        }
        /// <summary>
        /// 批量删除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbDelAll_Click(object sender, System.EventArgs e)
        {
            // The hidden field's posted value goes to DeleteInBatch as the selection, with a fixed
            // number passed as given.
            this.DeleteInBatch(65, this.hidSelectAll.Value.ToString());
        }

        #endregion
    }
}
