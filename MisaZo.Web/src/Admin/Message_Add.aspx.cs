/*
 * Lets an admin post a new message on behalf of a member. btnAdd_Click copies the title, the
 * editor content, the member id and the checked, replied, shielded and anonymous flags into a
 * Message entity. It fills the remaining fields with fixed values, passes the entity to
 * Shop.AddMessage and reports the outcome through AddAlert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class _Message_Add : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtReplayTitle;
        protected RequiredFieldValidator RequiredFieldValidator1;
        /// <summary>
        /// Rich-text editor whose Value holds the message body.
        /// </summary>
        protected FredCK.FCKeditorV2.FCKeditor txtReplayContent;
        protected TextBox txtMemberId;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected CheckBox ckbIsChecked;
        protected CheckBox ckbIsReplyed;
        protected CheckBox ckbIsShielded;
        protected HtmlInputCheckBox ckbIsAnonymous;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 157;
            base.Page_Load(sender, e);
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            MisaZo.Entity.Message message = new MisaZo.Entity.Message();
            message.Content = txtReplayContent.Value.Trim();
            message.IsAnonymous = ckbIsAnonymous.Checked;
            message.IsChecked = ckbIsChecked.Checked;
            message.IsReplyed = ckbIsReplyed.Checked;
            message.IsShielded = ckbIsShielded.Checked;
            // Fixed values: the message is not a subject, RelatingQueryId is 0 and the shield
            // reason is empty.
            message.IsSubject = false;
            message.Languages = this.ReadOperatorCurrLanguage();
            message.RelatingQueryId = 0;
            message.ShieldReason = "";
            message.Title = txtReplayTitle.Text.Trim();
            // The member id is typed in by the operator, not taken from the login.
            message.MemberId = txtMemberId.Text.Trim();
            this.AddAlert(Shop.AddMessage(message));
        }
    }
}
