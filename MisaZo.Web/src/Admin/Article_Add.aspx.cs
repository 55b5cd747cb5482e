/*
 * Admin page for adding an article. After the rights check it fills the article-type list with
 * open types. The add button saves the title, the editor content and the chosen type through
 * Shop.AddArticle and shows the result as an alert.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Article_Add : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 184;

            // The base Page_Load runs only on first load; postbacks only re-check rights through
            // CheckRightsOnPostBack.
            if (!IsPostBack)
            {
                base.Page_Load(sender, e);
            }
            else
            {
                CheckRightsOnPostBack();
            }
        }

        protected override void BindExtraData()
        {
            ArticleType at = new ArticleType();
            at.ColumnList = "*";
            at.PageIndex = 0;
            at.IsOpen = true;
            BindCtrlDDL(Shop.GetArticleOpenType(at), "TypeName", "AutoId", ddlArticleType);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Article art = new Article();
            art.Content = txtContent.Value.Trim();
            art.Title = txtCatName.Text.Trim();
            // The dropdown's value field is AutoId, so this is the chosen type's id.
            art.TypeId = Util.ChangeStrToInt(ddlArticleType.SelectedValue.Trim());
            MsgBox.AddAlert(Shop.AddArticle(art));

        }
    }
}
