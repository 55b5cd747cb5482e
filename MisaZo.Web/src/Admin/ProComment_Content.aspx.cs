/*
 * Admin detail page for one product comment. BindData loads the comment named by the AutoId query
 * parameter into labels and editable fields. The save button writes the checked and shielded
 * flags, the shield reason and the reply back through Shop.ReplyProComment. The comment id travels
 * between the two steps in ViewState, so the save depends on BindData having stored it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    public class _ProComment_Content : BackPageParent
    {
        protected HtmlForm form1;
        protected Label lblProId;
        protected Label lblTitle;
        protected Label lblContent;
        protected CheckBox ckbIsChecked;
        protected Label lblAddingTime;
        protected Label lblAlteringTime;
        protected CheckBox ckbIsReplied;
        protected TextBox txtShieldReason;
        protected Label lblIsReply;
        protected TextBox txtReplyingContent;
        protected TextBox txtReplierName;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            // The rights values are assigned before the base load runs.
            BrowerRightsIntValue = 170;
            base.Page_Load(sender, e);

        }
        protected override void BindData()
        {
            int autoId = GetPageParamsAndToInt("AutoId");
            // When GetPageParamsAndToInt returns PageParamReadErrorParams, the page shows the
            // read-error tip instead of loading anything.
            if (autoId != PageParamReadErrorParams)
            {
                using (DataSet ds = MisaZo.Logic.Shop.GetProComment(autoId))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // The id is kept in ViewState so the save postback can find the same
                        // comment.
                        ViewState["AutoId"] = dr["AutoId"].ToString();
                        DataSet productDS = MisaZo.Logic.Shop.GetProduct(ChangeStrToInt(dr["ProId"].ToString()));
                        // The product is looked up by ProId only for its name, and the label stays
                        // blank if no product row comes back.
                        lblProId.Text = productDS.Tables[0].Rows.Count > 0 ? productDS.Tables[0].Rows[0]["ProName"].ToString() : "";
                        // Title and content are HTML-encoded because Label controls render their
                        // text as markup.
                        lblTitle.Text = HttpUtility.HtmlEncode(dr["Title"].ToString());
                        lblContent.Text = HttpUtility.HtmlEncode(dr["Content"].ToString());
                        ckbIsChecked.Checked = ChangeStrToBool(dr["IsChecked"].ToString());
                        lblAddingTime.Text = ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy年MM月dd日");
                        DateTime time = ConvertToDateTime(dr["AlteringTime"].ToString());
                        // An altering time that converts to DateTime.MinValue is shown as blank
                        // rather than as a date.
                        lblAlteringTime.Text = time.CompareTo(DateTime.MinValue) == 0 ? "" : ConvertToDateTime(dr["AlteringTime"].ToString()).ToString("yyyy年MM月dd日");
                        // The checkbox named ckbIsReplied is loaded from IsShielded here and saved
                        // back to IsShielded, while the reply state is shown separately in
                        // lblIsReply.
                        ckbIsReplied.Checked = ChangeStrToBool(dr["IsShielded"].ToString());
                        txtShieldReason.Text = dr["ShieldReason"].ToString();
                        lblIsReply.Text = ChangeStrToBool(dr["IsReplied"].ToString()) ? "已回复" : "未回复";
                        txtReplierName.Text = dr["ReplierName"].ToString();
                        txtReplyingContent.Text = dr["ReplyingContent"].ToString();
                    }
                    else
                    {
                        NonDataTip();
                    }
                }

            }
            else
            {
                PageParamReadErrorTip();
            }
        }

       protected void btnAdd_Click(object sender, EventArgs e)
        {
            ProComment commentEntity = new ProComment();
            // The id comes from the ViewState entry written by BindData, not from the query
            // string.
            commentEntity.AutoId = MisaZo.Common.Util.ChangeStrToInt(this.ViewState["AutoId"].ToString());
            commentEntity.IsChecked = ckbIsChecked.Checked;
            commentEntity.IsShielded = ckbIsReplied.Checked;
            commentEntity.ShieldReason = txtShieldReason.Text;
            commentEntity.ReplierName = txtReplierName.Text.Trim();
            commentEntity.ReplyingContent = txtReplyingContent.Text.Trim();
            int nResult = MisaZo.Logic.Shop.ReplyProComment(commentEntity);
            // A result above zero is reported as success; zero or a negative result is reported as
            // failure.
            if (nResult > 0)
            {
                MsgBox.Alert((int)MsgBox.LogLevel.Success, "回复成功");
            }
            else
            {
                MsgBox.Alert((int)MsgBox.LogLevel.Error, "回复失败");
            }

        }

    }
}
