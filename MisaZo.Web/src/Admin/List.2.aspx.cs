/*
 * Shows email configuration rows in a paged grid and deletes single or selected rows. BindData
 * binds whatever the base page's GetDataSet returns. This class supplies a page query in
 * DefaultDataSet, with a fixed column list at the current page index and size, and a count(*)
 * query in PageDataSet for the total. SearchDataSet adds nothing of its own. After a single delete
 * the grid is bound again.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 页面功能:邮箱管理列表
    /// </summary>
    public partial class _EmailConfig : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 136;
            base.Page_Load(sender, e);            
        }

        protected void LBDel_Click(object sender, EventArgs e)
        {
            // The row id arrives as the link button's CommandArgument; the parsed value is an int,
            // so this call does not bind to the string DeleteRecord override in this class.
            int AutoId = MisaZo.Common.Util.ChangeStrToInt(((LinkButton)sender).CommandArgument.ToString());
            DeleteRecord(AutoId);
            BindData();
        }

        protected override System.Data.DataSet DefaultDataSet()
        {
            MisaZo.Entity.EmailConfig email = new MisaZo.Entity.EmailConfig();
            email.ColumnList = "AutoId,Email,AddingTime,AlteringTime,IsOpen";
            email.PageIndex = PageIndex();
            email.PageSize = PageSize();
            return Logic.Shop.GetEmailConfig(email);
        }

        protected override System.Data.DataSet SearchDataSet()
        {
            return base.SearchDataSet();
        }

        /// <summary>
        /// 确定查询实体的总记录数
        /// </summary>
        protected override System.Data.DataSet PageDataSet()
        {
            MisaZo.Entity.EmailConfig email = new MisaZo.Entity.EmailConfig();
            email.PageSize = PageSize();
            // Both branches request count(*), so the search flag does not change the count query.
            if (ViewState["search"] != null)
            {
                email.ColumnList = "count(*)";
            }
            else
            {
                email.ColumnList = "count(*)";
            }
            return MisaZo.Logic.Shop.GetEmailConfig(email);
        }

        protected override void BindData()
        {
            griEmailConfig.DataSource = GetDataSet();
            griEmailConfig.DataBind();
        }

        protected override void CheckToShowOrHide()
        {
        }

        protected override int DeleteRecord(string paramInt)
        {
            MisaZo.Entity.EmailConfig email = new MisaZo.Entity.EmailConfig();
            email.AutoId = MisaZo.Common.Util.ChangeStrToInt(paramInt);
            return MisaZo.Logic.Shop.DelEmailConfig(email);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes the hidden field's value and a fixed number to the base page's DeleteInBatch;
            // this handler does not rebind the grid itself.
            DeleteInBatch(139, hidSelectAll.Value.ToString());
        }
    }
}
