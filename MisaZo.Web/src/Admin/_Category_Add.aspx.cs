/*
 * Admin form that adds one product category for the operator's current language. On first load
 * base.Page_Load runs. BindExtraData fills the parent-category list and the attribute-copy list,
 * and BindData pre-fills the sort value. Postbacks only recheck rights. btnAdd_Click turns the
 * form into a Category entity and reports the result of AddCategory through AddAlert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;



namespace MisaZo.Web.Admin
{
    public partial class _Category_Add : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 6;

            // The base Page_Load runs only on the first request; postbacks skip it and call
            // CheckRightsOnPostBack instead.
            if (!IsPostBack)
            {
                //父类中已经绑定了父商品
                base.Page_Load(sender, e);
            }
            else
            {
                CheckRightsOnPostBack();
            }

        }
        protected override void BindExtraData()
        {          
            // Fills ddlParentId with categories. The attribute-copy list then shows each
            // category's CatName as text and holds its SelfAttribute as value.
            Logic.Shop.GetCategory(ddlParentId);

            //新增自定义属性到类别设置中,一个类别设置模块也需要绑定自定义属性列表
            BindCtrlHTMLDDL(Logic.Shop.GetAttributedCategory(), "CatName", "SelfAttribute", ddlCopyCustomAttributes);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            MisaZo.Entity.Category cat = new MisaZo.Entity.Category();
            cat.CatName = txtCatName.Text.Trim();
            // Parent id rule: if top-level is ticked, the parent is 0. Otherwise an empty parent
            // list also gives 0, the placeholder entry aborts with an alert, and any other entry's
            // value is parsed as the parent id.
            if (!cbxTopCat.Checked)
            {   //防止将类别修改为父子关系的下级
                if (ddlParentId.Items.Count > 0)
                {
                    if (ddlParentId.Items[ddlParentId.SelectedIndex].Text.Trim().Equals("选择商品分类"))
                    {
                        AddAlert(-1, "请选择类别后继续");
                        return;
                    }
                    cat.ParentId = Util.ChangeStrToInt(ddlParentId.Items[ddlParentId.SelectedIndex].Value.Trim());
                }
                else
                {
                    cat.ParentId = 0;
                }
            }
            else
            {
                cat.ParentId = 0;
            }

            cat.AddingTime = System.DateTime.Now;
            cat.IsPublished = this.chkCatIsPublished.Checked;
            cat.Remarks = txtCatRemarks.Text.Trim();
            // Custom attributes are taken from the hidden field, not from a visible control.
            cat.SelfAttribute = hidVal.Value.Trim();

            cat.SortingValue = Util.ChangeStrToInt(txtCatSortValue.Text.Trim());
            cat.Languages = this.ReadOperatorCurrLanguage();
            AddAlert(Logic.Shop.AddCategory(cat),null);
        }
        protected override void BindData()
        {            
            // Pre-fills the sort box with GetMaxSortingValue for the category table in the current
            // language.
            txtCatSortValue.Text = Logic.Shop.GetMaxSortingValue("MisaZo_Category",this.ReadOperatorCurrLanguage());
        }
    }
}
