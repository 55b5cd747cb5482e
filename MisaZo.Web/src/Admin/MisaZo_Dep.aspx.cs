/*
 * Back-office department list built on BackPageParent. After setting the ad_dep rights code it
 * runs the base page load, and the hooks below fetch a page of departments, fetch the total count,
 * bind griDep and delete single or selected rows. GetDepName turns a parent department id into
 * that parent's name for display.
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

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Dep : MisaZo.Web.UI.BackPageParent
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            // The rights code is the int value of BackMenu.ad_dep, and it is set before
            // base.Page_Load runs.
            base.BrowerRightsIntValue = (int)MisaZo.Common.Enums.BackMenu.ad_dep;
            base.Page_Load(sender, e);
        }
        #region 列表事件

        /// <summary>
        /// 获取默认显示数据
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            Department pt = new Department();
            pt.ColumnList = "[AutoId],[DepName],[AddingTime],[AlteringTime],[ParentDepId]";
            pt.PageSize = PageSize();
            // PageSize() and PageIndex() from the base class select the page of rows that is
            // fetched.
            pt.PageIndex = PageIndex();
            return Logic.Shop.GetDepartment(pt);
        }
        /// <summary>
        /// 获取部门上级
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string GetDepName(object obj)
        {
            // obj is the ParentDepId value. A parent id of 0 or below returns 无, as does an id
            // with no matching row or an empty result.
            int parentid = Util.ChangeStrToInt(obj.ToString());
            if (parentid > 0)
            {
                // The null and count checks make sure a table and a row exist before DepName is
                // read from the first row.
                DataSet dss = Logic.Shop.GetDepartment(parentid);
                if (dss != null && dss.Tables.Count > 0 && dss.Tables[0].Rows.Count > 0)
                    return dss.Tables[0].Rows[0]["DepName"].ToString();
                return "无";

            }
            else
            {
                return "无";
            }
        }
        /// <summary>
        /// 获取查询结果集
        /// </summary>
        /// <returns></returns>
        protected override DataSet SearchDataSet()
        {
            return base.SearchDataSet();
        }


        /// <summary>
        /// 得到记录总数
        /// </summary>
        protected override DataSet PageDataSet()
        {
            Department pt = new Department();
            if (ViewState["search"] != null)
            {
                // Using count(*) as the column list makes GetDepartment return the total record
                // count rather than rows.
                pt.ColumnList = "count(*)";
                return Logic.Shop.GetDepartment(pt);
            }
            else
            {
                pt.ColumnList = "count(*)";
                return Logic.Shop.GetDepartment(pt);
            }

        }
        /// <summary>
        /// 绑定列表
        /// </summary>
        protected override void BindData()
        {
            // Binds whatever data set the base GetDataSet returns to griDep.
            griDep.DataSource = GetDataSet();
            griDep.DataBind();
        }
        /// <summary>
        /// 判断数据是否为空
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="paramStr">主键</param>
        /// <returns></returns>
        protected override int DeleteRecord(string paramStr)
        {
            Department pt = new Department();
            // The key string becomes the AutoId passed to DelDepartment, and its result goes back
            // to the base class.
            pt.AutoId = Util.ChangeStrToInt(paramStr);
            return Logic.Shop.DelDepartment(pt);
        }

        /// <summary>
        /// 批量删除记录
        /// </summary>
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The batch delete uses the separate ad_dep_del rights code and the keys collected in
            // hidSelectAll.
            base.DeleteInBatch((int)MisaZo.Common.Enums.BackMenu.ad_dep_del, hidSelectAll.Value.ToString());
        }
        #endregion
    }
}
