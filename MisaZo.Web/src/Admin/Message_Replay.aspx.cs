/*
 * Lets an admin answer a message. BindData loads the message named by the AutoId query parameter,
 * shows its title and content, and keeps its AutoId in view state. btnReplay_Click turns the
 * editor text into a Reply linked to that id. It stamps the reply with the operator, the current
 * time and the client IP, then saves it with Shop.AddReply.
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
    /// Message_Replay 的摘要说明
    /// </summary>
    public class _Message_Replay : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        /// <summary>
        /// The title and content boxes only display the original message; the reply handler never
        /// reads them.
        /// </summary>
        protected TextBox txtTitle;
        protected TextBox txtContent;
        protected FredCK.FCKeditorV2.FCKeditor txtReplayText;
        protected CheckBox ckbIsShielded;
        protected Button btnReplay;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 157;
            base.Page_Load(sender, e);
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
            // An unreadable id shows the parameter error tip, and a readable id with no row shows
            // the no-data tip.
            int autoid = this.GetPageParamsAndToInt("AutoId");
            if (autoid != PageParamReadErrorParams)
            {
                using (DataSet ds = Shop.GetMessage(autoid))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        txtTitle.Text = dr["Title"].ToString();
                        txtContent.Text = dr["Content"].ToString();
                        // On postback, this id becomes the reply's QuestionId.
                        this.ViewState["AutoId"] = dr["AutoId"].ToString();
                    }
                    else
                    {
                        this.NonDataTip();
                    }
                }
            }
            else
            {
                this.PageParamReadErrorTip();
            }
        }
        /// <summary>
        /// 回复留言
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnReplay_Click(object sender, EventArgs e)
        {
            Reply reply = new Reply();
            // Relies on BindData having stored AutoId on an earlier request.
            reply.QuestionId = Util.ChangeStrToInt(this.ViewState["AutoId"].ToString());
            reply.ReplierName = base.GetLoggedOperatorId();
            reply.ReplyingContent = txtReplayText.Value;
            reply.IsShielded = ckbIsShielded.Checked;
            // The reply time is the web server's local clock at the moment of the click.
            reply.ReplyingTime = System.DateTime.Now;
            reply.Ip = GetUserIP();
            // Alert receives the AddReply result together with the success text.
            this.Alert(Shop.AddReply(reply), "回复成功!");
        }
    }
}
