/*
 * Admin list of open message categories with paging, batch deletion and grid refresh through
 * client callbacks. Listing and counting both ask only for categories with IsOpen set, and search
 * falls back to the base behaviour. Before deleting, the page loads all messages and refuses to
 * remove a category that still has messages under it.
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
using MisaZo.Entity;
using MisaZo.Common;
namespace MisaZo.Web.Admin
{
    public class MisaZo_MessageType : BackPageParent, System.Web.UI.ICallbackEventHandler
    {
        protected HtmlForm form1;
        protected LinkButton lbDelAll;
        protected HtmlInputButton btnTrigger;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griMessageType;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            // The rights values are set before base.Page_Load is called, and Prepare runs after
            // it.
            BrowerRightsIntValue = 167;
            base.Page_Load(sender, e);
            Prepare("Container", btnTrigger);
        }
        #region "实现父页面抽象方法"
        /// <summary>
        /// 默认数据绑定
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            MessageType messageType = new MessageType();
            messageType.ColumnList = "[AutoId],[ThemeName],[AddingTime],[AlteringTime],[IsOpen]";
            messageType.PageIndex = PageIndex();
            messageType.PageSize = PageSize();
            // Only open categories are listed.
            messageType.IsOpen = true;
            return MisaZo.Logic.Shop.GetMessagesType(messageType);
        }

        /// <summary>
        /// 根据搜索条件进行数据绑定
        /// </summary>
        /// <returns></returns>
        protected override DataSet SearchDataSet()
        {
            // No category-specific search is built here, so the base implementation is used.
            return base.SearchDataSet();
        }
        /// <summary>
        /// 分頁绑定
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            MessageType messageType = new MessageType();
            if (ViewState["search"] != null)
            {
                // Both branches build the same count query over open categories, so an active
                // search does not change the page count.
                messageType.ColumnList = "count(*)";
                messageType.IsOpen = true;
                return MisaZo.Logic.Shop.GetMessagesType(messageType);
            }
            else
            {
                messageType.ColumnList = "count(*)";
                messageType.IsOpen = true;
                return MisaZo.Logic.Shop.GetMessagesType(messageType);
            }
        }
        /// <summary>
        /// 数据邦定
        /// </summary>
        protected override void BindData()
        {
            griMessageType.DataSource = GetDataSet();
            griMessageType.DataBind();
        }
        /// <summary>
        /// 实现父类删除方法
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            MessageType messageType = new MessageType();
            messageType.AutoId = Util.ChangeStrToInt(paramStr);
            return MisaZo.Logic.Shop.DelMessageType(messageType);
        }
        #endregion
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            
            // Loads every message with all columns, to test whether any of them belongs to the
            // category held in hidSelectAll.
            Message messageTable = new Message();
            messageTable.PageIndex = 0;
            messageTable.ColumnList = "*";
            DataSet ds = MisaZo.Logic.Shop.GetMessage(messageTable);
            if (Util.CheckDataSet(ds))
            {
                // Rows are matched on Type equal to the hidSelectAll value. For example, a value
                // of 3 with one message of Type 3 blocks the deletion with a warning.
                DataRow[] drr=ds.Tables[0].Select("Type='" + hidSelectAll.Value.ToString() + "'");
                if (drr.Length > 0)
                {
                    MsgBox.Alert((int)MsgBox.LogLevel.Warning, "为保证数据完整性该类别无法删除!请先清空该类下的所有留言信息!");
                }
                else
                {
                    DeleteInBatch(170,hidSelectAll.Value.ToString());
                }
            }
            else
            {
                // When the message query returns no usable data, the category is deleted without
                // the per-type check.
                DeleteInBatch(170,hidSelectAll.Value.ToString());
            }

        }
        #region "回调"

        public string GetCallbackResult()
        {
            // Runs after RaiseCallbackEvent has rebound the grid, and returns the grid's rendered
            // markup as the callback result.
            return RenderControl(griMessageType);
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            // Rebinds the category grid during a client callback.
            this.BindData();
        }
        #endregion
    }
}
