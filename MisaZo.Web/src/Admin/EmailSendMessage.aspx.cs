/*
 * Sends one e-mail written by an operator, using the first row from Shop.GetOpenEmailConfig as the
 * SMTP settings. After a successful send, the message is recorded through Shop.AddSendMail. The
 * alert tells apart a failed send, a send that could not be recorded, and a missing configuration.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.UI;
using MisaZo.Common;
using MisaZo.Plugin;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 发送邮件页
    /// </summary>
    public partial class MisaZo_EmailSendMessage : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 10;

            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            DataSet ds = Shop.GetOpenEmailConfig();
            // A result with no table and a table with no rows both end in the same
            // no-configuration message.
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow row = ds.Tables[0].Rows[0];

                    // The configured Email value is passed twice: as the sender and again
                    // alongside Pwd and SmtpServer. The body is the editor's HTML, trimmed.
                    if (Mail.SendMail(row["Email"].ToString(), this.txtSendMail.Text.Trim(), this.txtTitle.Text.Trim(), this.txtContent.Value.Trim(), row["Email"].ToString(), row["Pwd"].ToString(), row["SmtpServer"].ToString()) == true)
                    {
                        SendMail mailInto = new SendMail();
                        mailInto.Sender = row["Email"].ToString();
                        mailInto.Receiver = this.txtSendMail.Text.Trim();
                        mailInto.Title = this.txtTitle.Text.Trim();
                        mailInto.Content = this.txtContent.Value.Trim();
                        int sendMailId = Shop.AddSendMail(mailInto);
                        // The record is written only after the send succeeded, so a failure here
                        // still reports the mail as sent.
                        if (sendMailId > 0)
                        {
                            MsgBox.Alert(1, "邮件已成功发送");
                        }
                        else
                        {
                            MsgBox.Alert(0, "邮件已成功发送!记录不成功!");
                        }
                    }
                    else
                    {
                        MsgBox.Alert(0, "邮件发送失败");
                    }
                }
                else
                {
                    MsgBox.Alert(-6, "对不起!您没有可用SMTP配置");
                }
            }
            else
            {
                MsgBox.Alert(-6, "对不起!您没有可用SMTP配置");
            }
        }

    }
}
