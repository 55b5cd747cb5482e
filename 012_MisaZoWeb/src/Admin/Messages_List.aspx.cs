using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// Messages_List 的摘要说明
    /// </summary>
    public partial class _Message_List : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 155;
            base.Page_Load(sender, e);
        }
        /// <summary>
        /// init data
        /// </summary>
        /// <returns>data set</returns>
        protected override DataSet DefaultDataSet()
        {
            MisaZo.Entity.Message msg = new MisaZo.Entity.Message();
            msg.IsSubject = false;
            msg.ColumnList = "[AutoId],[Title],[Content],[Relatingid],[Ofmemberid],[IsChecked],[IsReplyed]";
            msg.Languages = this.ReadOperatorCurrLanguage();
            msg.PageIndex = this.PageIndex();
            msg.PageSize = this.PageSize();
            return Shop.GetMessage(msg);
        }
        /// <summary>
        /// search data
        /// </summary>
        /// <returns>data set</returns>
        protected override DataSet SearchDataSet()
        {
            MisaZo.Entity.Message msg = new MisaZo.Entity.Message();
            msg.MagicNum = MisaZo.Common.Util.ChangeStrToInt(select_num.SelectedValue.ToString());
            msg.MemberMagicNum = txtMemberId.Value.Trim();
            msg.IsSubject = false;
            msg.ColumnList = "[AutoId],[Title],[Content],[Relatingid],[Ofmemberid],[IsChecked],[IsReplyed]";
            msg.Languages = this.ReadOperatorCurrLanguage();
            msg.PageIndex = this.PageIndex();
            msg.PageSize = this.PageSize();
            return Shop.GetMessage(msg);
        }
        /// <summary>
        /// page
        /// </summary>
        /// <returns>data set</returns>
        protected override DataSet PageDataSet()
        {
            MisaZo.Entity.Message msg = new MisaZo.Entity.Message();
            if (this.ViewState["search"] != null)
            {
                msg.MagicNum = MisaZo.Common.Util.ChangeStrToInt(select_num.SelectedValue.ToString());
                msg.MemberMagicNum = txtMemberId.Value.Trim();
                msg.ColumnList = "count(*)";
                msg.Languages = this.ReadOperatorCurrLanguage();
                msg.IsSubject = false;
                return Shop.GetMessage(msg);
            }
            else
            {
                msg.ColumnList = "count(*)";
                msg.Languages = this.ReadOperatorCurrLanguage();
                msg.IsSubject = false;
                return Shop.GetMessage(msg);
            }
        }
        /// <summary>
        /// bind data
        /// </summary>
        protected override void BindData()
        {
            griMessage.DataSource = this.GetDataSet();
            griMessage.DataBind();
        }
        protected override void CheckToShowOrHide()
        {

        }
        protected override int DeleteRecord(string paramStr)
        {
            MisaZo.Entity.Message msg = new MisaZo.Entity.Message();
            msg.AutoId = MisaZo.Common.Util.ChangeStrToInt(paramStr);
            return Shop.DelMessage(msg);
        }
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            this.DeleteInBatch(48, hidSelectAll.Value.ToString());
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            MisaZo.Common.Util.JavaScriptLocationHref("Message_Add.aspx");
        }

        protected void imgbtn_search_Click(object sender, ImageClickEventArgs e)
        {
            this.ViewState["search"] = "s";
            BindGrid("1");
        }

      
    }
}
