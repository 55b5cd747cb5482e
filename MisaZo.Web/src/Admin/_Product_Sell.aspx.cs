/*
 * Admin product grid. It lists published products page by page, filters them with the search
 * controls, deletes selected rows and re-renders the grid through client callbacks. DefaultDataSet
 * and SearchDataSet return a page of rows, while PageDataSet returns a count(*) for paging.
 * PageDataSet follows the search filters when ViewState search is set. Operators without right 1
 * only see products tied to the operator id in their cookie, and every query here applies that
 * restriction.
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
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _Product_Sell : BackPageParent, System.Web.UI.ICallbackEventHandler
    {
        protected new void Page_Load(object sender, EventArgs e)
        {
            // With right 1, the category list is filled and the base load runs only on first load,
            // so postbacks keep the chosen filters. Without it, the operator's own product count
            // is read, and the base load runs only when that count is exactly "0".
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 1;
            if (this.JudgeRights(1))
            {
                //下拉列表类只在第一次加载页面时加载
                if (!IsPostBack)
                {
                    Shop.GetCategory(this.ddlCategory);
                    base.Page_Load(sender, e);
                }
            }
            else
            {
                Product product = new Product();
                product.ColumnList = "count(*)";
                product.OperatorAccount = MisaZoCookie.ReadOperatorId();
                DataSet checkSet = Shop.GetProduct(product);
                if (CheckDataSet(checkSet))
                {
                    if (checkSet.Tables[0].Rows[0][0].ToString() == "0")
                    {
                        base.Page_Load(sender, e);
                    }
                }
            }
            // Prepare runs on every load, whichever rights branch was taken.
            base.Prepare("PrintArea", this.btnTrigger);
        }

        //用于浏览时页面显示产品

        protected override DataSet DefaultDataSet()
        {

            Product product = new Product();
            product.PageIndex = PageIndex();
            product.PageSize = PageSize();
            //管理员查看指定产品 
            if (JudgeRights(1) == false) product.OperatorAccount = MisaZoCookie.ReadOperatorId();
            product.ColumnList = "[Weight],[AutoId],[ProCode],[ProName],[ParentId],[BrandName],[ProviderName],[StockNumber],[CostPrice],[Unit],[smallPicPath],[ClickNum],[SellNum],[IsPublished],[IsNew],[isspecial],[ishot],[isvirtual],[isrecommended],[retailprice],[Exchangebypoint]";
            product.IsPublished = true;
            return Shop.GetProduct(product);
        }

        //用于通过查询功能搜索得到相应结果时更新当前页面数据
        protected override DataSet SearchDataSet()
        {
            Product product = new Product();
            product.ProName = "";
            if (JudgeRights(1) == false) product.OperatorAccount = MisaZoCookie.ReadOperatorId();
            //在前台选择了确定的值  

            if (this.ddlCategory.SelectedValue != "0") product.ParentId = Util.ChangeStrToInt(this.ddlCategory.SelectedValue.ToString());


            // AddingTime starts from the ConvertToDateTime("") value and keeps it unless a date
            // search parses.
            product.AddingTime = base.ConvertToDateTime("");

            // This choice is replaced further down, where IsPublished is set to true before the
            // query.
            if (DDlIsChecked.SelectedValue != "null") product.IsPublished = Util.ChangeStrToBool(this.DDlIsChecked.SelectedValue.Trim());


            // DropDownList1 picks the field the search text fills: 1 is name, 2 is code, 3 is
            // adding time and 4 is altering time. A literal "null" in the box counts as empty. For
            // example, choice 3 with text abc fails TryParse, so AddingTime keeps its
            // ConvertToDateTime("") value.
            if (DropDownList1.SelectedValue != "null")
            {
                string tStr = "";
                if (txtSearch.Text.Trim() != "null")
                    tStr = this.txtSearch.Text.Trim();
                if (DropDownList1.SelectedValue == "1")
                    product.ProName = tStr;
                if (DropDownList1.SelectedValue == "2")
                    product.ProCode = tStr;
                DateTime tDate;
                if (DropDownList1.SelectedValue == "3" && DateTime.TryParse(tStr, out tDate))
                    product.AddingTime = tDate;
                if (DropDownList1.SelectedValue == "4" && DateTime.TryParse(tStr, out tDate))
                    product.AlteringTime = tDate;
            }
            product.ColumnList = "[Weight],[AutoId],[ProCode],[ProName],[ParentId],[BrandName],[ProviderName],[StockNumber],[CostPrice],[Unit],[smallPicPath],[ClickNum],[SellNum],[IsPublished],[IsNew],[isspecial],[ishot],[isvirtual],[isrecommended],[retailprice],[Exchangebypoint]";
            product.PageIndex = PageIndex();
            product.PageSize = PageSize();
            product.SortingName = "[autoid]";
            product.IsPublished = true;
            return Shop.SearchProduct(product);
        }

        //得到总记录数
        protected override DataSet PageDataSet()
        {
            Product product = new Product();
            //判断是否有查询按钮按下得两种情况
            if (this.ViewState["search"] != null)//说明查询按钮按下
            {
                product.ProName = "";
                if (JudgeRights(1) == false) product.OperatorAccount = MisaZoCookie.ReadOperatorId();
                //在前台选择了确定的值            
                if (this.ddlCategory.SelectedValue != "0") product.ParentId = Util.ChangeStrToInt(this.ddlCategory.SelectedValue.ToString());

                product.AddingTime = base.ConvertToDateTime("");

                if (DDlIsChecked.SelectedValue != "null") product.IsPublished = Util.ChangeStrToBool(this.DDlIsChecked.SelectedValue.Trim());


                if (DropDownList1.SelectedValue != "null")
                {
                    string tStr = "";
                    if (txtSearch.Text.Trim() != "null")
                        tStr = this.txtSearch.Text.Trim();
                    if (DropDownList1.SelectedValue == "1")
                        product.ProName = tStr;
                    if (DropDownList1.SelectedValue == "2")
                        product.ProCode = tStr;
                    DateTime tDate;
                    if (DropDownList1.SelectedValue == "3" && DateTime.TryParse(tStr, out tDate))
                        product.AddingTime = tDate;
                    if (DropDownList1.SelectedValue == "4" && DateTime.TryParse(tStr, out tDate))
                        product.AlteringTime = tDate;
                }

                product.ColumnList = "count(*)";
                product.IsPublished = true;
                if (JudgeRights(1) == false)
                    product.OperatorAccount = MisaZoCookie.ReadOperatorId();
                product.ColumnList = "count(*)";
                product.IsPublished = true;
                return Shop.SearchProduct(product);
            }
            else//直接浏览页面 根据ParentId页面不一样显示
            {
                // Plain browsing counts through GetProduct with only the operator restriction, not
                // through SearchProduct.
                product.ColumnList = "count(*)";
                if (JudgeRights(1) == false) product.OperatorAccount = MisaZoCookie.ReadOperatorId();
                return Shop.GetProduct(product);//传入类型作为参数
            }
        }

        protected override void BindData()
        {
            // GetDataSet comes from the base class, and the using block disposes the DataSet after
            // binding.
            using (DataSet ds = this.GetDataSet())
            {
                if (CheckDataSet(ds))
                {
                    this.griProduct.DataSource = ds;
                    griProduct.DataBind();
                    this.txtPageSize.Text = PageSize().ToString();
                    this.txtGoPage.Text = PageIndex().ToString();
                }
                else
                {
                    // Binding null clears any rows from an earlier bind when CheckDataSet rejects
                    // the result.
                    griProduct.DataSource = null;
                    griProduct.DataBind();
                }
            }
        }

        /// <summary>
        /// ASP.NET calls RaiseCallbackEvent first, which rebinds the grid, and then this method,
        /// which returns the grid's rendered markup as the callback response.
        /// </summary>
        public string GetCallbackResult()
        {
            return base.RenderControl(this.griProduct);
        }
        public void RaiseCallbackEvent(string eventArgument)
        {
            BindData();
        }

        protected override void CheckToShowOrHide()
        {
        }

        /// <summary>
        /// paramStr is passed to Shop.DelProduct as given, and its result is returned to the
        /// caller.
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            return Shop.DelProduct(paramStr);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // hidSelectAll carries the selection from the client, which is handed with 4 to the
            // base DeleteInBatch.
            this.DeleteInBatch(4, this.hidSelectAll.Value.ToString());
        }
    }
}
