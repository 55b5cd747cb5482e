/*
 * Lists orders in an admin grid with paging, a search form, single or batch delete and a client
 * callback that redraws the grid without a full postback. Page_Load sets the rights fields, runs
 * the base page and then calls base.Prepare to wire btnTrigger to the callback. For a callback,
 * ASP.NET calls RaiseCallbackEvent, which rebinds the grid, and then GetCallbackResult, which
 * returns the grid's rendered markup. PageDataSet repeats the search filters when ViewState holds
 * a "search" entry and counts all orders otherwise.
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

using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 处理已下订单的操作
    /// </summary>
    public class _OrderInfo : BackPageParent, ICallbackEventHandler
    {
        #region ------- 页面控件
        protected HtmlForm form1;
        protected HtmlInputText txtAutoId;
        protected HtmlInputText txtConsigneeName;
        protected HtmlInputText txtStartTime;
        protected System.Web.UI.WebControls.DropDownList DDlPaidFlag;
        protected System.Web.UI.WebControls.DropDownList DDlIsCanceied;
        protected System.Web.UI.WebControls.Button Button1;
        protected LinkButton lbDelAll;
        protected HtmlInputButton btnTrigger;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griOrderInfo;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;
        #endregion

        #region ------- 页面事件
        protected void Page_Load(object sender, EventArgs e)
        {
            //检查登录状态
            this.IsNeedCheckRights = true;

            //设置权限值
            this.BrowerRightsIntValue = 176;

            base.Page_Load(sender, e);

            //参数以此为:method to excecuted,the control,the event client occurs
            base.Prepare("Container", btnTrigger);

        }

        /// <summary>
        /// 包含不含查询条件的
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            OrderInfo orderInfo = new OrderInfo();
            orderInfo.ColumnList =
                "[AutoId],[OrderId],[PICode],[DeliveryTime],[IsCanceled],[PaidFlag],[MemberId],[OrderStatusID],"
                + "[PayModeId],[IsPayByCard],[TotalCost],[AddingTime]";
            orderInfo.PageIndex = base.PageIndex();
            orderInfo.PageSize = this.PageSize();

            return Shop.GetOrderInfo(orderInfo);
        }

        protected override DataSet SearchDataSet()
        {
            OrderInfo orderInfo = new OrderInfo();
            // The member id filter is read from txtAutoId.
            orderInfo.MemberId = this.txtAutoId.Value.Trim();

            // The literal string "null" is the dropdown's no-filter choice and leaves IsCanceled
            // at its default; other values go through Util.ChangeStrToBool. PaidFlag below works
            // the same way.
            if (DDlIsCanceied.SelectedValue.Trim() != "null")
            {
                orderInfo.IsCanceled = Util.ChangeStrToBool(DDlIsCanceied.SelectedValue.Trim());
            }

            orderInfo.ConsigneeName = this.txtConsigneeName.Value;

            if (DDlPaidFlag.SelectedValue.Trim() != "null")
            {
                orderInfo.PaidFlag = Util.ChangeStrToBool(DDlPaidFlag.SelectedValue.Trim());
            }

            // The date box filters on DeliveryTime.
            orderInfo.DeliveryTime = ConvertToDateTime(this.txtStartTime.Value.Trim());

            orderInfo.ColumnList =
                "[AutoId],[OrderId],[PICode],[DeliveryTime],[IsCanceled],[PaidFlag],[MemberId],[OrderStatusID],"
                + "[PayModeId],[IsPayByCard],[TotalCost],[AddingTime]";
            orderInfo.PageIndex = this.PageIndex();
            orderInfo.PageSize = this.PageSize();

            return Shop.SearchOrderInfo(orderInfo);
        }



        protected override DataSet PageDataSet()
        {
            OrderInfo orderInfo = new OrderInfo();
            if (this.ViewState["search"] != null)//按条件查询
            {
                orderInfo.MemberId = this.txtAutoId.Value;
                if (DDlIsCanceied.SelectedValue.Trim() != "null")
                {
                    orderInfo.IsCanceled = Util.ChangeStrToBool(DDlIsCanceied.SelectedValue.Trim());
                }

                orderInfo.ConsigneeName = this.txtConsigneeName.Value;

                if (DDlPaidFlag.SelectedValue.Trim() != "null")
                {
                    orderInfo.PaidFlag = Util.ChangeStrToBool(DDlPaidFlag.SelectedValue.Trim());
                }

                orderInfo.DeliveryTime = ConvertToDateTime(this.txtStartTime.Value);

                // count(*) replaces the column list and no page position is set, so the result
                // carries the count of orders matching the same filters.
                orderInfo.ColumnList = "count(*)";

                return Shop.SearchOrderInfo(orderInfo);
            }
            else
            {
                orderInfo.ColumnList = "count(*)";
                return Shop.GetOrderInfo(orderInfo);
            }
        }
        /// <summary>
        /// 绑定到指定控件上
        /// </summary>
        protected override void BindData()
        {
            griOrderInfo.DataSource = this.GetDataSet();
            griOrderInfo.DataBind();
        }
        protected override void CheckToShowOrHide()
        {
        }

        protected override int DeleteRecord(string paramInt)
        {
            OrderInfo orderInfo = new OrderInfo();
            // The id string is parsed and passed as AutoId to Shop.DelOrderInfo, whose int result
            // goes back to the delete flow.
            orderInfo.AutoId = Util.ChangeStrToInt(paramInt);
            return Shop.DelOrderInfo(orderInfo);
        }
        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbDelAll_Click(object sender, System.EventArgs e)
        {
            // The hidden field's posted value goes to DeleteInBatch as the selection, with a fixed
            // number passed as given.
            this.DeleteInBatch(180, this.hidSelectAll.Value.ToString());

        }
        #endregion

        #region ------ 回调函数部分

        /// <summary>
        /// 返回绑定的值
        /// </summary>
        /// <returns></returns>
        public string GetCallbackResult()
        {
            // Returns the grid as rendered markup through the base RenderControl helper, and
            // relies on RaiseCallbackEvent having rebound the grid earlier in the same callback.
            return this.RenderControl(this.griOrderInfo);
        }
        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="eventArgument"></param>
        public void RaiseCallbackEvent(string eventArgument)
        {
            // The callback argument is not used; every callback rebinds the grid with the current
            // data methods.
            this.BindData();
        }
        #endregion

        #region ------ ASPX页面调用函数
        /// <summary>
        /// 处理订单状态的显示
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected string HandleOrderStatus(object obj)
        {
            int tmp = 0;
            string s = string.Empty;
            try
            {
                // A value of 0 or below shows the fixed red marker, and a positive id is looked up
                // with Shop.GetStatusName. If obj is null or the conversion or lookup throws, the
                // catch returns the fixed error text instead. For example, 3 gives
                // Shop.GetStatusName(3) and -1 gives the red marker.
                tmp = ChangeStrToInt(obj.ToString());
                if (tmp <= 0)
                {
                    s = "<span style='color:red;'>未受理</span>";
                }
                else
                {
                    s = Shop.GetStatusName(tmp);
                }
            }
            catch (Exception)
            {
                s = "取数据出错";
            }
            return s;
        }
        #endregion
    }
}
