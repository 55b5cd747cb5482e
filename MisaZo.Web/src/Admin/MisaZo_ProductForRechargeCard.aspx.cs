/*
 * Lists products in a paged grid and lets staff filter them by name, category, start date, publish
 * state and code. DefaultDataSet returns an unfiltered page, and SearchDataSet applies the
 * filters. PageDataSet builds the matching count(*) query, choosing between the two by whether
 * ViewState holds a search. BindData refills the category dropdown and then binds whatever
 * GetDataSet returns. DeleteRecord passes its id string to Logic.Shop.DelProduct.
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
using MisaZo.Web.UI;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// Admin product list with search and paging; viewing needs rights value 1.
    /// </summary>
    public class MisaZo_ProductForRechargeCard : BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputText txtProId;
        protected System.Web.UI.HtmlControls.HtmlInputText txtProName;
        protected System.Web.UI.HtmlControls.HtmlInputText txtStartTime;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.GridView griProduct;
        protected System.Web.UI.WebControls.TextBox txtPageSize;
        protected System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected System.Web.UI.WebControls.LinkButton lbtnNext;
        protected System.Web.UI.WebControls.LinkButton lbtnLast;
        protected System.Web.UI.WebControls.TextBox txtGoPage;
        protected System.Web.UI.WebControls.DropDownList ddlCategory;
        protected System.Web.UI.WebControls.DropDownList DDlIsChecked;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 1;
            //继承体层初始化数据
            base.Page_Load(sender, e);
        }

        protected override DataSet DefaultDataSet()
        {
            Product product = new Product();
            product.PageIndex = PageIndex();
            product.PageSize = PageSize();
            // This column list must stay identical to the one in SearchDataSet, so the grid binds
            // the same columns with or without a search.
            product.ColumnList = "[Weight],[AutoId],[ProCode],[ProName],[ParentId],[BrandName],[ProviderName],[StockNumber],[CostPrice],[Unit],[smallPicPath],[ClickNum],[SellNum],[IsPublished],[IsNew],[isspecial],[ishot],[isvirtual],[isrecommended],[retailprice],[Exchangebypoint]";

            return Logic.Shop.GetProduct(product);
        }

        protected override DataSet SearchDataSet()
        {
            Product product = new Product();
            // The name is taken untrimmed, while the product code further down is trimmed.
            product.ProName = txtProName.Value;

            // A category value of "0" means "all categories" and leaves ParentId unset.
            if (ddlCategory.SelectedValue != "0")
            {
                // ChangeStrToInt turns the selected value into the parent category id; for
                // example, "12" becomes 12.
                product.ParentId = Util.ChangeStrToInt(ddlCategory.SelectedValue.ToString());
            }

            // The start date is assigned whatever ConvertToDateTime returns, even when the box is
            // empty.
            product.AddingTime = ConvertToDateTime(txtStartTime.Value);

            // "null" means any publish state. Unlike the inquiry page, the value is compared
            // without Trim here.
            if (DDlIsChecked.SelectedValue != "null")
            {
                product.IsPublished = Util.ChangeStrToBool(DDlIsChecked.SelectedValue.Trim());
            }

            product.ProCode = txtProId.Value.Trim();
            product.ColumnList = "[Weight],[AutoId],[ProCode],[ProName],[ParentId],[BrandName],[ProviderName],[StockNumber],[CostPrice],[Unit],[smallPicPath],[ClickNum],[SellNum],[IsPublished],[IsNew],[isspecial],[ishot],[isvirtual],[isrecommended],[retailprice],[Exchangebypoint]";
            product.PageIndex = PageIndex();
            product.PageSize = PageSize();
            // Search results are ordered by [autoid], while DefaultDataSet sets no sort name.
            product.SortingName = "[autoid]";
            return Logic.Shop.SearchProduct(product);
        }

        /// <summary>
        /// Count query for paging. Its filters must match SearchDataSet when a search is stored in
        /// ViewState.
        /// </summary>
        protected override DataSet PageDataSet()
        {
            Product product = new Product();

            // A stored search makes the count use the same filters as SearchDataSet. Without one,
            // the count covers the unfiltered list from GetProduct.
            if (ViewState["search"] != null)
            {
                product.ProName = txtProName.Value;

                if (ddlCategory.SelectedValue != "0")
                {
                    product.ParentId = Util.ChangeStrToInt(ddlCategory.SelectedValue.ToString());
                }

                product.AddingTime = ConvertToDateTime(txtStartTime.Value);

                if (DDlIsChecked.SelectedValue != "null")
                {
                    product.IsPublished = Util.ChangeStrToBool(DDlIsChecked.SelectedValue.Trim());
                }

                product.ProCode = txtProId.Value.Trim();
                // Only count(*) is requested, and PageIndex and PageSize are left unset, so the
                // query returns a single total for the whole filtered set.
                product.ColumnList = "count(*)";
                return Logic.Shop.SearchProduct(product);
            }
            else
            {
                product.ColumnList = "count(*)";
                return Logic.Shop.GetProduct(product);
            }
        }

        protected override void BindData()
        {
            // The category dropdown is refilled on every bind.
            Logic.Shop.GetCategoryKeepingChoice(ddlCategory);

            // The dataset from GetDataSet is disposed when the block ends, after it has been
            // bound.
            using (DataSet ds = GetDataSet())
            {
                // When the dataset has no rows the grid is cleared and the paging
                // boxes are not updated.
                if (CheckDataSet(ds))
                {
                    griProduct.DataSource = ds;
                    griProduct.DataBind();
                    // The page-size and page-number boxes are refreshed only on this path, so they
                    // show the values used for this bind.
                    txtPageSize.Text = PageSize().ToString();

                    txtGoPage.Text = PageIndex().ToString();
                }
                else
                {
                    griProduct.DataSource = null;
                    griProduct.DataBind();
                }
            }
        }

        /// <summary>
        /// The override is empty, so this page shows or hides nothing beyond what the base page
        /// does.
        /// </summary>
        protected override void CheckToShowOrHide()
        {

        }
        protected override int DeleteRecord(string paramStr)
        {
            // The id string goes to DelProduct without conversion, and its int result is returned
            // as it is.
            return Logic.Shop.DelProduct(paramStr);
        }
    }
}
