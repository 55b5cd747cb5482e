/*
 * Customer list admin page, gated by rights value 151. It pages, searches and deletes members, and
 * can redraw its grid through an ASP.NET client callback. DefaultDataSet and SearchDataSet each
 * return one page of rows with the same twelve-column list. The first is unfiltered; the second
 * filters by member id, name, email and adding time. PageDataSet returns the matching count(*),
 * and it uses the filter whenever ViewState["search"] is set. For a callback, the framework first
 * calls RaiseCallbackEvent, which rebinds the grid, and then GetCallbackResult, which returns the
 * grid's rendered HTML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 客户列表
    /// </summary>
    public partial class _Member : BackPageParent, ICallbackEventHandler
    {
        /// <summary>
        /// 页面载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 151;//需用该页面将客户列表的权限值选项填上
            base.Page_Load(sender, e);
            // This runs after the base load and hands the Container id and btnTrigger to Prepare,
            // which ties them to this page's callback.
            Prepare("Container", btnTrigger);
        }

        /// <summary>
        /// 默认获取记录
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet DefaultDataSet()
        {
            Member model = new Member();
            // DefaultDataSet and SearchDataSet must list the same columns, because both feed the
            // one grid.
            model.ColumnList = "[AutoId],[FullName],[MemberId],[Telephone],[Origin],[Sex],[ZipCode],[CompanyName],[AddingTime],[IsVerified],[BanPeriod],[IsBanned]";
            model.PageIndex = PageIndex();
            model.PageSize = PageSize();
            return Shop.GetMember(model);
        }

        /// <summary>
        /// 执行搜索
        /// </summary>
        /// <returns>搜索结果集</returns>
        protected override DataSet SearchDataSet()
        {
            Member search = new Member();
            // These values are used untrimmed, unlike the start time, so any spaces typed into id,
            // name or email reach the search as entered.
            search.MemberId = txtMemberId.Value;
            search.FullName  = txtFullName.Value;
            search.Email  = txtMail.Value;
            search.AddingTime = ConvertToDateTime(txtStartTime.Value.Trim());
            search.PageSize = PageSize();
            search.PageIndex = PageIndex();
            search.ColumnList = "[AutoId],[FullName],[MemberId],[Telephone],[Origin],[Sex],[ZipCode],[CompanyName],[AddingTime],[IsVerified],[BanPeriod],[IsBanned]";
            return Shop.SearchMember(search);
        }

        /// <summary>
        /// 获取页面记录
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet PageDataSet()
        {
            Member page = new Member();
            if (ViewState["search"] != null)
            {
                // These filters must match SearchDataSet's, or the pager total will not match the
                // rows shown.
                page.MemberId = txtMemberId.Value;
                page.FullName = txtFullName.Value;
                page.Email = txtMail.Value;
                page.AddingTime = ConvertToDateTime(txtStartTime.Value.Trim());
                page.ColumnList = "count(*)";
                return Shop.SearchMember(page);
            }
            else
            {
                page.ColumnList = "count(*)";
                return Shop.GetMember(page);
            }
        }

        /// <summary>
        /// 数据绑定方法
        /// </summary>
        protected override void BindData()
        {
            griMember.DataSource = GetDataSet();//注：该方法题前面部分的代码一般情况下固定不变
            griMember.DataBind();
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Rights value 154 is passed together with the hidden field's selection.
            DeleteInBatch(154, hidSelectAll.Value.ToString());
        }

        /// <summary>
        /// 具体检查是否有已显示或者隐藏标记的子类记录方法
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="paramInt">参数</param>
        /// <returns>记录值</returns>
        protected override int DeleteRecord(string paramInt)
        {
            // Called by DeleteInBatch for each selected value. The int from Shop.DelMember is
            // returned to it.
            Member del = new Member();
            del.AutoId = Util.ChangeStrToInt(paramInt);
            return Shop.DelMember(del);
        }

        /// <summary>
        /// 返回回调结果
        /// </summary>
        /// <returns>列表的HTML</returns>
        public string GetCallbackResult()
        {
            // Turns the grid, as just bound by RaiseCallbackEvent, into the string that is sent
            // back to the browser.
            return base.RenderControl(griMember);
        }

        /// <summary>
        /// 处理回调事件
        /// </summary>
        /// <param name="eventArgument">参数</param>
        public void RaiseCallbackEvent(string eventArgument)
        {
            // eventArgument is ignored. Each callback just runs BindData, the same as a normal
            // request.
            BindData();
        }
    }
}
