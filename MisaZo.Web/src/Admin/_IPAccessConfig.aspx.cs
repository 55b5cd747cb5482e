/*
 * Admin list of IP blocking entries built on overridden list hooks. DefaultDataSet returns one
 * page of all entries, and SearchDataSet returns one page filtered by IP, shielded state and time
 * range. PageDataSet returns a count(*) query that repeats those filters only while ViewState
 * holds a "search" entry. Deletion goes through DeleteRecord for one id or DeleteInBatch for the
 * hidden-field selection.
 */
using System;
using System.Data;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
    public partial class _IPAccessConfig : BackPageParent
    {
        #region 页面级变量定义区，需要确认是否是合理的结果集判断
        #region 默认情况下绑定的数据集（当然也可以按自己需要进行调整）

        /// <summary>
        /// Unfiltered query; PageIndex and PageSize decide which slice of rows comes back.
        /// </summary>
        protected override DataSet DefaultDataSet()
        {
            IPAccessConfig defaultDal = new IPAccessConfig();
            defaultDal.ColumnList = "[AutoId],[IpToShield],[IsShielded],[ShieldStartTime],[ShieldEndTime]";
            defaultDal.PageIndex = PageIndex();
            defaultDal.PageSize = PageSize();
            return Shop.GetIPAccessConfig(defaultDal);

        }

        #endregion

        #region 按查询情况进行的数据绑定，同样需要根据自己的实际情况进行修改

        protected override DataSet SearchDataSet()
        {

            IPAccessConfig searchDal = new IPAccessConfig();
            searchDal.IpToShield = this.txtStartTime.Value.Trim();
            // The drop-down value "null" means any shielded state, so IsShielded is set only for
            // the other choices.
            if (ddlType.SelectedValue.Trim() != "null")
            {
                searchDal.IsShielded = Util.ChangeStrToBool(ddlType.SelectedValue.Trim());
            }
            searchDal.IpToShield = this.txtIpToShield.Value.Trim();
            searchDal.ShieldStartTime = ConvertToDateTime(this.txtStartTime.Value);
            searchDal.ShieldEndTime = ConvertToDateTime(this.txtEndTime.Value.Trim());
            searchDal.PageSize = PageSize();
            searchDal.PageIndex = PageIndex();
            // Uses the same column list as DefaultDataSet, so the grid gets the same columns
            // whether or not a search is active.
            searchDal.ColumnList = "[AutoId],[IpToShield],[IsShielded],[ShieldStartTime],[ShieldEndTime]";
            return Shop.SearchIPAccessConfig(searchDal);

        }

        #endregion

        #region 分页等情况下会用的结果集取得方法
        /// <summary>
        /// Returns a count(*) query rather than rows and sets no PageIndex or PageSize. Its filters
        /// must stay in step with SearchDataSet so the count matches the searched rows.
        /// </summary>
        protected override DataSet PageDataSet()
        {
            IPAccessConfig pageDal = new IPAccessConfig();
            if (ViewState["search"] != null)
            {
                pageDal.IpToShield = this.txtIpToShield.Value.Trim();
                if (ddlType.SelectedValue.Trim() != "null")
                {
                    pageDal.IsShielded = Util.ChangeStrToBool(ddlType.SelectedValue.Trim());
                }
                pageDal.ShieldStartTime = ConvertToDateTime(this.txtStartTime.Value.Trim());
                pageDal.ShieldEndTime = ConvertToDateTime(this.txtEndTime.Value.Trim());
                pageDal.ColumnList = "count(*)";
                return Shop.SearchIPAccessConfig(pageDal);
            }
            else
            {
                pageDal.ColumnList = "count(*)";
                return Shop.GetIPAccessConfig(pageDal);
            }
        } 
        #endregion
        #endregion

        #region 默认情况下的DataBind方法
        protected override void BindData()
        {
            this.griIPAccessConfig.DataSource = GetDataSet();
            this.griIPAccessConfig.DataBind();
        }
        #endregion

        #region 页面载入事件及相关控制虚方法的派生类实现
        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights values are set before base.Page_Load runs, so the base handler sees them.
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = OperatorLimitList.院IP访问设置;
            base.Page_Load(sender, e);
        }

        protected override void CheckToShowOrHide()
        {
        }
        #endregion

        #region 删除操作
        protected override int DeleteRecord(string paramStr)
        {
            IPAccessConfig iPAccessConfigDal = new IPAccessConfig();
            // The parameter string is converted to the numeric AutoId of the entry to delete.
            iPAccessConfigDal.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelIPAccessConfig(iPAccessConfigDal);
        }
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Hands the value of hidSelectAll to DeleteInBatch together with the rights value for
            // this operation.
            DeleteInBatch(OperatorLimitList.Z院IP访问设置, this.hidSelectAll.Value.ToString());

        }
        #endregion
    }
}
