/*
 * Edits one vote item. BindData fills the theme list and then loads the item named by the AutoId
 * page parameter. Save takes the id from the label, which BindData filled, so the label must hold
 * the loaded item's id when the operator clicks edit.
 */
using System;
using System.Data;
using MisaZo.Common;
using MisaZo.Web.UI;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 投票选项编辑
    /// </summary>
    public partial class _VoteItem_Edit : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 48;
            // The base load runs on every request and checks the rights each time; BindData fills
            // the form only on the first one, so a postback keeps the values the operator typed.
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 执行编辑
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // The number fields are converted with Util.ChangeStrToInt after trimming. The theme
            // id comes from the selected value in the theme list.
            VoteItem item = new VoteItem();
            item.VotingNum = Util.ChangeStrToInt(this.txtVotingNum.Text.Trim());
            item.ThemeId = Util.ChangeStrToInt(this.ddlNewTheme.SelectedValue.Trim());
            item.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            item.ItemContent = this.txtItemContent.Text.Trim();
            // The id is read from the label filled in BindData rather than from the page parameter
            // again.
            item.AutoId = Util.ChangeStrToInt(this.lblAutoId.Text.Trim());
            base.EditAlert(Logic.Shop.EditVoteItem(item));
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
            // All themes are requested with PageIndex set to 0, and their content and id become
            // the text and value of the list's items.
            VoteTheme theme = new VoteTheme();
            theme.ColumnList = "[ThemeContent],[AutoId]";
            theme.PageIndex = 0;
            base.BindCtrlDDL(Logic.Shop.GetVoteTheme(theme), "ThemeContent", "AutoId", this.ddlNewTheme);
            // The parameter is read and converted. The base page's PageParamReadErrorParams value
            // marks a failed read, and that case shows the read-error tip instead of a form.
            int autoId = base.GetPageParamsAndToInt("AutoId");
            if (autoId != PageParamReadErrorParams)
            {
                using (DataSet GetVoteItemInfo = Logic.Shop.GetVoteItem(autoId))
                {
                    // If the id was read but no row comes back, NonDataTip is shown and the fields
                    // stay empty.
                    if (GetVoteItemInfo.Tables[0].Rows.Count > 0)
                    {
                        DataRow info = GetVoteItemInfo.Tables[0].Rows[0];
                        this.lblAutoId.Text = info["AutoId"].ToString();
                        this.txtItemContent.Text = info["ItemContent"].ToString();
                        this.txtSortingValue.Text = info["SortingValue"].ToString();
                        this.txtVotingNum.Text = info["VotingNum"].ToString();
                        // The theme is selected after the list was filled above, so the item's
                        // ThemeId can be matched to a list value.
                        base.SetSelectedItem(this.ddlNewTheme,info["ThemeId"].ToString());
                    }
                    else
                        base.NonDataTip();
                }
            }
            else
                base.PageParamReadErrorTip();
        }

    }
}
