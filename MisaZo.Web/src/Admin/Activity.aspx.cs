/*
 * Lists activity records in an admin grid with paging, a search form and single or batch delete,
 * plugging into BackPageParent through overrides. Page_Load sets the rights fields and hands
 * control to the base page, which calls back into the data methods. DefaultDataSet fetches one
 * page of all activities and SearchDataSet one page filtered by the title, date and minimum-cost
 * boxes. PageDataSet returns the matching row count, using the search filters only when ViewState
 * holds a "search" entry. BindData binds the grid to the base GetDataSet result, and DeleteRecord
 * handles one id for the base delete flow.
 */
using System;
using System.Data;
using System.Web;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 促销活动类
    /// </summary>
    public class _Activity : BackPageParent
    {
        #region ------  页面控件字段
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputText txtTitle;
        protected System.Web.UI.HtmlControls.HtmlInputText txtStartTime;
        protected System.Web.UI.HtmlControls.HtmlInputText txtEndTime;
        protected System.Web.UI.HtmlControls.HtmlInputText txtBottomConsumeCost;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.LinkButton lbDelAll;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected System.Web.UI.WebControls.GridView griActivity;
        protected System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected System.Web.UI.WebControls.LinkButton lbtnNext;
        protected System.Web.UI.WebControls.LinkButton lbtnLast;
        protected System.Web.UI.WebControls.TextBox txtGoPage;
        #endregion

        public string test = string.Empty;

        #region  ------ 操作事件
        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //检查登录状态
            this.IsNeedCheckRights = true;

            //设置权限值
            this.BrowerRightsIntValue = 9;

            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 页面初始化时用数据库里默认数据绑定
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            // Only the column list and the current page's index and size are set, with no filter
            // fields, so this is the unfiltered page.
            Activity act = new Activity();
            act.ColumnList = "AutoId,Title,StartTime,EndTime,BottomConsumeCost";
            act.PageSize = this.PageSize();
            act.PageIndex = base.PageIndex();
            return Shop.GetActivity(act);
        }
        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <returns></returns>
        protected override DataSet SearchDataSet()
        {
            Activity act = new Activity();

            act.Title = this.txtTitle.Value.Trim();

            act.StartTime = Util.ConvertToDateTime(this.txtStartTime.Value.Trim());

            act.EndTime = Util.ConvertToDateTime(this.txtEndTime.Value.Trim());

            // The emptiness test uses the untrimmed value, so a box holding only spaces counts as
            // filled and its trimmed empty text goes to Util.ChangeStrToDecimal; a truly empty box
            // stores decimal.MinValue instead of being parsed.
            if (txtBottomConsumeCost.Value != "")
            {
                act.BottomConsumeCost = Util.ChangeStrToDecimal(this.txtBottomConsumeCost.Value.Trim());
            }
            else
            {
                act.BottomConsumeCost = decimal.MinValue;
            }

            act.ColumnList = "[AutoId],[Title],[StartTime],[EndTime],[BottomConsumeCost]";
            act.PageIndex = base.PageIndex();
            act.PageSize = this.PageSize();
            return Shop.SearchActivity(act);
        }

        /// <summary>
        /// 包含查询和不查询的分页
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            Activity act = new Activity();
            // A "search" entry in ViewState makes the count use the same filters SearchDataSet
            // uses. Here empty date boxes become DateTime.MinValue and an empty cost box becomes
            // decimal.MinValue rather than being parsed.
            if (this.ViewState["search"] != null)//按条件查询
            {
                act.Title = this.txtTitle.Value.Trim();
                if (txtStartTime.Value != "")
                {
                    act.StartTime = Util.ConvertToDateTime(this.txtStartTime.Value.Trim());
                }
                else
                {
                    act.StartTime = DateTime.MinValue;
                }

                if (txtEndTime.Value != "")
                {
                    act.EndTime = Util.ConvertToDateTime(this.txtEndTime.Value.Trim());
                }
                else
                {
                    act.EndTime = DateTime.MinValue;
                }

                if (txtBottomConsumeCost.Value != "")
                {
                    act.BottomConsumeCost = Util.ChangeStrToDecimal(this.txtBottomConsumeCost.Value.Trim());
                }
                else
                {
                    act.BottomConsumeCost = decimal.MinValue;
                }
                // count(*) replaces the column list and no page index or size is set, so the
                // result holds the number of matching rows rather than a page of them.
                act.ColumnList = "count(*)";
                return Shop.SearchActivity(act);

            }
            else
            {
                // Without a stored search the count covers every activity.
                act.ColumnList = "count(*)";
                return Shop.GetActivity(act);
            }
        }
        /// <summary>
        /// 绑定datagrid
        /// </summary>
        protected override void BindData()
        {
            
            griActivity.DataSource = this.GetDataSet();
            griActivity.DataBind();
        }
        protected override void CheckToShowOrHide()
        {
        }
        /// <summary>
        /// 重写DeleteRecord 
        /// 删除表中的一条数据
        /// </summary>
        /// <param name="paramStr">参数</param>
        /// <returns>返回结果</returns>
        protected override int DeleteRecord(string paramStr)
        {
            Activity pro = new Activity();
            // paramStr is one id from the base delete flow, parsed by Util.ChangeStrToInt; the int
            // from Shop.DelActivity goes back as the result.
            pro.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelActivity(pro);
        }
        protected void lbDelAll_Click(object sender, System.EventArgs e)
        {
            // The hidden field's posted value is passed to DeleteInBatch as the selection,
            // together with a fixed number used as given.
            this.DeleteInBatch(12, this.hidSelectAll.Value.ToString());
        }
        #endregion
    }
}
