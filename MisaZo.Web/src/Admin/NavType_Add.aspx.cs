/*
 * Adds a navigation entry from the form, with rich content from the FCKeditor control and the
 * operator's current language. BindData prefills the sort field for the nav type table.
 * btnAdd_Click sends the entity to Shop.AddNavType and reports the result through base.AddAlert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
    public partial class _NavType_Add :BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e) 
        {
            base.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 106;
            base.Page_Load(sender, e);

        }


        //---新增记录---
        #region 新增记录
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            NavType entity = new NavType();

            entity.IsPublished = chkIsPublished.Checked;
            entity.Languages = base.ReadOperatorCurrLanguage();
            entity.NavName = txtNavName.Text.Trim();
            entity.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            entity.UrlToNav = this.txtUrlToNav.Text.Trim();
            // chkIsInner is an HTML input checkbox while chkIsPublished is a web control, yet both
            // expose Checked.
            entity.IsInner = this.chkIsInner.Checked;
            // The editor's Value holds the entered markup, which is put on the entity unchanged.
            entity.Content = this.FCKeditor1.Value;

            base.AddAlert(Shop.AddNavType(entity), null);

        }
        #endregion

        #region 绑定数据
        protected override void BindData()
        {
            //在这里绑定程序计算出的最大排序值
            //计算出目前数据表中新闻排序数字最大值并加1赋予new edit
            this.txtSortingValue.Text = Shop.GetMaxSortingValue("MisaZo_NavType", base.ReadOperatorCurrLanguage());



        }
        #endregion
    }
}
