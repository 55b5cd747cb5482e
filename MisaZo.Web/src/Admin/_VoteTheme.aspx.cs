/*
 * Admin list of vote themes with paging and single and batch delete. DefaultDataSet fetches one
 * page of five columns, and PageDataSet asks for count(*) with no filter fields set. BindData
 * binds the grid only when the fetched data passes Util.CheckDataSet. DeleteRecord removes one
 * theme by its AutoId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 类名：[VoteTheme]管理页面
    /// </summary>
    public class _VoteTheme : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griVoteTheme;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 42;
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        protected override DataSet DefaultDataSet()
        {
            VoteTheme VoteTheme = new VoteTheme();

            VoteTheme.PageIndex = PageIndex();
            VoteTheme.PageSize = PageSize();
            // The grid can only show these five columns.
            VoteTheme.ColumnList = "[AutoId],[ThemeContent],[ThemeOpen],[AddingTime],[AlteringTime]";

            return MisaZo.Logic.Shop.GetVoteTheme(VoteTheme);
        }

        /// <summary>
        /// 获取记录总量
        /// </summary>
        protected override DataSet PageDataSet()
        {
            VoteTheme VoteTheme = new VoteTheme();
            

                // This page has no search form, so the count always uses only the column list.
                VoteTheme.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetVoteTheme(VoteTheme);
 
        }

        /// <summary>
        /// 绑定数据
        /// 满足条件绑定 页面数据
        /// </summary>
        protected override void BindData()
        {
            // GetDataSet runs once for the check and again for binding. When the check fails, the
            // grid is not rebound in this call.
            if (Util.CheckDataSet(GetDataSet()))
            {
                griVoteTheme.DataSource = GetDataSet();
                griVoteTheme.DataBind();
            }
            
        }
        /// <summary>
        /// 进行按钮权限验证
        /// </summary>
        protected override void CheckToShowOrHide()
        {
           
        }

        /// <summary>
        /// 删除一条记录
        /// 重写此方法
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            VoteTheme VoteTheme = new VoteTheme();

            // paramStr becomes the AutoId that DelVoteTheme deletes by.
            VoteTheme.AutoId = Util.ChangeStrToInt(paramStr);

            return MisaZo.Logic.Shop.DelVoteTheme(VoteTheme);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes the hidden field's selection, with this page's batch value, to DeleteInBatch.
            DeleteInBatch(45, hidSelectAll.Value.ToString());
        }

    }
}
