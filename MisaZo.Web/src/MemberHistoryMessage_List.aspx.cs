/*
 * Lists the history messages that belong to the logged-in operator, one page at a time. Page_Load
 * sets no rights options before calling the base handler. DefaultDataSet filters by
 * GetLoggedOperatorId and uses the base page's page index and size.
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
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public partial class _MemberHistoryMessage_List : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
        }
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
    }
}
