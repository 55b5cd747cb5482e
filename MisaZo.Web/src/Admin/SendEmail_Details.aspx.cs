/*
 * Shows one sent mail record read-only. BindData reads the autoid page parameter, loads the record
 * through Shop.GetSendMail and copies its fields into labels. When the parameter is unreadable or
 * no row exists, the labels are left untouched and no tip is shown.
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
using MisaZo.Web;
using MisaZo.Entity;
using MisaZo.Logic;

using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// SendEmail_Details
    /// </summary>
    public class MisaZo_EmailSend_Details : BackPageParent
    {
        #region ------- 字段
        protected HtmlForm form1;
        protected Label lblAutoId;
        protected Label lblSender;
        protected Label lblReceiver;
        protected Label lblTitle;
        protected Label lblContent;
        protected Label lblAddingTime;
        protected Label lblLanguages;
        #endregion

        #region -------- 事件
        protected void Page_Load(object sender, EventArgs e)
        {
            //检查登录状态
            this.IsNeedCheckRights = true;

            //设置权限值
            this.BrowerRightsIntValue = 172;

            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 绑定
        /// </summary>
        protected override void BindData()
        {
            SendMail sendmail = new SendMail();
            // GetPageParamsAndToInt returns PageParamReadErrorParams when autoid cannot be read,
            // and in that case no lookup runs.
            sendmail.AutoId = base.GetPageParamsAndToInt("autoid");

            if (sendmail.AutoId != PageParamReadErrorParams)
            {
                // The using block disposes the data set after the labels are filled. The nested
                // checks skip a null result, a result with no tables and an empty first table.
                using (DataSet ds = Shop.GetSendMail(sendmail.AutoId))
                {
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                DataRow dr = ds.Tables[0].Rows[0];
                                // Only the first row is used.
                                this.lblAutoId.Text = dr["AutoId"].ToString();
                                this.lblAddingTime.Text = dr["AddingTime"].ToString();
                                this.lblContent.Text = dr["Content"].ToString();
                                this.lblLanguages.Text = dr["Languages"].ToString();
                                this.lblReceiver.Text = dr["Receiver"].ToString();
                                this.lblSender.Text = dr["Sender"].ToString();
                                this.lblTitle.Text = dr["Title"].ToString();

                            }
                        }
                    }
                }
            }
        }
        #endregion

    }
}
