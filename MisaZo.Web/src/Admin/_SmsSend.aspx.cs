/*
 * Admin page that sends one text message through the SMS plugin, using the configuration returned
 * by Shop.GetSmsConfigIsOpen, then records the attempt. Only the first configuration row is used;
 * with no table or no row, the operator is told to configure an interface. The attempt is saved
 * whether or not sending worked, and the final alert reports both outcomes.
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
using MisaZo.Common;
using MisaZo.Web.UI;
using MisaZo.Plugin;
namespace MisaZo.Web.Admin
{
    public class MisaZo_SmsSend : BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtMobile;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtContent;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Button btnSend;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 175;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            DataSet ds = Shop.GetSmsConfigIsOpen();
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dRow = ds.Tables[0].Rows[0];
                    SmsSendList smsSendListModel = new SmsSendList();
                    // The log entry points at the configuration that was used, through that row's
                    // AutoId.
                    smsSendListModel.AccountId = Util.ChangeStrToInt(dRow["AutoId"].ToString());
                    smsSendListModel.Content = this.txtContent.Text.Trim();
                    // The row's account and password go to the plugin with the trimmed mobile
                    // number and content; the boolean result becomes the BackInfo text, either
                    // 发送成功 (sent) or 发送失败 (failed).
                    if (SMS.BeiJingAoSoftSMSInterface(dRow["Account"].ToString(), dRow["password"].ToString(), this.txtMobile.Text.Trim(), this.txtContent.Text.Trim()))
                    {
                        smsSendListModel.BackInfo = "发送成功";
                    }
                    else
                    {
                        smsSendListModel.BackInfo = "发送失败";
                    }
                    smsSendListModel.Mobile = this.txtMobile.Text.Trim();
                    // A result above zero means the log row was saved. Four alerts follow: sent
                    // and logged (the only IdentifyPass case), failed but logged, sent but not
                    // logged, and failed and not logged.
                    int js = Shop.AddSmsSend(smsSendListModel);
                    if (js > 0)
                    {
                        // The send outcome is read back from BackInfo, so these literals must
                        // match the ones assigned above.
                        if (smsSendListModel.BackInfo == "发送成功")
                        {
                            MsgBox.Alert(MsgBox.PromptTypeConstant.IdentifyPass, "短信已成功发送");
                        }
                        else
                        {
                            MsgBox.Alert(MsgBox.PromptTypeConstant.IdentifyError, "短信发送失败");
                        }
                    }
                    else {
                        if (smsSendListModel.BackInfo == "发送成功")
                        {
                            MsgBox.Alert(MsgBox.PromptTypeConstant.IdentifyError, "短信已成功发送!记录失败!");
                        }
                        else {
                            MsgBox.Alert(MsgBox.PromptTypeConstant.IdentifyError, "短信发送失败!记录失败!");                       
                        }
                    }
                }
                else
                {
                    MsgBox.Alert(MsgBox.PromptTypeConstant.NotIdentify, "对不起!您没有可用的短信接口!请配置!");
                }
            }
            else
            {
                MsgBox.Alert(MsgBox.PromptTypeConstant.NotIdentify, "对不起!您没有可用的短信接口!请配置!");
            }
        }


    }
}
