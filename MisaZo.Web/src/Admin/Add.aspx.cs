/*
 * Creates a navigation item from the admin form. Page_Load sets the rights requirement and then
 * hands over to the base page. BindData fills the category list with the AutoId and NavName
 * columns of the nav types. The add button builds a NavItems record from the editor text, the
 * published flag, the operator's current language and the chosen category id, and passes the logic
 * layer's result to AddAlert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    public class _NavItems_Add : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected DropDownList ddlHelpTypeId;
        protected FredCK.FCKeditorV2.FCKeditor txtContent;
        protected CheckBox chkIsPublished;
        protected Button btnAdd;

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The rights fields are set before the base Page_Load call, so both values are already
            // in place when the base handler runs.
            IsNeedCheckRights = true;
            //设置操作权限(代表所有相关的操作查看 添加 编辑 删除等权限)
            BrowerRightsIntValue = 91;

            base.Page_Load(sender, e);
        }
        
        /// <summary>
        /// 增加按钮的处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            NavItems model = new NavItems();
            model.Content = this.txtContent.Value.Trim();
            model.IsPublished = chkIsPublished.Checked;
            model.Languages = base.ReadOperatorCurrLanguage();
            // The category dropdown carries the AutoId column as its value, so the selected value
            // is the nav type id stored in navID.
            model.navID = Util.ChangeStrToInt(ddlHelpTypeId.SelectedValue.Trim());

            AddAlert(Shop.AddNavItems(model));
        }

        /// <summary>
        /// 导航类别下拉列表
        /// </summary>
        protected override void BindData()
        {
            NavType nav = new NavType();
            nav.ColumnList = "[AutoId],[NavName]";
            nav.PageIndex = 0;
            BindCtrlDDL(Shop.GetNavType(nav), "NavName", "AutoId", ddlHelpTypeId);
        }
    }
}
