/*
 * Edits one article. The dropdown is filled with the open article types, and the article named by
 * the AutoId query value fills the title, the type and the rich-text editor. The edit button
 * rebuilds an Article from those controls and hands the save result to MsgBox.EditAlert. Rights
 * are checked as ArticleManage: through base.Page_Load on the first request and through
 * CheckRightsOnPostBack on postbacks.
 */
using System;
using System.Data;
using MisaZo.Config;
using MisaZo.Common;
using System.Data.SqlClient;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Article_Edit :BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = (int)AdminRights.ArticleManage;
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
            // Only types with IsOpen set are listed, from page index 0 and with all columns; each
            // item shows TypeName and carries the type's AutoId as its value.
            MisaZo.Entity.ArticleType _categoryEntity = new MisaZo.Entity.ArticleType();
            _categoryEntity.ColumnList = "*";
            _categoryEntity.PageIndex = 0;
            _categoryEntity.IsOpen = true;
            BindCtrlDDL(MisaZo.Logic.Shop.GetArticleOpenType(_categoryEntity), "TypeName", "AutoId", ddlArticleType);
        }
        protected override void BindData()
        {
            int _categoryId = GetPageParamsAndToInt("AutoId");
            if (_categoryId != PageParamReadErrorParams)
            {
                using (DataSet ds = MisaZo.Logic.Shop.GetArticle(_categoryId))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        lblAutoId.Text = dr["AutoId"].ToString();
                        // The TypeId is looked for among the items BindExtraData put in the list,
                        // and only open types are there, so a closed type has no item to select.
                        SetSelectedItem(ddlArticleType, dr["TypeId"].ToString());
                        txtCatName.Text = dr["Title"].ToString();
                        txtContent.Value = dr["Content"].ToString();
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

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            MisaZo.Entity.Article _articleEntity = new MisaZo.Entity.Article();
            _articleEntity.AutoId = lblAutoId.Text.Trim().ChangeStrToInt();
            _articleEntity.Content = txtContent.Value.Trim();
            _articleEntity.Title = txtCatName.Text.Trim();
            // The selected value is a type AutoId, because BindExtraData used AutoId as the value
            // field.
            _articleEntity.TypeId = ddlArticleType.SelectedValue.Trim().ChangeStrToInt();
            MisaZo.Common.MsgBox.EditAlert(MisaZo.Logic.Shop.EditArticle(_articleEntity), null);
        }
    }
}
