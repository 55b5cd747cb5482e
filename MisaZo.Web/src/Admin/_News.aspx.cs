/*
 * Admin list of news items built on overridden list hooks. DefaultDataSet returns one page of all
 * items. SearchDataSet returns one page filtered by title, content, publisher, adding date and the
 * top and published flags. PageDataSet returns a count(*) query that applies the same filters only
 * while ViewState holds a "search" entry. BindData binds GetDataSet's result to griNews.
 */
using System;
using System.Data;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;
using MisaZo.Entity;
namespace MisaZo.Web.Admin
{
    public partial class _News : BackPageParent
    {
        #region 页面级变量定义区，需要确认是否是合理的结果集判断
        #region 默认情况下绑定的数据集（当然也可以按自己需要进行调整）

        protected override DataSet DefaultDataSet()
        {
            News defaultDal = new News();
            defaultDal.ColumnList = "[AutoId],[Title],[ViewNumber],[AddingTime],[AlteringTime],[Publisher],[IsPublished],[IsTop]";
            defaultDal.PageIndex = PageIndex();
            defaultDal.PageSize = PageSize();
            return Shop.GetNews(defaultDal);          
        }

        #endregion

        #region 按查询情况进行的数据绑定，同样需要根据自己的实际情况进行修改

        protected override DataSet SearchDataSet()
        {

            News searchDal = new News();
            // The text filters are passed untrimmed, while the drop-down values are trimmed before
            // they are compared.
            searchDal.Title = txtTitle.Value;
            searchDal.Content = txtContent.Value;
            searchDal.Publisher = txtPublisher.Value;
            searchDal.AddingTime = ConvertToDateTime(txtAddingTime.Value);
            // Each drop-down uses the value "null" for no filter; only the other values are
            // converted to a bool and set.
            if (DDlIsTop.SelectedValue.Trim() != "null")
            {
                searchDal.IsTop = Util.ChangeStrToBool(DDlIsTop.SelectedValue.Trim());
            }
            if (DDlIsPublished.SelectedValue.Trim() != "null")
            {
                searchDal.IsPublished = Util.ChangeStrToBool(DDlIsPublished.SelectedValue.Trim());
            }

            // The same columns as DefaultDataSet, written without brackets.
            searchDal.ColumnList = "AutoId,Title,ViewNumber,AddingTime,AlteringTime,Publisher,IsPublished,IsTop";

            searchDal.PageSize = PageSize();
            searchDal.PageIndex = PageIndex();
            return Shop.SearchNews(searchDal);

        }

        #endregion

        #region 分页等情况下会用的结果集取得方法
        /// <summary>
        /// Count query for paging. While a search is active it must set the same filters as
        /// SearchDataSet, field for field, or the page count and the rows shown disagree.
        /// </summary>
        protected override DataSet PageDataSet()
        {
            News pageDal = new News();
            if (ViewState["search"] != null)
            {
                pageDal.Title = txtTitle.Value;
                pageDal.Content = txtContent.Value;
                pageDal.Publisher = txtPublisher.Value;
                pageDal.AddingTime = ConvertToDateTime(txtAddingTime.Value);
                if (DDlIsTop.SelectedValue.Trim() != "null")
                {
                    pageDal.IsTop = Util.ChangeStrToBool(DDlIsTop.SelectedValue.Trim());
                }
                if (DDlIsPublished.SelectedValue.Trim() != "null")
                {
                    pageDal.IsPublished = Util.ChangeStrToBool(DDlIsPublished.SelectedValue.Trim());
                }
            
                pageDal.ColumnList = "count(*)";
                return Shop.SearchNews(pageDal);
            }
            else
            {
                pageDal.ColumnList = "count(*)";
                return Shop.GetNews(pageDal);
            }
        } 
        #endregion
        #endregion

        #region 默认情况下的DataBind方法
        protected override void BindData()
        {
            this.griNews.DataSource = GetDataSet();
            this.griNews.DataBind();
        }
        #endregion

        #region 页面载入事件及相关控制虚方法的派生类实现
        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights values are assigned before base.Page_Load so they are in place when it
            // runs.
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = OperatorLimitList.郑综合基本设置_最新资讯设置;
            base.Page_Load(sender, e);
        }

        protected override void CheckToShowOrHide()
        {
        }
        #endregion

        #region 删除操作
        protected override int DeleteRecord(string paramStr)
        {
            News informationDal = new News();
            // The string parameter becomes the AutoId of the item to remove; the returned int is
            // whatever DelNews reports.
            informationDal.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelNews(informationDal);
        }
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Batch delete passes the selection held in hidSelectAll and the rights value for this
            // operation.
            DeleteInBatch(OperatorLimitList.冠综合基本设置_最新资讯设置, this.hidSelectAll.Value.ToString());

        }
        #endregion
    }
}
