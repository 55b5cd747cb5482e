/*
 * Shows a paged, filterable product list for an administrator to choose from, and deletes rows
 * through Shop.DelProduct. BindData fills the category drop-down and binds the grid. It also
 * echoes the current page size and index into their text boxes, or binds an empty grid when the
 * data set fails CheckDataSet. SearchDataSet and PageDataSet build the same filter from the three
 * filter controls. SearchDataSet fetches one page of columns sorted by AutoId, while PageDataSet
 * fetches only count(*) for paging and applies the filter only while ViewState holds "search".
 */
namespace MisaZo.Web.Admin
{
    using MisaZo.Common;
    using MisaZo.Logic;
    using MisaZo.Web.UI;
    using System;
    using System.Data;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class MisaZo_ProductForSelect : BackPageParent
    {
        protected Button btnSearch;
        protected DropDownList ddlCategory;
        protected DropDownList ddlChoiceWhere;
        protected DropDownList DDlIsChecked;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HtmlInputHidden hidSelectAll;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnLast;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnPrev;
        protected GridView griProduct;
        protected TextBox txtChoiceWhereValue;
        protected TextBox txtGoPage;
        protected TextBox txtPageSize;

        protected override void BindData()
        {
            Shop.GetCategoryKeepingChoice(this.ddlCategory);
            // Binding finishes inside the block, before the data set is disposed.
            using (DataSet set = base.GetDataSet())
            {
                if (base.CheckDataSet(set))
                {
                    this.griProduct.DataSource = set;
                    this.griProduct.DataBind();
                    this.txtPageSize.Text = this.PageSize().ToString();
                    this.txtGoPage.Text = base.PageIndex().ToString();
                }
                else
                {
                    this.griProduct.DataSource = null;
                    this.griProduct.DataBind();
                }
            }
        }

        /// <summary>
        /// The empty override means this page does no extra showing or hiding of controls.
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }

        protected override int DeleteRecord(string paramStr)
        {
            return Shop.DelProduct(paramStr);
        }

        /// <summary>
        /// Returns one unfiltered page with no SortingName set, unlike SearchDataSet.
        /// </summary>
        protected override DataSet DefaultDataSet()
        {
            Entity.Product product = new Entity.Product {
                PageIndex = base.PageIndex(),
                PageSize = this.PageSize(),
                ColumnList = "[Weight],[AutoId],[ProCode],[ProName],[ParentId],[BrandName],[ProviderName],[StockNumber],[CostPrice],[Unit],[smallPicPath],[ClickNum],[SellNum],[IsPublished],[IsNew],[isspecial],[ishot],[isvirtual],[isrecommended],[retailprice],[Exchangebypoint]"
            };
            return Shop.GetProduct(product);
        }

        protected override DataSet PageDataSet()
        {
            Entity.Product product = new Entity.Product();
            // These filter steps repeat SearchDataSet's steps so the count matches the rows being
            // paged; a change to one needs the same change in the other.
            if (this.ViewState["search"] != null)
            {
                string str = this.ddlChoiceWhere.SelectedValue.ToString();
                switch (str)
                {
                    case "1":
                        product.ProCode = this.txtChoiceWhereValue.Text;
                        break;

                    case "2":
                        product.ProName = this.txtChoiceWhereValue.Text;
                        break;

                    case "3":
                        product.AddingTime = base.ConvertToDateTime(this.txtChoiceWhereValue.Text);
                        break;
                }
                if (this.ddlCategory.SelectedValue != "0")
                {
                    product.ParentId = Util.ChangeStrToInt(this.ddlCategory.SelectedValue.ToString());
                }
                if (this.DDlIsChecked.SelectedValue != "null")
                {
                    product.IsPublished = new bool?(Util.ChangeStrToBool(this.DDlIsChecked.SelectedValue.Trim()));
                }
                // count(*) returns only the total row count used for paging.
                product.ColumnList = "count(*)";
                return Shop.SearchProduct(product);
            }
            product.ColumnList = "count(*)";
            return Shop.GetProduct(product);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 1;
            base.Page_Load(sender, e);
        }

        protected override DataSet SearchDataSet()
        {
            Entity.Product product = new Entity.Product();
            // ddlChoiceWhere picks the filter field: "1" matches product code, "2" matches name,
            // and "3" matches adding time parsed by ConvertToDateTime. Any other value adds no
            // text filter; for example, choosing "2" with "shirt" sets only ProName.
            string str = this.ddlChoiceWhere.SelectedValue.ToString();
            switch (str)
            {
                case "1":
                    product.ProCode = this.txtChoiceWhereValue.Text;
                    break;

                case "2":
                    product.ProName = this.txtChoiceWhereValue.Text;
                    break;

                case "3":
                    product.AddingTime = base.ConvertToDateTime(this.txtChoiceWhereValue.Text);
                    break;
            }
            // "0" means all categories; any other value becomes ParentId through ChangeStrToInt.
            if (this.ddlCategory.SelectedValue != "0")
            {
                product.ParentId = Util.ChangeStrToInt(this.ddlCategory.SelectedValue.ToString());
            }
            // "null" leaves IsPublished unset so published state is not filtered; any other value
            // becomes true or false through ChangeStrToBool.
            if (this.DDlIsChecked.SelectedValue != "null")
            {
                product.IsPublished = new bool?(Util.ChangeStrToBool(this.DDlIsChecked.SelectedValue.Trim()));
            }
            // Uses the same columns as DefaultDataSet, so the grid binds the same way in both
            // modes.
            product.ColumnList = "[Weight],[AutoId],[ProCode],[ProName],[ParentId],[BrandName],[ProviderName],[StockNumber],[CostPrice],[Unit],[smallPicPath],[ClickNum],[SellNum],[IsPublished],[IsNew],[isspecial],[ishot],[isvirtual],[isrecommended],[retailprice],[Exchangebypoint]";
            product.PageIndex = base.PageIndex();
            product.PageSize = this.PageSize();
            product.SortingName = "[autoid]";
            return Shop.SearchProduct(product);
        }
    }
}
