/*
 * Lists file records in an admin grid with paging and single or batch delete, relying on
 * BackPageParent for the page flow. DefaultDataSet returns one page of records with four columns
 * and PageDataSet their total count. DeleteRecord removes one record by id through
 * Shop.DeleteFile. The count ignores any search stored in ViewState.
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
using MisaZo.Web;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// FileInformation 的摘要说明。
    /// </summary>
    public class MisaZo_FileInfo : BackPageParent
    {
        #region 字段
        protected HtmlForm form1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griFileCenter;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;
        #endregion

        #region 跳转上下页码
        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //检查登录状态
            this.IsNeedCheckRights = true;

            //设置权限值
            this.BrowerRightsIntValue = 191;

            base.Page_Load(sender, e); //基类页面加载事件
        }
        #endregion

        #region 数据绑定
        protected override void BindData()
        {

            griFileCenter.DataSource = base.GetDataSet();
            griFileCenter.DataBind();

        }
        #endregion

        #region 默认查询条件

        protected override DataSet DefaultDataSet()
        {
            FileInformation fileinfo = new FileInformation();
            // Page index and size come from the base page, so each call returns only the current
            // page.
            fileinfo.PageIndex = base.PageIndex();
            fileinfo.PageSize = this.PageSize();
            fileinfo.ColumnList = "[AutoId],[FName],[AddingTime],[Author]";
            return Shop.GetFileInfo(fileinfo);
        }

        protected void lbDelAll_Click(object sender, System.EventArgs e)
        {
            // The hidden field's posted value goes to DeleteInBatch as the selection, with a fixed
            // number passed as given.
            this.DeleteInBatch(194, this.hidSelectAll.Value.ToString());
        }
        #endregion

        #region 分页DataSet
        protected override DataSet PageDataSet()
        {

            FileInformation fileinfo = new FileInformation();
            // Both branches run the same unfiltered count(*), so the total covers every record
            // whether or not a search is stored.
            if (this.ViewState["search"] != null)//按条件查询
            {
                fileinfo.ColumnList = "count(*)";
                return Shop.GetFileInfo(fileinfo);

            }
            else
            {
                fileinfo.ColumnList = "count(*)";
                return Shop.GetFileInfo(fileinfo);

            }
        }

        #endregion

        #region 删除表中的一条数据
        /// <summary>
        /// 重写DeleteRecord
        /// 删除表中的一条数据
        /// </summary>
        /// <param name="paramStr">参数</param>
        /// <returns>返回结果</returns>
        protected override int DeleteRecord(string paramStr)
        {
            // paramStr is parsed to an int id, and Shop.DeleteFile's int result goes back to the
            // base delete flow.
            int tmp = Util.ChangeStrToInt(paramStr.ToString());
            return Shop.DeleteFile(tmp);

        }
        #endregion
    }
}
