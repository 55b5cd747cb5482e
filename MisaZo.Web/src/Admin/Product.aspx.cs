/*
 * Admin product list with a filter form, paging and deletion. DefaultDataSet and SearchDataSet
 * both return one page of the same nineteen product columns. The search version adds filters from
 * the name, category, start date, published state and product code, and calls SearchProduct
 * instead of GetProduct. PageDataSet builds the matching count(*) query and applies the filters
 * only while the view-state search flag is present. BindData refills the category list before
 * binding the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class _Product : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected HtmlInputText txtProId;
        protected HtmlInputText txtProName;
        protected HtmlInputText txtStartTime;
        protected DropDownList ddlCategory;
        protected DropDownList DDlIsChecked;
        protected Button btnSearch;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griProduct;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 1;
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 默认数据源
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
             Product pro = new Product();
             pro.PageIndex = this.PageIndex();
             pro.PageSize = this.PageSize();
             // This column list is repeated in SearchDataSet; change both together so the grid
             // gets the same columns from either source.
             pro.ColumnList =
                "[Weight],[AutoId],[ProCode],[ProName],[ParentId],[BrandId],[ProviderId]" +
                ",[StockNumber],[CostPrice],[Unit],[smallPicPath],[ClickNum],[SellNum],[IsPublished],[IsNew],[isspecial],[ishot],[isvirtual],[isrecommended]";
             return Shop.GetProduct(pro);
        }

        /// <summary>
        /// 查询数据源
        /// </summary>
        /// <returns></returns>
        protected override DataSet SearchDataSet()
        {
            Product pro = new Product();
            pro.ProName = txtProName.Value;
            // When "0" is selected, ParentId is left unset and no category filter is applied.
            if (ddlCategory.SelectedValue != "0")
            {
                pro.ParentId = Util.ChangeStrToInt(ddlCategory.SelectedValue.ToString());
            }
            // The start-time text is converted by the page's ConvertToDateTime and sent as
            // AddingTime.
            pro.AddingTime = this.ConvertToDateTime(txtStartTime.Value);
            // The literal string "null" leaves IsPublished unset. Any other value is converted
            // with Util.ChangeStrToBool.
            if (DDlIsChecked.SelectedValue != "null")
            {
                pro.IsPublished = Util.ChangeStrToBool(DDlIsChecked.SelectedValue.Trim());
            }
            pro.ProCode = txtProId.Value.Trim();
            pro.ColumnList =
                "[Weight],[AutoId],[ProCode],[ProName],[ParentId],[BrandId],[ProviderId]" +
                ",[StockNumber],[CostPrice],[Unit],[smallPicPath],[ClickNum],[SellNum],[IsPublished],[IsNew],[isspecial],[ishot],[isvirtual],[isrecommended]";
            pro.PageIndex = this.PageIndex();
            pro.PageSize = this.PageSize();
            // Filtered queries go to SearchProduct, and unfiltered ones go to GetProduct.
            return Shop.SearchProduct(pro);
        }

        /// <summary>
        /// 用于分页取得记录总数
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            Product pro = new Product();
            // This filter block repeats the one in SearchDataSet, so the total counts the same
            // products the search pages through.
            if (this.ViewState["search"] != null) //查询数据集
            {
                pro.ProName = txtProName.Value;
                if (ddlCategory.SelectedValue != "0")
                {
                    pro.ParentId = Util.ChangeStrToInt(ddlCategory.SelectedValue.ToString());
                }
                pro.AddingTime = this.ConvertToDateTime(txtStartTime.Value);
                if (DDlIsChecked.SelectedValue != "null")
                {
                    pro.IsPublished = Util.ChangeStrToBool(DDlIsChecked.SelectedValue.Trim());
                }
                pro.ProCode = txtProId.Value.Trim();
                // count(*) without PageIndex or PageSize asks for the full total.
                pro.ColumnList = "count(*)";
                return Shop.SearchProduct(pro);
            }
            else
            {
                pro.ColumnList = "count(*)";
                return Shop.GetProduct(pro);
            }

        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        protected override void BindData()
        {
            // ddlCategory is refilled before the grid binds, and the search methods read its
            // SelectedValue while the data is fetched.
            Shop.GetCategoryKeepingChoice(ddlCategory);
            griProduct.DataSource = this.GetDataSet();
            griProduct.DataBind();
        }

        /// <summary>
        /// verify modification
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="paramStr"></param>
        /// <returns></returns>
        protected override int DeleteRecord(string paramStr)
        {
            Product pro = new Product();
            pro.AutoId = Util.ChangeStrToInt(paramStr);
            // The delete also carries the operator's language.
            pro.Languages = this.ReadOperatorCurrLanguage();
            return Shop.DelProduct(pro);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes 4 and the ids held in hidSelectAll to the base batch delete.
            this.DeleteInBatch(4, hidSelectAll.Value.ToString());
        }
    }
}
