/*
 * Admin page for answering a product inquiry. It loads the inquiry named by the AutoId page
 * parameter into labels and edit fields. On btnAdd it writes the moderation and reply fields back
 * through Shop.ReplyProInquiry. The record id travels from display to save through ViewState, so
 * saving depends on a postback of a page whose BindData found the record.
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
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_ProInquiry_Reply : BackPageParent
    {
        protected new void Page_Load(object sender, EventArgs e)
        {
            // Rights checking is switched on with browse right 198 before the base load runs, so
            // the base load sees these settings.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 198;
            base.Page_Load(sender, e);
        }



        protected override void BindData()
        {
            // A missing or unreadable parameter comes back as PageParamReadErrorParams, and then
            // an error tip is shown instead of any data.
            int autoId = GetPageParamsAndToInt("AutoId");
            if (autoId != PageParamReadErrorParams)
            {
                using (DataSet ds = Shop.GetProInquiry(autoId))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        //设置保存的标识
                        this.ViewState["AutoId"] = dr["AutoId"].ToString();
                        DataSet proNameDs = MisaZo.Logic.Shop.GetProduct(ChangeStrToInt(dr["ProId"].ToString()));
                        this.lblProId.Text = proNameDs.Tables[0].Rows.Count > 0 ? proNameDs.Tables[0].Rows[0]["ProName"].ToString() : "";
                        // Label renders its Text as raw HTML, so the inquiry's title and content
                        // are encoded before display.
                        this.lblTitle.Text = HttpUtility.HtmlEncode(dr["Title"].ToString());
                        this.lblContent.Text = HttpUtility.HtmlEncode(dr["Content"].ToString());
                        this.ckbIsChecked.Checked = ChangeStrToBool(dr["IsChecked"].ToString());
                        this.lblAddingTime.Text = ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy年MM月dd日");
                        DateTime alter = ConvertToDateTime(dr["AlteringTime"].ToString());

                        // A DateTime.MinValue result stands for no alteration time and is shown as
                        // blank.
                        this.lblAlteringTime.Text = alter.CompareTo(DateTime.MinValue) == 0 ? "" : alter.ToString("yyyy年MM月dd日");
                        // ckbIsReplied holds the IsShielded column, and btnAdd_Click writes it
                        // back into IsShielded; the reply state is shown read-only in lblIsReply.
                        this.ckbIsReplied.Checked = ChangeStrToBool(dr["IsShielded"].ToString());
                        this.txtShieldReason.Text = dr["ShieldReason"].ToString();
                        this.lblIsReply.Text = (ChangeStrToBool(dr["IsReplied"].ToString()) == true ? "已回复" : "未回复");
                        this.txtReplierName.Text = dr["ReplierName"].ToString();
                        this.txtReplyingContent.Text = dr["ReplyingContent"].ToString();
                    }
                    else
                        NonDataTip();
                }
            }
            else
            {
                PageParamReadErrorTip();
            }
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            ProInquiry proInQuiry = new ProInquiry();
            // Depends on the AutoId that BindData stored in ViewState when the record was found.
            proInQuiry.AutoId = Util.ChangeStrToInt(this.ViewState["AutoId"].ToString());
            proInQuiry.IsChecked = ckbIsChecked.Checked;
            proInQuiry.IsShielded = ckbIsReplied.Checked;
            proInQuiry.ShieldReason = txtShieldReason.Text;
            proInQuiry.ReplierName = this.txtReplierName.Text.Trim();
            proInQuiry.ReplyingContent = this.txtReplyingContent.Text.Trim();

            // A positive result from ReplyProInquiry is taken as success.
            int result = Shop.ReplyProInquiry(proInQuiry);
            if (result > 0)
            {
                MsgBox.Alert(1, "回复成功");
            }
            else
            {
                MsgBox.Alert(0, "回复失败");
            }
        
        }



    }
}
