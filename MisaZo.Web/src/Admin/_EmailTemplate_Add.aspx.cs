/*
 * Adds an email template from the name, editor content and symbol notes the operator enters, and
 * reports the outcome through the base page's add alert.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
	/// <summary>
	///邮箱模板添加
	/// </summary>
    public partial class _EmailTemplate_Add : BackPageParent
    { 
        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 35;
            base.Page_Load(sender, e);
        }


        #region 执行添加
        /// <summary>
        /// 执行添加
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // The template content is read from the editor's Value, while the other two fields use
            // Text, and none of the three is trimmed.
            EmailTemplate template = new EmailTemplate();
            template.SymbolIntroduction = this.txtSymbolIntroduction.Text;
            template.TemplateContent = this.txtTemplateContent.Value;
            template.TemplateName = this.txtTemplateName.Text;
            // The result of AddEmailTemplate goes straight to AddAlert, which decides what message
            // the operator sees.
            base.AddAlert(Logic.Shop.AddEmailTemplate(template));
        }
        #endregion

    }
}
