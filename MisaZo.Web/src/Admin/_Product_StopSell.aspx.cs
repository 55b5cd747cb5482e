/*
 * Admin list of unpublished products, with category, status and keyword search, paging, single and
 * batch deletion, and a client callback that re-renders the grid. Operators without right 1 see
 * only products tied to the operator id read from the cookie, and every data hook applies that
 * limit. DefaultDataSet fetches a page and SearchDataSet fetches a filtered page. PageDataSet
 * counts rows using the search filters or none, depending on whether ViewState holds a search
 * marker. Each of these three hooks forces IsPublished to false.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Web.UI;
using System.Data;

namespace MisaZo.Web.Admin
{
    public partial class _Product_StopSell : BackPageParent, ICallbackEventHandler
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 1;
             // Operators with right 1 always get the base load. Others get it only when the
             // product count for their operator id comes back as "0".
             if (JudgeRights(1))
            {
                base.Page_Load(sender, e);
                  
             }
             else
             {
                 MisaZo.Entity.Product p = new MisaZo.Entity.Product();
                 p.ColumnList = "count(*)";
                 p.OperatorAccount = MisaZo.Common.MisaZoCookie.ReadOperatorId();
                 DataSet ds = MisaZo.Logic.Shop.GetProduct(p);
                 if (base.CheckDataSet(ds))
                 {
                     // The count is compared as text, so only an exact "0" qualifies.
                     if (Convert.ToString(ds.Tables[0].Rows[0][0]) == "0")                    
                         base.Page_Load(sender, e);                 
                 }
             }

             // Prepare runs on every load, whichever rights branch was taken.
             base.Prepare("PrintArea", btnTrigger);
        }
        protected override DataSet DefaultDataSet()
        {
            MisaZo.Entity.Product n = new MisaZo.Entity.Product();

            n.PageIndex = PageIndex();
            n.PageSize = PageSize();
            if (!base.JudgeRights(1))   //增加权限判断。如果操作员没有可查看可操作所有商品的权限，就只可以查看未分配类别和其所属的产品。
            {//获取cookie中的数据
                n.OperatorAccount = MisaZo.Common.MisaZoCookie.ReadOperatorId();
            }
            n.ColumnList = "[Weight],[AutoId],[ProCode],[ProName],[ParentId],[BrandName],[ProviderName],[StockNumber],[CostPrice],[Unit],[smallPicPath],[ClickNum],[SellNum],[IsPublished],[IsNew],[isspecial],[ishot],[isvirtual],[isrecommended],[retailprice],[Exchangebypoint]";
            n.IsPublished = false;
            return MisaZo.Logic.Shop.GetProduct(n);
        }

        protected override DataSet SearchDataSet()
        {
            MisaZo.Entity.Product n = new MisaZo.Entity.Product();
           
            n.ProName = "";
            
            if (!base.JudgeRights(1))   //增加权限判断。如果操作员没有可查看可操作所有商品的权限，就只可以查看未分配类别和其所属的产品。
            {//获取cookie中的数据
                n.OperatorAccount = MisaZo.Common.MisaZoCookie.ReadOperatorId();
            }

            if (ddlCategory.SelectedValue != "0")
                n.ParentId = MisaZo.Common.Util.ChangeStrToInt(ddlCategory.SelectedValue.ToString());
            // AddingTime starts as ConvertToDateTime of an empty string, and only search type 3
            // with a parsable date replaces it.
            n.AddingTime = ConvertToDateTime("");
            

            // The literal value "null" in a dropdown means that filter is not applied.
            if (DDlIsChecked.SelectedValue != "null")
                n.IsPublished = MisaZo.Common.Util.ChangeStrToBool(DDlIsChecked.SelectedValue.Trim());
            // Search types: "1" matches the name, "2" the product code, "3" the adding time and
            // "4" the altering time. For the date types the text must pass DateTime.TryParse, or
            // the field keeps its default, so type 3 with "abc" leaves AddingTime unchanged.
            if (DropDownList1.SelectedValue != "null")
            {
                string str = "";
                // Text typed as the word null is treated as empty.
                if (txtSearch.Text.Trim() != "null")
                    str = txtSearch.Text.Trim();
                if (DropDownList1.SelectedValue == "1")
                    n.ProName = str;
                if (DropDownList1.SelectedValue == "2")
                    n.ProCode = str;
                DateTime tDate;
                if (DropDownList1.SelectedValue == "3" && DateTime.TryParse(str, out tDate))
                    n.AddingTime = tDate;
                if (DropDownList1.SelectedValue == "4" && DateTime.TryParse(str, out tDate))
                    n.AlteringTime = tDate;
            }
            n.ColumnList = "[Weight],[AutoId],[ProCode],[ProName],[ParentId],[BrandName],[ProviderName],[StockNumber],[CostPrice],[Unit],[smallPicPath],[ClickNum],[SellNum],[IsPublished],[IsNew],[isspecial],[ishot],[isvirtual],[isrecommended],[retailprice],[Exchangebypoint]";
            n.PageIndex = PageIndex();
            n.PageSize = PageSize();
            n.SortingName = "[autoid]";
            // This replaces any value taken from DDlIsChecked above, so results are limited to
            // unpublished products.
            n.IsPublished = false;
            return MisaZo.Logic.Shop.SearchProduct(n);
        }

        protected override DataSet PageDataSet()
        {
            MisaZo.Entity.Product n = new MisaZo.Entity.Product();
            // With a search marker in ViewState, the count repeats SearchDataSet's filters, so the
            // page count agrees with the filtered rows. Without it, the count uses the same
            // filters as DefaultDataSet.
            if (ViewState["search"] != null)
            {
                n.ProName = "";
                if (!base.JudgeRights(1))   //增加权限判断。如果操作员没有可查看可操作所有商品的权限，就只可以查看未分配类别和其所属的产品。
                {//获取cookie中的数据
                    n.OperatorAccount = MisaZo.Common.MisaZoCookie.ReadOperatorId();
                }    
                if (ddlCategory.SelectedValue != "0")
                    n.ParentId = MisaZo.Common.Util.ChangeStrToInt(ddlCategory.SelectedValue.ToString());
                n.AddingTime = ConvertToDateTime("");
                
                if (DDlIsChecked.SelectedValue != "null")
                    n.IsPublished = MisaZo.Common.Util.ChangeStrToBool(DDlIsChecked.SelectedValue.Trim());
                if (DropDownList1.SelectedValue != "null")
                {
                    string str = "";
                    if (txtSearch.Text.Trim() != "null")
                        str = txtSearch.Text.Trim();
                    if (DropDownList1.SelectedValue == "1")
                        n.ProName = str;
                    if (DropDownList1.SelectedValue == "2")
                        n.ProCode = str;
                    DateTime tDate;
                    if (DropDownList1.SelectedValue == "3" && DateTime.TryParse(str, out tDate))
                        n.AddingTime = tDate;
                    if (DropDownList1.SelectedValue == "4" && DateTime.TryParse(str, out tDate))
                        n.AlteringTime = tDate;
                }

                n.ColumnList = "count(*)";
                if (!base.JudgeRights(1))   //增加权限判断。如果操作员没有可查看可操作所有商品的权限，就只可以查看未分配类别和其所属的产品。
                {//获取cookie中的数据
                    n.OperatorAccount = MisaZo.Common.MisaZoCookie.ReadOperatorId();
                }    
                n.ColumnList = "count(*)";
                n.IsPublished = false;
                return MisaZo.Logic.Shop.SearchProduct(n); 
            }
            else
            {
                n.ColumnList = "count(*)";
                n.IsPublished = false;
                if (!base.JudgeRights(1))   //增加权限判断。如果操作员没有可查看可操作所有商品的权限，就只可以查看未分配类别和其所属的产品。
                {//获取cookie中的数据
                    n.OperatorAccount = MisaZo.Common.MisaZoCookie.ReadOperatorId();
                }    
                return MisaZo.Logic.Shop.GetProduct(n);
            }
        }

        /// <summary>
        /// The category list is rebound on every bind, keeping the chosen category. The pager
        /// updates only when the query returns data; an empty result clears the grid.
        /// </summary>
        protected override void BindData()
        {
            MisaZo.Logic.Shop.GetCategoryKeepingChoice(ddlCategory);
            using (DataSet ds = this.GetDataSet())
            {
                if (CheckDataSet(ds))
                {
                    griProduct.DataSource = ds;
                    griProduct.DataBind();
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
        /// ASP.NET calls RaiseCallbackEvent first and then this method, so the grid returned as
        /// HTML already holds the freshly bound rows.
        /// </summary>
        public string GetCallbackResult()
        {
            return RenderControl(griProduct);
        }
        public void RaiseCallbackEvent(string eventArgument)
        {
            BindData();
        }

        /// <summary>
        /// Returning at once makes the show/hide step do nothing on this page.
        /// </summary>
        protected override void CheckToShowOrHide()
        {
            return;
        }
      

        /// <summary>
        /// Passes the delete parameter string to DelProduct and returns its result code.
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            return MisaZo.Logic.Shop.DelProduct(paramStr);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Batch deletion passes right 4 and the ids collected in hidSelectAll.
            DeleteInBatch(4, hidSelectAll.Value.ToString());
        }
    }
}
