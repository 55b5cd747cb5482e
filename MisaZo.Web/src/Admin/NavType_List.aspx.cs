/*
 * Admin list of navigation entries with paging and single or batch deletion. DefaultDataSet
 * fetches one page of five columns, PageDataSet supplies the count the pager needs, and BindData
 * binds what GetDataSet returns to griNavType. Search has no page-specific filter, because
 * SearchDataSet defers to the base class.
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
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class _NavType : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griNavType;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 105;
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 默认数据源
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            NavType nav = new NavType();
            // Only these five columns are requested, so the grid's bound fields have to match
            // them.
            nav.ColumnList = "[AutoId],[NavName],[UrlToNav],[IsPublished],[IsInner]";
            nav.PageIndex = this.PageIndex();
            nav.PageSize = this.PageSize();
            return Shop.GetNavType(nav);
        }

        /// <summary>
        /// 查询数据源
        /// </summary>
        /// <returns></returns>
        protected override DataSet SearchDataSet()
        {
            // No page-specific filter; the base behaviour is used.
            return base.SearchDataSet();
        }

        /// <summary>
        /// 用于分页取得记录总数
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            NavType nav = new NavType();
            if (this.ViewState["search"] != null) //查询数据集
            {
                return Shop.GetNavType(nav);
            }
            else
            {
                // count(*) without paging gives the full total for the pager.
                nav.ColumnList = "count(*)";
                return Shop.GetNavType(nav);
            }

        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        protected override void BindData()
        {
            griNavType.DataSource = this.GetDataSet();
            griNavType.DataBind();
        }

        /// <summary>
        /// verify modification
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="paramStr"></param>
        /// <returns></returns>
        protected override int DeleteRecord(string paramStr)
        {
            // paramStr is one id from the delete request, parsed into AutoId.
            NavType nav = new NavType();
            nav.AutoId = MisaZo.Common.Util.ChangeStrToInt(paramStr);
            return Shop.DelNavType(nav);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes 108 and the ids held in hidSelectAll to the base batch delete.
            this.DeleteInBatch(108, hidSelectAll.Value.ToString());
        }
    }
}
