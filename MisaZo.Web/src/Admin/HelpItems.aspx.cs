/*
 * Lists help items in an admin grid with paging and single or batch delete on BackPageParent. It
 * also has a helper that turns a type id into a type name. DefaultDataSet returns one page of
 * items, and PageDataSet returns an unfiltered count whether or not a search is stored.
 * SearchDataSet defers to the base implementation, and DeleteRecord removes one item by id through
 * Shop.DelHelpItems.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Web;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 帮助信息管理
    /// </summary>
    public class _HelpItems : BackPageParent
    {
        #region ------ 字段变量
        protected HtmlForm form1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griHelpItems;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;
        #endregion


        #region  ------ 操作事件

        /// <summary>
        /// 页面载入事件处理
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //检查登录状态
            this.IsNeedCheckRights = true;

            //设置权限值
            this.BrowerRightsIntValue = 78;

            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 默认查询条件
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            HelpItems hp = new HelpItems();
            // Only these five columns and the current page position are set.
            hp.ColumnList = "[AutoId],[typeID],[title],[AddingTime],[AlteringTime]";
            hp.PageIndex = base.PageIndex();
            hp.PageSize = this.PageSize();
            return Shop.GetHelpItems(hp);
        }
        protected  override DataSet SearchDataSet()
        {
            return base.SearchDataSet();
        }

        /// <summary>
        /// 分页DataSet
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            HelpItems hp = new HelpItems();
            // Both branches count every help item without filters.
            if (this.ViewState["search"] != null)//按条件查询
            {
                hp.ColumnList = "count(*)";
                return Shop.GetHelpItems(hp);
            }
            else
            {
                hp.ColumnList = "count(*)";
                return Shop.GetHelpItems(hp);
            }
        }
        /// <summary>
        /// 绑定datagrid
        /// </summary>
        protected override void BindData()
        {
            griHelpItems.DataSource = this.GetDataSet();
            griHelpItems.DataBind();
        }
        protected override void CheckToShowOrHide()
        {
        }


        protected override int DeleteRecord(string paramStr)
        {
            HelpItems hp = new HelpItems();
            // paramStr is parsed to the Autoid used by Shop.DelHelpItems, whose int result goes
            // back to the delete flow.
            hp.Autoid = Util.ChangeStrToInt(paramStr);
            return Shop.DelHelpItems(hp);
        }

        protected void lbDelAll_Click(object sender, System.EventArgs e)
        {
            // The hidden field's posted value goes to DeleteInBatch as the selection, with a fixed
            // number passed as given.
            this.DeleteInBatch(81, this.hidSelectAll.Value.ToString());
        }

        protected string GetHelpTypeName(object o)
        {
            // If o is null or the conversion throws, the exception is swallowed and tmp stays 0.
            // For example, a null value leads to Shop.GetHelpTypeName(0).
            int tmp = 0;
            try
            {
                tmp = ChangeStrToInt(o.ToString());
            }
            catch (Exception)
            {
                
            }
            return Shop.GetHelpTypeName(tmp);
        }
        #endregion
    }
}
