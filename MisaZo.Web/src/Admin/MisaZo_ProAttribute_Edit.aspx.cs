/*
 * Admin page that edits one product attribute, chosen by the AutoId page parameter. Page_Load sets
 * rights value 9 and then runs the base load. BindData loads the attribute row and copies its
 * fields into the form, selecting the radio items that match stored values and showing the
 * category path. The edit button rebuilds a ProAttribute entity from the form under the same
 * AutoId and reports the result of Shop.EditProAttribute through EditAlert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

//项目中要自己添加引用
using MisaZo.Web.UI;

using MisaZo.Logic;
namespace MisaZo.Web.Admin
{
    public class MisaZo_ProAttribute_Edit : MisaZo.Web.UI.BackPageParent
    {
        //页面加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;//检查是否已有此页面的访问权限，默认为true
            this.BrowerRightsIntValue = 9; //具体控制这个页面的权限值，0或不设置则会根据页面的文件名称从数据库检查该页面的权限
            base.Page_Load(sender, e);
        }


        //首次加载时进行数据绑定
        protected override void BindData()
        {
            int iAutoId = GetPageParamsAndToInt("AutoId");
            // An AutoId of 0 or less skips loading and leaves the form empty. A data set that
            // fails CheckDataSet does the same.
            if (iAutoId > 0)
            {
                System.Data.DataSet ds = MisaZo.Logic.Shop.GetProAttribute(iAutoId);
                if (CheckDataSet(ds))
                {
                    System.Data.DataRow dr = ds.Tables[0].Rows[0];
                    this.txtAttrName.Text = dr["AttrName"].ToString();
                    this.hidCatId.Value = dr["CatId"].ToString();

                    string strItemValue = dr["AttrType"].ToString();
                    // Selects each rblType item whose value equals the stored AttrType; the other
                    // radio lists use SetSelectedItem instead.
                    for (int i = 0; i < rblType.Items.Count; i++)
                    {
                        if (strItemValue == rblType.Items[i].Value)
                        {
                            this.rblType.Items[i].Selected = true;
                        }
                    }

                    SetSelectedItem(rblIsRequired, dr["IsRequired"].ToString());
                    SetSelectedItem(rbOptionalPurchase, dr["OptionalPurchase"].ToString());
                    SetSelectedItem(rblFrontChooseMode, dr["FrontChooseMode"].ToString());
                    this.txtSortingValue.Text = dr["SortingValue"].ToString();
                    this.txtOptionalValue.Text = dr["OptionalValue"].ToString();
                    // The name box shows the category navigation path for CatId with segments
                    // joined by ">>". hidCatId keeps the numeric id that the edit posts back.
                    this.txtCatName.Value = MisaZo.Logic.Shop.GetCategoryNavigation(BackPageParent.ChangeStrToInt(dr["CatId"].ToString()), ">>", false);
                }
            }
        }


        #region 控件Id
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtAttrName;
        protected System.Web.UI.HtmlControls.HtmlInputText txtCatName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCatId;
        protected System.Web.UI.WebControls.RadioButtonList rblType;
        protected System.Web.UI.WebControls.RadioButtonList rblFrontChooseMode;
        protected System.Web.UI.WebControls.RadioButtonList rbOptionalPurchase;
        protected System.Web.UI.WebControls.RadioButtonList rblIsRequired;
        protected System.Web.UI.WebControls.TextBox txtSortingValue;
        protected System.Web.UI.WebControls.TextBox txtOptionalValue;
        protected System.Web.UI.WebControls.Button btnEdit;

        #endregion
        //按钮修改按钮
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            MisaZo.Entity.ProAttribute entity = new MisaZo.Entity.ProAttribute();
            entity.AutoId = base.GetPageParamsAndToInt("AutoId");
            entity.AttrName = this.txtAttrName.Text.ToString();
            entity.AttrType = BackPageParent.ChangeStrToInt(this.rblType.SelectedValue.ToString());
            // The category is taken from the hidden field, not from the visible name box.
            entity.CatId = BackPageParent.ChangeStrToInt(this.hidCatId.Value);
            entity.SortingValue = BackPageParent.ChangeStrToInt(this.txtSortingValue.Text.ToString());
            entity.IsRequired = ChangeStrToBool(this.rblIsRequired.SelectedValue.ToString());
            entity.OptionalValue = this.txtOptionalValue.Text.ToString();
            //前台筛选展示方式
            entity.FrontChooseMode = int.Parse(this.rblFrontChooseMode.SelectedValue.ToString());
            entity.OptionalPurchase = ChangeStrToBool(this.rbOptionalPurchase.SelectedValue.ToString());
            EditAlert(MisaZo.Logic.Shop.EditProAttribute(entity), null);
        }

        
    }
}
