/*
 * Admin list of site notes built on the BackPageParent hooks. DefaultDataSet fetches one page of
 * rows using the base page index and size, and PageDataSet asks for count(*) instead of rows.
 * BindData fills the grid and paging boxes from base.GetDataSet, and DeleteRecord removes records
 * through Shop.DelSiteNote.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_SiteNote : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights flag and value are set before base.Page_Load runs, so they are already in
            // place when it does.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 200;
            base.Page_Load(sender, e);
        }
        protected override DataSet DefaultDataSet()
        {
            SiteNote siteNote = new SiteNote();
            siteNote.PageIndex = base.PageIndex();
            siteNote.PageSize = base.PageSize();
            siteNote.ColumnList = "*";
            return Shop.SearchSiteNote(siteNote);
        }

        /// <summary>
        /// 獲取分頁的數據集
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            SiteNote siteNote = new SiteNote();
            if (this.ViewState["search"] != null)
            {
                siteNote.ColumnList = "count(*)";
                return Shop.SearchSiteNote(siteNote);
            }
            else
            {
                siteNote.ColumnList = "count(*)";
                return Shop.SearchSiteNote(siteNote);
            }
        }

        protected override void BindData()
        {
            this.griSiteNote.DataSource = base.GetDataSet();

            griSiteNote.DataBind();
            // The paging text boxes are refilled after every bind, so they show the size and page
            // actually used.
            this.txtPageSize.Text = this.PageSize().ToString();
            this.txtGoPage.Text = this.PageIndex().ToString();
        }

        protected override int DeleteRecord(string paramStr)
        {
            return Shop.DelSiteNote(paramStr);
        }
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            base.DeleteInBatch(202, hidSelectAll.Value.ToString());
        }


    }
}
