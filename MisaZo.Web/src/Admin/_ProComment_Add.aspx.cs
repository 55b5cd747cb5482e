/*
 * Admin form that adds a product comment, with every moderation and reply field typed in by hand.
 * BindData fills two HTML select controls, the replier from operators and the product from
 * products. The click handler copies each field into a ProComment and passes Shop's result code to
 * AddAlert.
 */
using System;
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
namespace MisaZo.Web.Admin
{
    public class MisaZo_ProComment_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected HtmlInputText txtMemberId;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected HtmlSelect ddlProId;
        protected TextBox txtEmail;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtTitle;
        protected TextBox txtContent;
        protected HtmlInputText txtIp;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected CheckBox chkIsChecked;
        protected HtmlInputText txtAddingTime;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected HtmlInputText txtAlteringTime;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected CheckBox chkIsShielded;
        protected TextBox txtShieldReason;
        protected CheckBox chkIsReplied;
        protected TextBox txtReplyingContent;
        protected HtmlInputText txtReplyingTime;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected HtmlSelect ddlReplier;
        protected RadioButtonList rblLanguages;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 168;
            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            // Each query asks only for the display and value columns its select needs.
            Operator OperatorSearchWhere = new Operator();
            OperatorSearchWhere.PageIndex = 0;
            OperatorSearchWhere.ColumnList = "[Name],[AccountId]";

            Product productSearchWhere = new Product();
            productSearchWhere.PageIndex = 0;
            productSearchWhere.ColumnList = "[ProCode],[AutoId]";


            // Operators show their Name and submit their AccountId; products show their ProCode
            // and submit their AutoId.
            base.BindCtrlHTMLDDL(Shop.GetOperator(OperatorSearchWhere), "Name", "AccountId", this.ddlReplier);
            base.BindCtrlHTMLDDL(Shop.GetProduct(productSearchWhere), "ProCode", "AutoId", this.ddlProId);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            ProComment proComments = new ProComment();
            // The three time boxes are converted by base.ConvertToDateTime rather than parsed
            // here.
            proComments.AddingTime = base.ConvertToDateTime(this.txtAddingTime.Value);
            proComments.AlteringTime = base.ConvertToDateTime(this.txtAlteringTime.Value);
            proComments.Content = this.txtContent.Text;
            proComments.Email = this.txtEmail.Text;
            proComments.Ip = this.txtIp.Value;
            proComments.IsChecked = this.chkIsChecked.Checked;
            proComments.IsReplied = this.chkIsReplied.Checked;
            proComments.IsShielded = this.chkIsShielded.Checked;
            proComments.Languages = string.Empty;
            proComments.MemberId = this.txtMemberId.Value;
            // The selected option's value is the product AutoId set in BindData, converted with
            // base.ConvertToInt.
            proComments.ProId = base.ConvertToInt(this.ddlProId.Items[this.ddlProId.SelectedIndex].Value);
            // ReplierName receives the option value, which BindData set to the operator's
            // AccountId, not the displayed Name.
            proComments.ReplierName = this.ddlReplier.Items[this.ddlReplier.SelectedIndex].Value.Trim();
            proComments.ReplyingContent = this.txtReplyingContent.Text;
            proComments.ReplyingTime = base.ConvertToDateTime(this.txtReplyingTime.Value);
            proComments.ShieldReason = this.txtShieldReason.Text;
            proComments.Title = this.txtTitle.Text;

            base.AddAlert(Shop.AddProComment(proComments));
        }
    }
}
