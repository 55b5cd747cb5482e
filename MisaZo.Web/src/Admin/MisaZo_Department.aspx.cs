/*
 * Admin page that lists departments in a paged grid. BindData pulls every department row through
 * DefaultDataSet and pages it in memory with a PagedDataSource, using the page number from the
 * pageIndex query string. It then fills the pager labels and links and binds the grid, whose
 * markup can call GetDepName to turn a parent id into a name. Deletes go through the DeleteRecord
 * override and the base page's DeleteInBatch.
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
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    ///部门设置
    /// </summary>
    public partial class MisaZo_Department : MisaZo.Web.UI.BackPageParent
    {
        /// <summary>
        /// Holds pds.Count as captured in BindData, before CurrentPageIndex is applied.
        /// </summary>
        protected int _RecordCount = 0;

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = (int)MisaZo.Common.Enums.BackMenu.ad_dep;
            base.Page_Load(sender, e);
        }

        #endregion

        #region 页面加载初始数据
        protected override DataSet DefaultDataSet()
        {
            DataSet dsAll = new DataSet();
            // The department table is wrapped in a new DataSet so that BindData can read it as
            // Tables[0].
            dsAll.Tables.Add(MisaZo.Logic.Shop.GetDepartmentInfo());
            return dsAll;
        }
        #endregion

        #region  根据ID获取部门名称
        public string GetDepName(object obj)
        {
            int ID = Util.ChangeStrToInt(obj.ToString());
            // Only a positive id triggers a lookup, and any other value shows the placeholder
            // text.
            if (ID > 0)
            {
                
                DataSet ds= MisaZo.Logic.Shop.GetDepartment(ID);
                // Reads the first row of the first table, so the id must match an existing
                // department.
                return ds.Tables[0].Rows[0]["DepName"].ToString();
            }
            else
                return "无";
            
        }
        #endregion

        #region 分页
        protected override DataSet PageDataSet()
        {
            Entity.Department model = new Entity.Department();
            // Both branches build the same count(*) query, so the search flag in ViewState does
            // not change the count here.
            if (ViewState["search"] != null)
            {
                model.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetDepartment(model);
            }
            else
            {
                model.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetDepartment(model);
            }

        }

        protected override void BindData()
        {
            PagedDataSource pds = new PagedDataSource();
            using (DataSet ds = DefaultDataSet())
            {
                if (null == ds)
                {
                    return;
                }
                if (ds.Tables.Count <= 0)
                {
                    return;
                }
                pds.DataSource = ds.Tables[0].DefaultView;
                pds.AllowPaging = true;
                pds.PageSize = PageSize();
                _RecordCount = pds.Count;
                int intPageIndex;
                // The URL page number is 1-based and defaults to the first page. For example,
                // ?pageIndex=3 sets the 0-based CurrentPageIndex to 2.
                if (Request.QueryString["pageIndex"] != null)
                {
                    intPageIndex = Convert.ToInt32(Request.QueryString["pageIndex"]);
                }
                else
                {
                    intPageIndex = 1;
                }
                pds.CurrentPageIndex = intPageIndex - 1;
                this.LblCurrent.Text = intPageIndex.ToString() + "/" + pds.PageCount.ToString();
                this.lblPageCount.Text = pds.PageCount.ToString();
                this.LblCurrent.Text = intPageIndex.ToString();
                txtPageSize.Text = pds.PageSize.ToString();
                lblTotalCount.Text = pds.DataSourceCount.ToString();
                // The page count is stored in ViewState only once, so later binds keep the first
                // value.
                if (this.ViewState["pagenum"] == null)
                {
                    this.ViewState["pagenum"] = pds.PageCount;
                }
                // The prior and next links get a URL from this code only when such a page exists.
                if (!pds.IsFirstPage)
                    btnPrior.NavigateUrl = Request.CurrentExecutionFilePath + "?pageIndex=" + Convert.ToString(intPageIndex - 1);
                if (!pds.IsLastPage)
                    btnNext.NavigateUrl = Request.CurrentExecutionFilePath + "?pageIndex=" + Convert.ToString(intPageIndex + 1);
                // The first and last links always target page 1 and the final page. With 23 rows
                // and a page size of 10 there are 3 pages, so the last link is ?pageIndex=3.
                btnFirst.NavigateUrl = Request.CurrentExecutionFilePath + "?pageIndex=" + 1;
                btnLast.NavigateUrl = Request.CurrentExecutionFilePath + "?pageIndex=" + pds.PageCount;
                

            }

            griDep.DataSource = pds;
            griDep.DataBind();
        }
        #endregion

        #region  删除
        protected override int DeleteRecord(string paramStr)
        {
            // Only AutoId is set on the model, and the method returns whatever DelDepartment
            // returns.
            Entity.Department model = new Entity.Department();
            model.AutoId = Util.ChangeStrToInt(paramStr);
            return MisaZo.Logic.Shop.DelDepartment(model);
        }
        #endregion

        #region 删除选定
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes the delete menu value and the ids collected in hidSelectAll to the base
            // page's batch delete.
            DeleteInBatch((int)MisaZo.Common.Enums.BackMenu.ad_dep_del, hidSelectAll.Value.ToString());
        }
        #endregion

        #region 调搜索结果
        protected override DataSet SearchDataSet()
        {
            // Adds nothing to the base behavior.
            return base.SearchDataSet();
           
            
        }
        #endregion
    }
}
