/*
 * Admin list page for email subscriptions, guarded by the View_Message right. It fills the
 * griSubscriptionInfo grid through the BackPageParent hooks. DefaultDataSet pages through all
 * subscriptions, SearchDataSet filters by email, adding time and cancelled state, and PageDataSet
 * asks for count(*) with or without those filters according to the ViewState "search" flag. A
 * row's send link reads the mail settings from the cache and sends a message with a site link
 * through SendEmail. After a successful send, it records the mail with Shop.AddSendMail. Deleting
 * selected rows is handed to DeleteInBatch under the Delete_Message right.
 */
using System; using System.Collections; using System.Configuration; using System.Data; using System.Linq; using System.Web; using System.Web.Security; using System.Web.UI; using System.Web.UI.HtmlControls; using System.Web.UI.WebControls; using System.Web.UI.WebControls.WebParts; using System.Xml.Linq; using System.Text;
using MisaZo.Common;
using MisaZo.Config;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Plugin;
using MisaZo.Web.UI;
using Global = MisaZo.Config.Global;

namespace MisaZo.Web.Admin
{
    public partial class _SubscriptionInfo : BackPageParent
    {
        #region Load

        /// <summary>
        /// Both rights settings must be assigned before base.Page_Load is called.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //是否核对操作员的权限
            this.IsNeedCheckRights = true;
            //此页面权限的整数值
            this.BrowerRightsIntValue = (int)RightsTagList.View_Message;
            base.Page_Load(sender, e);
        }

        #endregion

        #region DefaultDataSet

        /// <summary>
        /// DefaultDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet DefaultDataSet()
        {
            SubscriptionInfo subscriptionInfo = new SubscriptionInfo();

            subscriptionInfo.PageIndex = this.PageIndex();
            subscriptionInfo.PageSize = this.PageSize();
            subscriptionInfo.ColumnList =
                   "[AutoId],[Email],[AddingTime],[AlteringTime],[IsCanceled],[BackRemarks]";

            return Shop.GetSubScriptionInfo(subscriptionInfo);

        }
        #endregion

        #region SearchDataSet

        /// <summary>
        /// SearchDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet SearchDataSet()
        {
            SubscriptionInfo subscription = new SubscriptionInfo();

            // The email filter is used as typed, without trimming.
            subscription.Email = this.txtEmail.Value;

            // Only the literal text "null" selects DateTime.MinValue. Any other text, a blank box
            // included, goes through ConvertToDateTime.
            if (this.txtStartTime.Value != "null")
            {
                subscription.AddingTime = ConvertToDateTime(this.txtStartTime.Value);
            }
            else
            {
                subscription.AddingTime = DateTime.MinValue;
            }
            subscription.PageIndex = this.PageIndex();
            // IsCanceled is always assigned from the dropdown through Util.ChangeStrToBool, unlike
            // the date, which has a fallback.
            subscription.IsCanceled = Util.ChangeStrToBool(DDlIsCanceled.SelectedValue.Trim());
            subscription.PageSize = this.PageSize();
            subscription.ColumnList =
                  "[AutoId],[Email],[AddingTime],[AlteringTime],[IsCanceled],[BackRemarks]";

            return Shop.SearchSubScriptionInfo(subscription);
        }
        #endregion

        #region PageDataSet

        /// <summary>
        /// PageDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet PageDataSet()
        {

            SubscriptionInfo subscription = new SubscriptionInfo();

            // The count repeats the SearchDataSet filters, including the "null" check on the start
            // time, so the paging total matches the filtered rows.
            if (this.ViewState["search"] != null)
            {
                subscription.Email = this.txtEmail.Value;

                if (this.txtStartTime.Value != "null")
                {
                    subscription.AddingTime = ConvertToDateTime(this.txtStartTime.Value);
                }
                else
                {
                    subscription.AddingTime = DateTime.MinValue;
                }

                subscription.IsCanceled = Util.ChangeStrToBool(DDlIsCanceled.SelectedValue.Trim());
                subscription.ColumnList = "count(*)";

                return Shop.SearchSubScriptionInfo(subscription);
            }
            else
            {
                // Without search, only count(*) is requested from GetSubScriptionInfo, with no
                // filters or paging values.
                subscription.ColumnList = "count(*)";

                return Shop.GetSubScriptionInfo(subscription);
            }
        }
        #endregion

        #region BindData

        /// <summary>
        /// BindData
        /// </summary>
        protected override void BindData()
        {
            this.griSubscriptionInfo.DataSource = this.GetDataSet();
            this.griSubscriptionInfo.DataBind();
        }
        #endregion

        #region DeleteRecord

        /// <summary>
        /// DeleteRecord
        /// </summary>
        /// <param name="paramStr">paramStr</param>
        /// <returns>int</returns>
        protected override int DeleteRecord(string paramStr)
        {
            SubscriptionInfo subscription = new SubscriptionInfo();
            // The id text is converted with Util.ChangeStrToInt, and the result of
            // Shop.DelSubScriptionInfo is returned as it is.
            subscription.AutoId = Util.ChangeStrToInt(paramStr);

            return Shop.DelSubScriptionInfo(subscription);
        }
        #endregion

        #region lbDelAll_Click

        /// <summary>
        /// lbDelAll_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The selection held in hidSelectAll is passed as text with the right needed to delete
            // subscriptions.
            this.DeleteInBatch((int)RightsTagList.Delete_Message, this.hidSelectAll.Value.ToString());
        }
        #endregion

        protected override void CheckToShowOrHide()
        {
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkBtnSendMail_Click(object sender, EventArgs e)
        {
            // The recipient address is the CommandArgument of the clicked LinkButton in the grid
            // row.
            string smtpMail = ((LinkButton)sender).CommandArgument;//接受者

            MisaZo.Entity.Config config = new MisaZo.Entity.Config();

            // Both cache reads are keyed by the member language read from the cookie. The site
            // config is cast directly, while the email config is null-checked first, and nothing
            // is sent or logged when it is missing.
            config = (MisaZo.Entity.Config)Global.GetCachedData("Config", MisaZoCookie.ReadMemberLanguage());

            object objEmail = Global.GetCachedData("EmailConfig", MisaZoCookie.ReadMemberLanguage());

            string smtpName = string.Empty;
            string smtpPwd = string.Empty;
            string smtpServer = string.Empty;
            string mySite = string.Empty;

            string messageContent = "";

            PromotionMessage pro = new PromotionMessage();

            if (objEmail != null)
            {
                EmailConfig emailConfig = (EmailConfig)objEmail;

                smtpName = emailConfig.Email;
                smtpPwd = emailConfig.Pwd;
                smtpServer = emailConfig.SmtpServer;
                // The site domain is only used to build the link that SendEmail appends to the
                // body.
                mySite = config.SiteDomain;

                //你自己发送的消息，其内容之类的可以自己设定
                if (this.SendEmail(smtpName, smtpMail, "最新内容", messageContent, smtpPwd, smtpServer, mySite) == true)
                {
                    //记录本次发送Email的情况

                    SendMail sendMail = new SendMail();

                    // A record is written only when SendEmail returns true. It repeats the title,
                    // body, sender and recipient used for the send, plus the operator's current
                    // language.
                    sendMail.Content = messageContent;
                    sendMail.Languages = this.ReadOperatorCurrLanguage();
                    sendMail.Receiver = smtpMail;
                    sendMail.Sender = smtpName;
                    sendMail.Title = "最新内容";

                    Shop.AddSendMail(sendMail);
                }
            }
        }

        /// <summary>
        /// Builds the body as mailBody followed by a link to siteDomain and sends it with
        /// Mail.SendMail. For body B and domain D the sent HTML is B&lt;a target='_blank'
        /// href='D'&gt;[D]&lt;/a&gt;.
        /// </summary>
        private bool SendEmail(string mailFrom, string mailTo, string mailTitle, string mailBody, string mailPwd, string smtpServer, string siteDomain)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(mailBody);
            sb.Append("<a target='_blank' href='");
            sb.Append(siteDomain);
            sb.Append("'>[");
            sb.Append(siteDomain);
            sb.Append("]</a>");

            // A return value of 0 from Mail.SendMail is taken as success and mapped to true. Any
            // other value maps to false.
            int sendValue = Mail.SendMail(mailFrom, mailTo, mailTitle, sb.ToString(), mailPwd, smtpServer);

            if (sendValue == 0)
            {
                return true;

            }
            else
            {
                return false;
            }

        }
    }
}
