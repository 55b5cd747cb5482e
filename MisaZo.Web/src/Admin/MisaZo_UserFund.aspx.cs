/*
 * Lists members with their balances, consumption totals and points for the member-balance page,
 * gated by rights value 153. BindData pages through Shop.GetMember with a fixed column list, while
 * PageDataSet calls the same method with count(*) to get the total. The search button skips paging
 * and binds whatever Shop.GetMemberListByConditions returns for a member id and a balance range.
 * Deleting here removes the whole member record through Shop.DelMember.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 会员额度目录
    /// </summary>
    public partial class MisaZo_UserFund : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 153;//需用该页面将会员额度的权限值选项填上
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 按用户ID或帐户余额查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string memberID;//用户ID
            string state;//帐户余额下限
            string end;//帐户余额上限
            decimal stateDec, endDec;
            memberID = txtMemberID.Text.Trim();
            state = txtStartBalance.Text.Trim();
            end = txtEndBalance.Text.Trim();
            // An empty bound becomes 0. For example, a lower bound of "" and an upper bound of
            // "500" search with 0 and 500. How Shop treats a 0 bound is up to Shop.
            stateDec = (state.Length == 0) ? 0 : ChangeStrToDecimal(state);
            endDec = (end.Length == 0) ? 0 : ChangeStrToDecimal(txtEndBalance.Text.Trim());
            Member model = new Member();
            model.MemberId = memberID;
            // The grid is cleared first, so a null, tableless or empty result leaves no old rows
            // on screen.
            griUserFund.DataSource = null;
            griUserFund.DataBind();
            using (DataSet ds = Shop.GetMemberListByConditions(model, stateDec, endDec))
            {
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            griUserFund.DataSource = ds;
                            griUserFund.DataBind();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绑定会员额度列表
        /// </summary>
        protected override void BindData()
        {
            Member model = new Member();
            model.PageIndex = PageIndex();
            model.PageSize = PageSize();
            model.ColumnList = "[AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime]";
            griUserFund.DataSource = Shop.GetMember(model);//注：该方法体前面部分的代码一般情况下固定不变
            griUserFund.DataBind();
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            Member model = new Member();
            // Asking for count(*) without paging turns the same query into a total for the pager.
            model.ColumnList = "count(*)";
            return Shop.GetMember(model);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Rights value 0 is passed here, unlike the other list pages. The hidden field's value
            // is handed over as the selection.
            DeleteInBatch(0,hidSelectAll.Value.ToString());
        }

        /// <summary>
        /// 删除所选会员的额度记录(即会员记录，同会员列表的删除)
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            Member del = new Member();
            del.AutoId = Util.ChangeStrToInt(paramStr);
            // Shop.DelMember's int result goes back to DeleteInBatch.
            return Shop.DelMember(del);
        }
    }
}
