/*
 * Admin list of non-subject messages with paging, a filtered search, and single or batch deletion.
 * BindData binds whatever the base page's GetDataSet returns. DefaultDataSet returns one
 * unfiltered page, and SearchDataSet returns the same page filtered by the select_num choice and
 * the typed member text. PageDataSet builds a count(*) query, and the view-state search flag set
 * by imgbtn_search_Click decides whether it carries the filters. Every query sets IsSubject to
 * false and uses the operator's language, so the list, the search and the count all cover the same
 * set of messages.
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
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// Messages_List 的摘要说明
    /// </summary>
    public partial class _Message_List : MisaZo.Web.UI.BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList select_num;
        protected System.Web.UI.HtmlControls.HtmlInputText txtMemberId;
        protected System.Web.UI.WebControls.ImageButton imgbtn_search;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.LinkButton lbDelAll;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected System.Web.UI.WebControls.GridView griMessage;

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
            // The default and search queries use the same column list, so the grid binds the same
            // way in both.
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
            // The select_num value is parsed to an int for MagicNum and sent with the member text.
            // Shop.GetMessage decides how the two combine.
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
            // While the search flag is present, the count uses the same filters as SearchDataSet.
            // Otherwise it counts all non-subject messages in the operator's language.
            if (this.ViewState["search"] != null)
            {
                msg.MagicNum = MisaZo.Common.Util.ChangeStrToInt(select_num.SelectedValue.ToString());
                msg.MemberMagicNum = txtMemberId.Value.Trim();
                // count(*) returns a total instead of rows. PageIndex and PageSize are left unset
                // because the whole total is wanted.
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
            // GetDataSet is the base page's method that returns the data for the grid.
            griMessage.DataSource = this.GetDataSet();
            griMessage.DataBind();
        }
        /// <summary>
        /// Empty override: no controls are shown or hidden.
        /// </summary>
        protected override void CheckToShowOrHide()
        {

        }
        /// <summary>
        /// Parses one id string into the AutoId to delete and returns the DelMessage result.
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            MisaZo.Entity.Message msg = new MisaZo.Entity.Message();
            msg.AutoId = MisaZo.Common.Util.ChangeStrToInt(paramStr);
            return Shop.DelMessage(msg);
        }
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes 48 and the ids held in hidSelectAll to the base batch delete.
            this.DeleteInBatch(48, hidSelectAll.Value.ToString());
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Moves the browser to the add page through a client-side script.
            MisaZo.Common.Util.JavaScriptLocationHref("Message_Add.aspx");
        }

        protected void imgbtn_search_Click(object sender, ImageClickEventArgs e)
        {
            // Any non-null value marks the search as active. It stays in view state for later
            // postbacks, so paging keeps the filter.
            this.ViewState["search"] = "s";
            BindGrid("1");
        }

        /// <summary>
        /// 从指定页重新绑定
        /// </summary>
        protected void BindGrid(string pageIndex)
        {
            // For example, a search made while on page 5 sets PageIndex to "1" and clears
            // RecordCount. The filtered result then starts at its first page, and the earlier
            // total is not kept.
            this.ViewState["PageIndex"] = pageIndex;
            this.ViewState["RecordCount"] = null;
            BindData();
        }

      
    }
}
