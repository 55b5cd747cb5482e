/*
 * Lists friend links in a paged admin grid and deletes selected ones in a batch. DefaultDataSet
 * requests one page of six columns through Shop.GetFriendLink, and PageDataSet requests a count(*)
 * through the same call. BindData binds base.GetDataSet() to the grid. Batch deletion runs through
 * base.DeleteInBatch with 61, while DeleteRecord maps one id string to Shop.DelFriendLink.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _FriendLink : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e) 
        {
            // The rights flag and value are assigned before base.Page_Load so they exist when it
            // runs.
            base.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 58;
            base.Page_Load(sender, e);

        }

        #region 默认数据集

        protected override DataSet DefaultDataSet()
        {
            // 实例化数据模型
            FriendLink entity = new FriendLink();

            // 数据列
            entity.ColumnList = "AutoId,linkType,linkText,LinkStatus,AddingTime,AlteringTime";

            //使用bindInfo结构分页
            entity.PageIndex = base.PageIndex();
            entity.PageSize = base.PageSize();

            return Shop.GetFriendLink(entity);
        }
        #endregion

        #region 搜索数据集
        /// <summary>
        /// 已被重写的基类SearchDataSet()
        /// </summary>
        protected override DataSet SearchDataSet()
        {
            // Returns null rather than calling the base, so this page supplies no search set of
            // its own.
            return null;
        }
        #endregion

        #region 给GridView控件指定分页数据源
        protected override DataSet PageDataSet()
        {
            FriendLink entity = new FriendLink();
            if (this.ViewState["search"] != null)
            {
                //得到分页数据集;
                entity.ColumnList = "count(*)";     //列名称
                // Selects only count(*), so the result holds a row total, not link rows.
                return Shop.GetFriendLink(entity);
            }
            else
            {
                //得到分页数据集;
                entity.ColumnList = "count(*)";     //列名称
                return Shop.GetFriendLink(entity);
            }

        }
        #endregion

        #region 绑定数据
        /// <summary>
        /// 将模型设置为自定义搜索模型
        /// 再调用基类绑定方法
        /// </summary>
        protected override void BindData()
        {
            this.griFriendLink.DataSource = base.GetDataSet();
            this.griFriendLink.DataBind();
        }
        #endregion

        protected override void CheckToShowOrHide()
        {

        }


        #region 删除单条记录
        protected override int DeleteRecord(string paramStr)
        {
            FriendLink entity = new FriendLink();
            // paramStr is converted to an int by Util.ChangeStrToInt, and the record with that
            // AutoId is deleted.
            entity.AutoId = Util.ChangeStrToInt(paramStr.ToString());
            return Shop.DelFriendLink(entity);

        }
        #endregion

        #region 删除系列记录
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The hidden field's text is passed as-is as the list of ids to delete.
            base.DeleteInBatch(61, this.hidSelectAll.Value.ToString());
        }
        #endregion
    }
}
