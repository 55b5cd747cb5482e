/*
 * Admin list of sent SMS records, with search, paging and batch deletion. DefaultDataSet and
 * SearchDataSet each return one page of rows. PageDataSet returns count(*) with the search filters
 * when ViewState["search"] is set, and for all records otherwise. BindData binds the grid, then
 * refills the account dropdown from the SMS configuration. ReadAcount turns a row's account id
 * into its account name.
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

namespace MisaZo.Web
{
    public partial class MisaZo_SmsSendList : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 176;

            base.Page_Load(sender, e);

        }
        protected override DataSet DefaultDataSet()
        {

            MisaZo.Entity.SmsSendList entity = new MisaZo.Entity.SmsSendList();
            entity.ColumnList = "[AutoId],[AccountId],[mobile],[Content],[SendTime],[BackInfo]";
            entity.PageSize = PageSize();
            entity.PageIndex = PageIndex();
            return Logic.Shop.getSmsSend(entity);
        }
        /// <summary>
        /// 短信发送记录的搜索处理
        /// </summary>
        /// <returns></returns>
        protected override DataSet SearchDataSet()
        {
            MisaZo.Entity.SmsSendList entity = new MisaZo.Entity.SmsSendList();
            // Parsing of the account choice sits in a try block whose empty catch leaves AccountId
            // unset on any exception; "null" means no account filter.
            try
            {
                if (ddlAccountId.SelectedValue.Trim() != "null")
                { entity.AccountId = Util.ChangeStrToInt(ddlAccountId.SelectedValue.Trim()); }
            }
            catch { }
            // ddlType decides which column the text box filters: value 2 searches BackInfo, and
            // any other value searches Content.
            int i = Util.ChangeStrToInt(ddlType.SelectedValue.Trim());
            if (i == 2)
            {

                entity.BackInfo = txtContent.Value.Trim();
            }
            else
            { entity.Content = txtContent.Value.Trim(); }
            entity.Mobile = txtMobile.Text.Trim();
            // An empty send-time box gives DateTime.MinValue as SendTime.
            if (txtSendTime.Value != "")
            {
                entity.SendTime = Util.ConvertToDateTime(txtSendTime.Value.Trim());
            }
            else
            {
                entity.SendTime = DateTime.MinValue;
            }
            entity.ColumnList = "[AutoId],[AccountId],[mobile],[Content],[SendTime],[BackInfo]";
            entity.PageIndex = PageIndex();
            entity.PageSize = PageSize();
            return Logic.Shop.SearchSmsSend(entity);
           
        }
       

        /// <summary>
        /// Fetches the SMS configuration by id and returns its Account, or an empty string when the
        /// set has no table or no rows.
        /// </summary>
        public string ReadAcount(object obj)
        {
            int i = Util.ChangeStrToInt(obj.ToString());
            DataSet ds = MisaZo.Logic.Shop.GetSmsConfig(i);
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0]["Account"].ToString();
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
           
            
        }
        /// <summary>
        /// 记录数的分页显示
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            MisaZo.Entity.SmsSendList entity = new MisaZo.Entity.SmsSendList();
           
            // Applies the same filters as SearchDataSet, so the total matches the searched rows;
            // only the column list becomes count(*).
            if (this.ViewState["search"] != null)
            {   //防止绑定错误
                if (ddlAccountId.SelectedValue.Trim() != "null")
                { entity.AccountId = Util.ChangeStrToInt(ddlAccountId.SelectedValue.Trim()); }
                int i = Util.ChangeStrToInt(ddlType.SelectedValue.Trim());
                if (i == 2)
                {

                    entity.BackInfo = txtContent.Value.Trim();
                }
                else
                { entity.Content = txtContent.Value.Trim(); }
                entity.Mobile = txtMobile.Text.Trim();
                if (txtSendTime.Value != "")
                {
                    entity.SendTime = Util.ConvertToDateTime(txtSendTime.Value.Trim());
                }
                else
                {
                    entity.SendTime = DateTime.MinValue;
                }

                entity.ColumnList = "count(*)";
                return Logic.Shop.SearchSmsSend(entity);
            }
            else
            {
                entity.ColumnList = "count(*)";
                return Logic.Shop.getSmsSend(entity);
            }
        }
        protected override void BindData()
        {
           
            griSmsSend.DataSource = GetDataSet();
            griSmsSend.DataBind();

            // After the grid is bound, the account dropdown is refilled on every bind from the
            // configuration list at page index 0, showing Account with AutoId as the value.
            Sms snss = new Sms();
            snss.PageIndex = 0;
            snss.ColumnList = "[AutoId],[Account]";
            DataSet ds = Logic.Shop.GetSmsConfig(snss);
            BindCtrlDDL(ds, "Account", "AutoId", this.ddlAccountId);
        }

        protected override void CheckToShowOrHide()
        {

        }
        /// <summary>
        /// Removes one record by its id string and returns the result of DelSmsSend.
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            return Logic.Shop.DelSmsSend(Util.ChangeStrToInt(paramStr));
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes the selected ids from the hidden field to DeleteInBatch, together with the
            // value 177.
            DeleteInBatch(177, this.hidSelectAll.Value.ToString());
        }
    }
}
