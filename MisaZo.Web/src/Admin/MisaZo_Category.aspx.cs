/*
 * Back-office category list page built on BackPageParent. It sets a rights code before running the
 * base Page_Load, then supplies the base class's overridable hooks for the first page of rows, the
 * row count and single-row deletion. CategoryTableTree holds the category tree markup built when
 * the page object is created. It is recomputed in both delete handlers.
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
    public partial class _Category : MisaZo.Web.UI.BackPageParent
    {
        protected string CategoryTableTree = Logic.Shop.CategoryTree();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both values are assigned before base.Page_Load runs, so the base page load sees this
            // page's rights code 5.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 5;
            base.Page_Load(sender, e);
        }

        #region 列表事件

        /// <summary>
        /// 获取默认显示数据
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            Category cat = new Category();
            // Only the listed columns are fetched, and a page index of 0 with the base PageSize()
            // requests the first page of categories.
            cat.ColumnList = "[AutoId],[CatName],[ParentId],[AddingTime],[AlteringTime],[IsPublished]";
            cat.PageIndex = 0;
            cat.PageSize = PageSize();
            return Logic.Shop.GetCategory(cat);   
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
            Category cat = new Category();
            if (ViewState["search"] != null)
            {
                // Using count(*) as the column list makes GetCategory return the total record
                // count rather than rows.
                cat.ColumnList = "count(*)";
                return Logic.Shop.GetCategory(cat);    
            }
            else
            {
                cat.ColumnList = "count(*)";
                return Logic.Shop.GetCategory(cat);   
            }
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
            Category cat = new Category();
            // paramStr is the primary key as a string, and Util.ChangeStrToInt turns it into the
            // AutoId passed to DelCategory.
            cat.AutoId = Util.ChangeStrToInt(paramStr);
            CategoryTableTree = Logic.Shop.CategoryTree();
            // The value returned by DelCategory becomes this method's result for the base class.
            return  Logic.Shop.DelCategory(cat);   
        }

        /// <summary>
        /// 批量删除记录
        /// </summary>
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // 8 is the rights code handed to the base batch delete, and hidSelectAll carries the
            // selected keys posted from the page. The tree markup is rebuilt after the batch call
            // returns.
            base.DeleteInBatch(8, hidSelectAll.Value.ToString());
            CategoryTableTree = Logic.Shop.CategoryTree();
        }

        #endregion
    }
}
