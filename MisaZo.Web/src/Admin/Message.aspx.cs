/*
 * Admin list of site messages with rights checking, keyword and status search, paging, batch
 * deletion and grid refresh through client callbacks. Each overridden data set method builds its
 * own Message query object. One serves the unfiltered page, one reads the search controls, and one
 * counts rows under the same filters while a search is active. BindData binds whatever GetDataSet
 * returns to the grid, and the callback handler rebinds the grid and renders it as the callback
 * response.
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
    public class _Message : BackPageParent, System.Web.UI.ICallbackEventHandler
    {
        protected HtmlForm form1;
        protected DropDownList ddlType;
        protected HtmlInputText txtTitle;
        protected HtmlInputText txtStartTime;
        protected DropDownList ddlIsChecked;
        protected DropDownList DDlIsShielded;
        protected Button Button1;
        protected LinkButton lbDelAll;
        protected HtmlInputButton btnTrigger;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griMessage;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights values are assigned before base.Page_Load runs, and Prepare is called
            // only after the base load with the trigger button.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = (int)PowerCheckItemInt.report_saleservice_siteleavemessage;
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
            // For the unfiltered page, only the grid's columns are requested, with page index and
            // size taken from the pager.
            Message mess = new Message();
            mess.ColumnList = "[AutoId],[Title],[MemberId],[AddingTime],[AlteringTime],[IsReplyed],[IsShielded],[IsSubject]";
            mess.PageIndex = PageIndex();
            mess.PageSize = PageSize();
            return MisaZo.Logic.Shop.GetMessage(mess);
        }
        /// <summary>
        /// 根据搜索条件进行数据绑定
        /// </summary>
        /// <returns></returns>
        protected override DataSet SearchDataSet()
        {
            Message mess = new Message();

            // The type list decides which field the single text box searches: value 1 filters by
            // title, 2 by content, and anything else by member id. For example, type 2 with
            // "refund" typed sets Content to "refund".
            int nType = Util.ChangeStrToInt( ddlType.SelectedValue.Trim() );

            if (nType==1)
            {
                mess.Title = txtTitle.Value.Trim();
            }
            else if (nType==2)
            {
                mess.Content= txtTitle.Value.Trim();
            }
            else
            {
                mess.MemberId = txtTitle.Value.Trim();
            }
            
            // Start time is always applied. The two status lists use the value "null" to mean no
            // filter, and any other value is converted to a boolean.
            mess.AddingTime = ConvertToDateTime(txtStartTime.Value.Trim());
            if (ddlIsChecked.SelectedValue.Trim() != "null")
            {
                mess.IsChecked = Util.ChangeStrToBool(ddlIsChecked.SelectedValue.Trim());
            }
            if (DDlIsShielded.SelectedValue.Trim() != "null")
            {
                mess.IsShielded = Util.ChangeStrToBool(DDlIsShielded.SelectedValue.Trim());
            }
            mess.ColumnList = "[AutoId],[Title],[MemberId],[AddingTime],[AlteringTime],[IsReplyed],[IsShielded],[IsSubject]";
            mess.PageSize = PageSize();
            mess.PageIndex = PageIndex();
            return MisaZo.Logic.Shop.SearchMessage(mess);
        }
        /// <summary>
        /// 分頁绑定
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            // Builds the count query used for paging. It selects count(*) and sets no page index
            // or size.
            Message mess = new Message();
            // When ViewState["search"] is present, the search filters are rebuilt from the current
            // control values, so the count covers the same rows as the filtered list; otherwise
            // every message is counted.
            if (ViewState["search"] != null)
            {
                int nType = Util.ChangeStrToInt( ddlType.SelectedValue.Trim() );

                if (nType==1)
                {
                    mess.Title = txtTitle.Value.Trim();
                }
                else if (nType==2)
                {
                    mess.Content= txtTitle.Value.Trim();
                }
                else
                {
                    mess.MemberId = txtTitle.Value.Trim();
                }
                mess.AddingTime = ConvertToDateTime(txtStartTime.Value.Trim());
                if (ddlIsChecked.SelectedValue.Trim() != "null")
                {
                    mess.IsChecked = Util.ChangeStrToBool(ddlIsChecked.SelectedValue.Trim());
                }
                if (DDlIsShielded.SelectedValue.Trim() != "null")
                {
                    mess.IsShielded = Util.ChangeStrToBool(DDlIsShielded.SelectedValue.Trim());
                }
                if (DDlIsShielded.SelectedValue.Trim() != "null")
                {
                    mess.IsShielded = Util.ChangeStrToBool(DDlIsShielded.SelectedValue.Trim());
                }
                mess.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.SearchMessage(mess);
            }
            else
            {
                mess.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetMessage(mess);
            }
        }
        /// <summary>
        /// 数据邦定
        /// </summary>
        protected override void BindData()
        {
            griMessage.DataSource = GetDataSet();
            griMessage.DataBind();
        }
        /// <summary>
        /// 实现父类删除方法
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            Message message = new Message();
            // The key string is converted to an integer id, and the int result of DelMessage is
            // returned unchanged to the caller.
            message.AutoId = Util.ChangeStrToInt(paramStr);
            return MisaZo.Logic.Shop.DelMessage(message);
        }
        #endregion

        #region "控件事件"
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Batch deletion passes the required rights item and the value of hidSelectAll to the
            // base DeleteInBatch.
            DeleteInBatch((int)PowerCheckItemInt.f_siteleadermessage_tablelibrary_del,hidSelectAll.Value.ToString());
        }
        #endregion

        #region "回调"

        /// <summary>
        /// ASP.NET calls RaiseCallbackEvent before this method, so the grid rendered here already
        /// holds the data bound during the callback.
        /// </summary>
        public string GetCallbackResult()
        {
            return RenderControl(griMessage);
        }

        /// <summary>
        /// Rebinds the grid during a client callback; the markup sent back is produced afterwards
        /// by GetCallbackResult.
        /// </summary>
        public void RaiseCallbackEvent(string eventArgument)
        {
            this.BindData();
        }
        #endregion
    }
}
