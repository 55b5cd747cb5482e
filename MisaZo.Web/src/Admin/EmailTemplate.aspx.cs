/*
 * Lists email templates in a paged admin grid and deletes them one at a time or in a batch.
 * Page_Load sets the rights flag and value before handing off to the base page. DefaultDataSet
 * fetches one page of rows with four columns, and PageDataSet asks the same Shop call for a
 * count(*) total. BindData puts base.GetDataSet() into the grid. Both delete handlers go through
 * base.DeleteInBatch with the value 37, and DeleteRecord turns one id string into an entity for
 * Shop.DelEmailTemplate.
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
    public partial class _EmailTemplate : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e) 
        {
            // Both values are set before base.Page_Load runs, so they are in place for whatever
            // rights check it performs.
            base.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 34;
            base.Page_Load(sender, e);

        }

        #region 默认数据集

        protected override DataSet DefaultDataSet()
        {
            // 实例化数据模型
            EmailTemplate entity = new EmailTemplate();

            // 数据列
            entity.ColumnList = "AutoId,TemplateName,AddingTime,AlteringTime";

            //使用bindInfo结构分页
            entity.PageIndex = base.PageIndex();
            entity.PageSize = base.PageSize();

            // Returns only the rows of the current grid page, positioned and sized by the base's
            // PageIndex and PageSize.
            return Shop.GetEmailTemplate(entity);
        }
        #endregion

        #region 搜索数据集
        /// <summary>
        /// 已被重写的基类SearchDataSet()
        /// </summary>
        protected override DataSet SearchDataSet()
        {
            return base.SearchDataSet();
        }
        #endregion

        #region 给GridView控件指定分页数据源
        protected override DataSet PageDataSet()
        {
            EmailTemplate entity = new EmailTemplate();
            if (this.ViewState["search"] != null)
            {
                //得到分页数据集;
                entity.ColumnList = "count(*)";     //列名称
                // Only count(*) is selected, so the set holds the row total rather than template
                // rows.
                return Shop.GetEmailTemplate(entity);
            }
            else
            {
                //得到分页数据集;
                entity.ColumnList = "count(*)";     //列名称
                return Shop.GetEmailTemplate(entity);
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
            // Binds whatever set base.GetDataSet returns; this page supplies data by overriding
            // DefaultDataSet, SearchDataSet and PageDataSet.
            this.griEmailTemplate.DataSource = base.GetDataSet();
            this.griEmailTemplate.DataBind();
        }
        #endregion

        protected override void CheckToShowOrHide()
        {

        }

        #region 规范编辑跳转

        /// <summary>
        /// The row id comes from the button's CommandArgument; this path deletes through the base
        /// batch handling with the same rights value, then re-binds.
        /// </summary>
        protected void LBDel_Click(object sender, EventArgs e)
        {
            LinkButton lb = (LinkButton)sender;
            EmailTemplate entity = new EmailTemplate();
            entity.AutoId = Util.ChangeStrToInt(lb.CommandArgument.ToString());
            base.DeleteInBatch(37, entity.AutoId.ToString());


        }
        #endregion


        #region 删除单条记录
        protected override int DeleteRecord(string paramStr)
        {
            EmailTemplate entity = new EmailTemplate();
            // The id arrives as a string and is converted by Util.ChangeStrToInt; the int result
            // of Shop.DelEmailTemplate is handed back to the caller.
            entity.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelEmailTemplate(entity);

        }
        #endregion

        #region 删除系列记录
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The hidden field's text is passed unchanged as the id list, with the same 37 that
            // LBDel_Click uses for a single row.
            base.DeleteInBatch(37, this.hidSelectAll.Value.ToString());
        }
        #endregion
    }
}
