/*
 * Edits one customer email template, gated by rights value 36. BindData loads the template named
 * by the autoid parameter. It fills the name, the rich-text content, the symbol notes, and
 * read-only labels for the id and timestamps. btnEdit_Click reads autoid from the request again,
 * not from ViewState, and stamps AlteringTime with the server's current time. It then passes
 * Shop.EditEmailTemplate's result to EditAlert.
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
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 修改Email模版
    /// </summary>
    public partial class _EmailTemplate_Edit : BackPageParent
    {
        /// <summary>
        /// 页面载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 36;//需用该页面将客户Email邮件模版的权限值选项填上
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 数据绑定方法
        /// </summary>
        protected override void BindData()
        {
            // When autoid cannot be read, the form is left empty and no tip is shown.
            int id = GetPageParamsAndToInt("autoid");
            if (id != PageParamReadErrorParams)
            {
                DataSet ds = Shop.GetEmailTemplate(id);
                // Only the first row is used. An empty result also leaves the form blank.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    txtSymbolIntroduction.Text = dr["SymbolIntroduction"].ToString();
                    txtTemplateContent.Value = dr["TemplateContent"].ToString();
                    txtTemplateName.Text = dr["TemplateName"].ToString();
                    ViewState["AutoId"] = dr["AutoId"].ToString();
                    lblAddingTime.Text = dr["AddingTime"].ToString();
                    lblAlteringTime.Text = dr["AlteringTime"].ToString();
                    lblAutoId.Text = dr["AutoId"].ToString();
                }
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            EmailTemplate model = new EmailTemplate();
            // The id comes from the query parameter, so the postback URL must still carry autoid.
            model.AutoId = GetPageParamsAndToInt("autoid");
            // lblAlteringTime still shows the previous value until the page is loaded again.
            model.AlteringTime = DateTime.Now;
            model.SymbolIntroduction = txtSymbolIntroduction.Text;
            // The FCKeditor's Value holds the edited content as HTML, and it is saved untrimmed.
            model.TemplateContent = txtTemplateContent.Value;
            model.TemplateName = txtTemplateName.Text;
            EditAlert(Shop.EditEmailTemplate(model));
        }
    }
}
