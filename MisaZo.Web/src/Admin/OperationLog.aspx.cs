/*
 * Admin list of operation-log entries with search, paging and single or batch deletion. Data
 * reaches the base list page through three overrides. DefaultDataSet returns a page of log rows,
 * and SearchDataSet returns the same page filtered by table name, operation type, adding time and
 * account. PageDataSet runs a count(*) query that uses the search filters when ViewState["search"]
 * is set. BindData binds the grid to the base GetDataSet. Viewing uses right 134, while
 * CheckToShowOrHide and both delete handlers use right 135.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
	public class _OperationLog : BackPageParent
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
        //查询条件
		protected System.Web.UI.HtmlControls.HtmlInputText txtTableName;
		protected System.Web.UI.HtmlControls.HtmlInputText txtOperatorType;
		protected System.Web.UI.HtmlControls.HtmlInputText txtAddingTime;
		protected System.Web.UI.HtmlControls.HtmlInputText txtPublisher;
        protected System.Web.UI.WebControls.Button Button1;
        //批量删除
		protected System.Web.UI.WebControls.LinkButton lbDelAll;
        //记录选中ID
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
		protected System.Web.UI.WebControls.GridView griOperationLog;
        //分页控件
		protected System.Web.UI.WebControls.LinkButton lbtnFirst;
		protected System.Web.UI.WebControls.LinkButton lbtnPrev;
		protected System.Web.UI.WebControls.LinkButton lbtnNext;
		protected System.Web.UI.WebControls.LinkButton lbtnLast;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			IsNeedCheckRights = true;
			BrowerRightsIntValue = 134;
			base.Page_Load(sender,e);		
		}

        //显示列表
		protected override DataSet DefaultDataSet()
		{
			OperationLog OpLog = new OperationLog();
            // Both row queries use this same column list, so the grid gets the same fields in
            // default and search mode.
            OpLog.ColumnList = "[AutoId],[AccountId],[TableName],[PKFieldValue],[OperatorType],[OperatorIp],[Languages],[OccuringTime]";
            OpLog.PageIndex = PageIndex();
            OpLog.PageSize = PageSize();
			return Shop.GetOperationLog(OpLog);
		}

		#region 管理日志高级搜索方法
        //进行日志搜索
        protected override DataSet SearchDataSet()
        {
            OperationLog log = new OperationLog();
            log.TableName = txtTableName.Value.Trim();
            log.OperatorType = txtOperatorType.Value.Trim();
            // ConvertToDateTime, a base helper, turns the date box text into the OccuringTime
            // filter; AccountId takes the publisher box untrimmed.
            log.OccuringTime = ConvertToDateTime(txtAddingTime.Value);
            log.AccountId = txtPublisher.Value;
            log.ColumnList = "[AutoId],[AccountId],[TableName],[PKFieldValue],[OperatorType],[OperatorIp],[Languages],[OccuringTime]";
            log.PageSize = PageSize();
            log.PageIndex = PageIndex();

            return Shop.SearchOperationLog(log);
        }
		#endregion

        //日志数据控制器
		protected override DataSet PageDataSet()
		{
			OperationLog model2 = new OperationLog();
			// 以下为搜索参数
			if( ViewState["search"] != null)
			{
				model2.TableName = txtTableName.Value;
				model2.OperatorType = txtOperatorType.Value;
                model2.OccuringTime = ConvertToDateTime(txtAddingTime.Value);
				model2.AccountId =  txtPublisher.Value;
				// Using count(*) as the column list makes the call return a row count instead of
				// rows. The filters match SearchDataSet's, but no page index or size is set.
				model2.ColumnList = "count(*)";
				return Logic.Shop.SearchOperationLog(model2);
			}
			// 以下为常设参数
			model2.ColumnList = "count(*)";
			return Logic.Shop.GetOperationLog(model2);
		}

        //绑定日志用户管理数据
		protected override void BindData()
		{
            griOperationLog.DataSource = GetDataSet();
            griOperationLog.DataBind();
		}

        //删除一条日志记录
        protected void lbDel_Click(object sender, System.EventArgs e)
        {
            LinkButton lbt = (LinkButton)sender;
            OperationLog Operationlog = new OperationLog();
            // CommandArgument holds the clicked row's AutoId; it is parsed to int and then turned
            // back into a string for DeleteInBatch.
            Operationlog.AutoId = Util.ChangeStrToInt(lbt.CommandArgument.ToString());
            // The single delete checks right 135 through DeleteInBatch, like the batch delete.
            base.DeleteInBatch(135, Operationlog.AutoId.ToString());
        }

        //控制栏目
        protected override void CheckToShowOrHide()
        {
            JudgeRights(135);
        }
        //删除日志
        protected override int DeleteRecord(string paramInt)
        {
            // Takes one id as a string, converts it with Util.ChangeStrToInt and returns the
            // result of Shop.DelOperationLog for that entry.
            OperationLog Operationlog = new OperationLog();
            Operationlog.AutoId = MisaZo.Common.Util.ChangeStrToInt(paramInt);
            return Shop.DelOperationLog(Operationlog);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbDelAll_Click(object sender, System.EventArgs e)
        {
            // The whole hidSelectAll value goes to DeleteInBatch as a single string under right
            // 135, the same right the single delete uses.
            base.DeleteInBatch(135, hidSelectAll.Value.ToString());
        }
    }
}
