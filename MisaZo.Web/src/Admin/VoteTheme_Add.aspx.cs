/*
 * Adds a vote theme. On binding, the sorting box is prefilled with Shop.GetMaxSortingValue for the
 * MisaZo_VoteTheme table in the operator's current language. The add handler turns the box text
 * into an int with Util.ChangeStrToInt and copies the theme text and open flag. It tags the record
 * with the same language and shows Shop.AddVoteTheme's result through AddAlert. Rights value 43
 * gates the page.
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

namespace MisaZo.Web.Admin
{
    public class _VoteTheme_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected CheckBox chkThemeOpen;
        protected TextBox txtSortingValue;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtThemeContent;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 43;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            VoteTheme myVoteTheme = new VoteTheme();
            myVoteTheme.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            myVoteTheme.ThemeContent = this.txtThemeContent.Text.Trim();
            myVoteTheme.ThemeOpen = this.chkThemeOpen.Checked;
            myVoteTheme.Languages = this.ReadOperatorCurrLanguage();
            this.AddAlert(Shop.AddVoteTheme(myVoteTheme), null);
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
            // This uses the same operator language as the add handler, so the suggested sorting
            // value comes from themes in the language the new theme will be stored under.
            this.txtSortingValue.Text = Shop.GetMaxSortingValue("MisaZo_VoteTheme", this.ReadOperatorCurrLanguage());
        }
    }
}
