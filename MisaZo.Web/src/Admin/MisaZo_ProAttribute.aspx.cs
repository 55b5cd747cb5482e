/*
 * Admin list of product attributes with an optional category filter, on the BackPageParent
 * template. One model builder makes the query entity for both listings. The default listing goes
 * through Shop.GetProAttribute and the search through Shop.SearchProAttribute, and they differ
 * only in whether CatId comes from the category dropdown. The paging count applies the same filter
 * only when ViewState["search"] is set.
 */
using System;
using System.Data;
using MisaZo.Web.UI;
using MisaZo.Common;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    public class MisaZo_ProAttribute : MisaZo.Web.UI.BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList ddlCategory;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.LinkButton lbDelAll;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected System.Web.UI.WebControls.GridView griProAttribute;
        protected System.Web.UI.WebControls.TextBox txtPageSize;
        protected System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected System.Web.UI.WebControls.LinkButton lbtnNext;
        protected System.Web.UI.WebControls.LinkButton lbtnLast;
        protected System.Web.UI.WebControls.TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 9;
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// With IsSearch false, CatId keeps its default; with true, the selected dropdown value is
        /// copied into it. A correlated subquery on CatId pulls each row's CatName from
        /// MisaZo_Category, and rows are sorted by sortingValue.
        /// </summary>
        private MisaZo.Entity.ProAttribute model(bool IsSearch)
        {
            MisaZo.Entity.ProAttribute  nspro = new MisaZo.Entity.ProAttribute();
            nspro.ColumnList = "(select [CatName] from MisaZo_Category where [AutoId]=MisaZo_ProAttribute.CatId) as CatName,AutoId,AttrName,CatId,AttrType,IsRequired,OptionalValue,SortingValue";
            nspro.PageIndex = PageIndex();
            nspro.PageSize = PageSize();
            nspro.SortingName = "[sortingValue]";
            if (IsSearch)
            {
                nspro.CatId = ChangeStrToInt(ddlCategory.Items[ddlCategory.SelectedIndex].Value.ToString());
            }
            return nspro;
        }

        protected override DataSet DefaultDataSet()
        {
            return MisaZo.Logic.Shop.GetProAttribute(model(false));
        }

        protected override DataSet SearchDataSet()
        {
            return MisaZo.Logic.Shop.SearchProAttribute(model(true));
        }

        protected override DataSet PageDataSet()
        {
            MisaZo.Entity.ProAttribute nspro = new MisaZo.Entity.ProAttribute();
            nspro.ColumnList = "count(*)";
            // Without the search marker the count is unfiltered. With it, the currently selected
            // category is applied, so the total matches the filtered listing.
            if (ViewState["search"] == null)
            {
                return MisaZo.Logic.Shop.GetProAttribute(nspro);
            }
            nspro.CatId = ChangeStrToInt(ddlCategory.SelectedValue.ToString());
            return MisaZo.Logic.Shop.GetProAttribute(nspro);
        }

        protected override void BindData()
        {
            // Categories are loaded on the first request only, so postbacks keep the
            // administrator's selection instead of rebuilding the list.
            if (!IsPostBack)
            {
                MisaZo.Logic.Shop.GetCategory(ddlCategory);
            }
            // GetDataSet is called once for this check and again for binding. A data set that
            // fails CheckDataSet binds null, which empties the grid.
            if (CheckDataSet(GetDataSet()))
            {
                griProAttribute.DataSource = GetDataSet();
                griProAttribute.DataBind();
            }
            else
            {
                griProAttribute.DataSource = null;
                griProAttribute.DataBind();
            }
        }

        protected override int DeleteRecord(string paramStr)
        {
            return MisaZo.Logic.Shop.DelProAttribute(ChangeStrToInt(paramStr));
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            this.DeleteInBatch(12, hidSelectAll.Value.ToString());
        }
    }
}
