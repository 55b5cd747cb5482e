/*
 * Edits one article category. On the first request, the row named by the AutoId query value fills
 * the form. On postback, the edit button sends the form to the shop logic and reports the outcome.
 * The id reaches the postback through lblAutoId, whose text is kept in view state; the query is
 * not read again.
 */
using System;
using System.Data;
using MisaZo.Config;
using MisaZo.Common;
using System.Data.SqlClient;
using MisaZo.Entity;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_ArticleType_Edit :BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both rights settings are assigned before either branch below, so whichever rights
            // check runs next sees the ArticleManage requirement.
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
        protected override void BindData()
        {
            // A missing or unreadable AutoId compares equal to PageParamReadErrorParams and leads
            // to the error tip instead of a lookup.
            int _categoryId = GetPageParamsAndToInt("AutoId");
            if (_categoryId != PageParamReadErrorParams)
            {
                using (DataSet ds = MisaZo.Logic.Shop.GetArticleType(_categoryId))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        lblAutoId.Text = dr["AutoId"].ToString();
                        txtCatName.Text = dr["TypeName"].ToString();
                        ckbIsOpen.Checked = dr["IsOpen"].ToString().ChangeStrToBool();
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
            ArticleType _types = new ArticleType();
            _types.TypeName = txtCatName.Text.Trim();
            _types.IsOpen = ckbIsOpen.Checked;
            _types.AutoId = lblAutoId.Text.Trim().ChangeStrToInt();
            // Above zero means saved, -1 means the update failed and -2 means the category name is
            // a duplicate; any other value, such as 0, shows no message at all.
            int reultFlag = MisaZo.Logic.Shop.EditArticleType(_types);
            if (reultFlag > 0)
            {
                Alert(0, "更新成功！");
            }
            else
            {
                if (reultFlag == -1)
                {
                    Alert(-1, "更新失败！");
                }
                else if (reultFlag == -2)
                {
                    Alert(-1, "类别名称重复！");
                }
            }
        }
    }
}
