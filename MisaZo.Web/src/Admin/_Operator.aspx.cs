/*
 * Manages administrator accounts in a paged grid that can show either all operators or a filtered
 * search. The filters are account id, name, email and start time. PageDataSet uses the presence of
 * a "search" entry in ViewState to pick which query to count, so that the total matches the rows
 * on screen. Rows can be deleted, and they can be suspended or restarted in a batch. In a batch, a
 * BatchDelegate wraps SuspendOperator or ReStartOperator, the base page applies it to the checked
 * grid rows, and the grid is then bound again.
 */
using System; 
using System.Data; 
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 管理员管理
    /// </summary>
    public partial class _Operator : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 13;
            base.Page_Load(sender, e);
        }
        #region 重写框架方法

        #region 数据类
        /// <summary>
        /// 获取默认页面数据集  
        /// </summary>
        /// <returns></returns>
        protected override DataSet DefaultDataSet()
        {
            Operator search = new Operator();
            // This is the unfiltered listing, limited to the grid's columns and to the base page's
            // current page.
            search.ColumnList = "[AutoId],[AccountId],[Name],[AddingTime],[AlteringTime],[IsBanned],[Email]";
            search.PageIndex = base.PageIndex();
            search.PageSize = base.PageSize();
            return Logic.Shop.GetOperator(search);
        }
        /// <summary>
        /// The same columns and paging as DefaultDataSet, but the text box filters are added and
        /// the query goes through SearchOperator.
        /// </summary>
        protected override DataSet SearchDataSet()
        {
            Operator search = new Operator();
            search.AccountId = txtAccountId.Value;
            search.Name = txtName.Value;
            search.Email = txtEmail.Value;
            // The start-time text is converted with ConvertToDateTime before it is used as the
            // AddingTime filter.
            search.AddingTime = ConvertToDateTime(txtStartTime.Value);

            // ColumnList and PageSize are both set on this one line.
            search.ColumnList = "[AutoId],[AccountId],[Name],[AddingTime],[AlteringTime],[IsBanned],[Email]"; search.PageSize = base.PageSize();
            search.PageIndex = base.PageIndex();
            return Logic.Shop.SearchOperator(search);
        }
        /// <summary>
        /// 计算页面总记录
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            Operator search = new Operator();
            // If the "search" entry is present, the count runs with the same four filters as
            // SearchDataSet. Otherwise it counts every operator. In both cases count(*) replaces
            // the column list and no paging is set.
            if (this.ViewState["search"] != null)
            {
                search.AccountId = txtAccountId.Value;
                search.Name = txtName.Value;
                search.Email = txtEmail.Value;
                search.AddingTime = ConvertToDateTime(txtStartTime.Value);

                search.ColumnList = "count(*)";
                return Logic.Shop.SearchOperator(search);
            }
            else
            {
                search.ColumnList = "count(*)";
                return Logic.Shop.GetOperator(search);
            }
        }
        #endregion
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
             this.griOperator.DataSource = base.GetDataSet(); 
             this.griOperator.DataBind();
        }
       
        /// <summary>
        /// 检查用户权限
        /// </summary>
        protected override void CheckToShowOrHide()
        {
            // Passes the Allocate_Rights tag to the base page's rights check.
            base.JudgeRights((int)RightsTagList.Allocate_Rights);
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            Operator search = new Operator();
            // The string id is converted with Util.ChangeStrToInt before the delete.
            search.AutoId = Util.ChangeStrToInt(paramStr);
            return Logic.Shop.DelOperator(search);
        }
        /// <summary>
        /// 恢复管理员
        /// </summary>
        protected override int ReStartOperator(int AutoId)
        {
            Operator search = new Operator();
            search.AutoId = AutoId;
            return Logic.Shop.ReStartOperator(search);
        }
        /// <summary>
        /// 暂停管理员
        /// </summary>
        protected override int SuspendOperator(int AutoId)
        {
            Operator search = new Operator();
            search.AutoId = AutoId;
            return Logic.Shop.SuspendOperator(search);
        }
        #endregion

        /// <summary>
        /// 全部选中的删除
        /// </summary>
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes 17 and the hidden field's current value to the base page's batch delete.
            base.DeleteInBatch(17, this.hidSelectAll.Value.ToString());
        }
        /// <summary>
        /// 暂停选中的管理员
        /// </summary>
        protected void LBSuspendAll_Click(object sender, EventArgs e)
        {
            BatchDelegate suspendAdmin = new BatchDelegate(this.SuspendOperator);
            // Passes the grid, the "ckbAll" control name and the other fixed arguments together
            // with the delegate that suspends one operator.
            base.SuspendOrRestartInBatch(this.griOperator, "ckbAll", 1, false,"",false, suspendAdmin);
            // The grid is bound again so that it shows the new states of the changed operators.
            this.BindData();
        }
        /// <summary>
        /// 恢复选中的管理员
        /// </summary>
        protected void LBReStartAll_Click(object sender, EventArgs e)
        {
            // The delegate wraps ReStartOperator, even though the local variable is named
            // suspendAdmin.
            BatchDelegate suspendAdmin = new BatchDelegate(this.ReStartOperator);
            base.SuspendOrRestartInBatch(this.griOperator, "ckbAll", 1, false,"",false, suspendAdmin); 
            this.BindData();
        }
    }
}
