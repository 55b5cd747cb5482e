/*
 * Adds a help category for the operator's current language. BindData prefills the sort value from
 * Shop.GetMaxSortingValue on the MisaZo_HelpType table, and the click handler saves the name, sort
 * value and language through Shop.AddHelpType.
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
using FredCK.FCKeditorV2;


namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 添加帮助类型页
    /// </summary>
    public partial class _HelpType_Add : MisaZo.Web.UI.BackPageParent
    {
        /// <summary>
        /// 加载页面
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 83;

            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            HelpType help = new HelpType();
            // The same operator language is used as in BindData, so the prefilled sort value
            // belongs to the language the new type is saved under.
            help.Languages = this.ReadOperatorCurrLanguage();
            help.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            help.TypeName = txtTypeName.Text.Trim();
            this.AddAlert(Shop.AddHelpType(help));
        }

        #region 重写绑定数据方法
        /// <summary>
        /// 重写绑定数据方法
        /// </summary>
        protected override void BindData()
        {
            this.txtSortingValue.Text = Shop.GetMaxSortingValue("MisaZo_HelpType", this.ReadOperatorCurrLanguage());
        }
        #endregion
    }
}
