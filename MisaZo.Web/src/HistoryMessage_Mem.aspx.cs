/*
 * Rights-checked page that lists history messages for the logged-in operator. Its only data
 * override, DefaultDataSet, asks Shop.GetMemberHistoryMessage for one page of records filtered by
 * the operator's id.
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

namespace MisaZo.Web
{
    public partial class HistoryMessage_Mem : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           // Rights check with value 106, set before the base Page_Load runs.
           IsNeedCheckRights = true;
           BrowerRightsIntValue = 106;
           base.Page_Load(sender, e);

        }
        #region 覆盖基类的方法
        /// <summary>
        /// 默认数据源
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            HistoryMessage mem = new HistoryMessage();
            mem.PageIndex = this.PageIndex();
            mem.PageSize = this.PageSize();
            mem.MemberId = base.GetLoggedOperatorId();
            return Shop.GetMemberHistoryMessage(mem);
        }
        #endregion
    }
}
