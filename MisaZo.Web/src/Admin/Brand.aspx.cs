/*
 * Lists brands for administrators in a paged GridView, with a search by name and recommended flag,
 * single deletion and batch deletion. Each data method sets a column list on a Brand filter and
 * hands it to Shop. DefaultDataSet and SearchDataSet ask for the display columns of one page.
 * PageDataSet asks for count(*), using the same name and recommended filters as SearchDataSet
 * whenever ViewState holds a "search" entry. The rights value 22 is set before the base Page_Load
 * runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class _Brand : BackPageParent
    {
        protected HtmlForm form1;
        protected HtmlInputText txtCatname;
        protected DropDownList ddlIsPublished;
        protected Button btnSearch;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griBrand;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both rights settings are assigned before base.Page_Load is called, so they are
            // already in place when the base load runs.
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 22;
            base.Page_Load(sender, e);
        }
        protected override System.Data.DataSet DefaultDataSet()
        {
            Brand mybrand = new Brand();
            // SearchDataSet repeats this exact column list, so keep the two in step to give
            // default and searched rows the same columns.
            mybrand.ColumList = "[AutoId],[BrandPic],[Name],[IsRecommended],[DisplayMode],[AddingTime],[FirmSiteUrl]";
            mybrand.PageIndex = this.PageIndex();
            mybrand.PageSize = PageSize();
            return Shop.GetBrand(mybrand);
        }
        protected override System.Data.DataSet SearchDataSet()
        {
            Brand mybrand = new Brand();
            mybrand.Name = this.txtCatname.Value.Trim();
            mybrand.PageIndex = this.PageIndex();
            mybrand.PageSize = this.PageSize();
            // When the selected value is the text "null", IsRecommended stays unset and the search
            // does not filter on it; any other value is turned into a bool by
            // Util.ChangeStrToBool.
            if (this.ddlIsPublished.SelectedValue.Trim() != "null")
            {
                mybrand.IsRecommended = Util.ChangeStrToBool(this.ddlIsPublished.SelectedValue.ToString());
            }
            mybrand.ColumList = "[AutoId],[BrandPic],[Name],[IsRecommended],[DisplayMode],[AddingTime],[FirmSiteUrl]";
            return Shop.SearchBrand(mybrand);
        }
        protected override DataSet PageDataSet()
        {
            Brand mybrand = new Brand();
            // A non-null ViewState "search" entry selects the filtered count, which repeats
            // SearchDataSet's name and recommended filters so the count matches the searched rows;
            // no page index or size is set for either count.
            if (this.ViewState["search"] != null)
            {
                mybrand.Name = this.txtCatname.Value.Trim();
                if (this.ddlIsPublished.SelectedValue.Trim() != "null")
                {
                    mybrand.IsRecommended = Util.ChangeStrToBool(this.ddlIsPublished.SelectedValue.ToString());
                }
                mybrand.ColumList = "count(*)";
                return Shop.SearchBrand(mybrand);
            }
            else
            {
                mybrand.ColumList = "count(*)";
                return Shop.GetBrand(mybrand);
            }

        }
        protected override void BindData()
        {
            this.griBrand.DataSource = this.GetDataSet();
            this.griBrand.DataBind();
        }
        protected override void CheckToShowOrHide()
        {
        }
        /// <summary>
        /// The key arrives as text, Util.ChangeStrToInt turns it into the AutoId, and
        /// Shop.DelBrand's return value is passed back unchanged.
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            Brand mydel = new Brand();
            mydel.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelBrand(mydel);
        }
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Hands the number 25 and the value of the hidden select-all field to the base
            // DeleteInBatch.
            this.DeleteInBatch(25, this.hidSelectAll.Value.ToString());
        }
      
    }
}
