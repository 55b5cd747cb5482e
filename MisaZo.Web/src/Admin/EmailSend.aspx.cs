/*
 * Admin list of sent mails with search and delete. DefaultDataSet returns one page of all mails.
 * SearchDataSet filters by the send time, title and content typed into the filter boxes.
 * PageDataSet issues the same queries with ColumnList "count(*)", so the result carries a row
 * count. ViewState["search"] decides which query is counted, so the count follows the grid's
 * current mode.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_EmailSend : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 172;
            base.Page_Load(sender, e);
        }

        protected override DataSet DefaultDataSet()
        {
            SendMail sendmail = new SendMail();
            sendmail.ColumnList = "[AutoId],[Title],[Content],[AddingTime]";
            sendmail.PageIndex = PageIndex();
            sendmail.PageSize = PageSize();
            return Shop.GetSendMail(sendmail);
        }

        protected override DataSet SearchDataSet()
        {
            SendMail sendmail = new SendMail();
            // All three filters are read from the form on every call, so paging while searching
            // re-reads whatever the boxes currently hold.
            sendmail.AddingTime = ConvertToDateTime(txtSendTime.Value.Trim());
            sendmail.Title = txtTitle.Value.Trim();
            sendmail.Content = txtContent.Value.Trim();
            sendmail.ColumnList = "[AutoId],[Title],[Content],[AddingTime]";
            sendmail.PageIndex = PageIndex();
            sendmail.PageSize = PageSize();
            return Shop.SearchSendMail(sendmail);
        }

        protected override DataSet PageDataSet()
        {
            SendMail sendmail = new SendMail();
            // Repeats SearchDataSet's filters so the counted rows match the searched rows; without
            // the search flag, the unfiltered count is used.
            if (this.ViewState["search"] != null)
            {
                sendmail.AddingTime = ConvertToDateTime(txtSendTime.Value.Trim());
                sendmail.Title = txtTitle.Value.Trim();
                sendmail.Content = txtContent.Value.Trim();
                sendmail.ColumnList = "count(*)";
                return Shop.SearchSendMail(sendmail);
            }
            else
            {
                sendmail.ColumnList = "count(*)";
                return Shop.GetSendMail(sendmail);
            }
        }

        protected override void BindData()
        {
            griEmailTemplate.DataSource = GetDataSet();
            griEmailTemplate.DataBind();
        }

        protected override void CheckToShowOrHide()
        {
        }

        /// <summary>
        /// Deletes one mail by the AutoId parsed from paramStr and hands Shop.DelSendMail's result
        /// back to the base class.
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            SendMail sendmail = new SendMail();
            sendmail.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelSendMail(sendmail);
        }
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Bulk delete passes the hidden selection field's value to DeleteInBatch.
            DeleteInBatch(173, hidSelectAll.Value.ToString());
        }
    }
}
