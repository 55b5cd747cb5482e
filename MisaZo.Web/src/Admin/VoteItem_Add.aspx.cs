/*
 * Adds one or several vote items to a vote theme. BindData pre-fills the sorting value from
 * GetMaxSortingValue and fills ddlThemeId with vote themes. btnAdd_Click reads the sorting value,
 * theme, vote count and the operator's current language into one VoteItem, then adds it once for
 * each '|'-separated piece of the content text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class _VoteItem_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected DropDownList ddlThemeId;
        protected TextBox txtItemContent;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtVotingNum;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RequiredFieldValidator rfvVoteNum;
        protected TextBox txtSortingValue;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 47;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            VoteItem ObjInstance = new VoteItem();
            ObjInstance.SortingValue = MisaZo.Common.Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            ObjInstance.ThemeId = MisaZo.Common.Util.ChangeStrToInt(this.ddlThemeId.SelectedItem.Value.Trim());
            ObjInstance.VotingNum = MisaZo.Common.Util.ChangeStrToInt(this.txtVotingNum.Text.Trim());
            ObjInstance.Languages = base.ReadOperatorCurrLanguage();
            // Splitting on '|' yields one element when no '|' is present, so that case takes the
            // else branch. For example, "Yes|No|Maybe" yields three elements and three AddVoteItem
            // calls that reuse the same entity, changing only ItemContent.
            if (GetContentArray(this.txtItemContent.Text).Length > 1)
            {
                for (int i = 0; i < GetContentArray(this.txtItemContent.Text).Length; i++)
                {
                    // Pieces are stored untrimmed, while the single-item branch trims the whole
                    // text.
                    ObjInstance.ItemContent = GetContentArray(this.txtItemContent.Text)[i];
                    MisaZo.Logic.Shop.AddVoteItem(ObjInstance);
                }
                // AddAlert is given 1 after the loop instead of any AddVoteItem return value.
                base.AddAlert(1, null);
            }
            else
            {
                ObjInstance.ItemContent = this.txtItemContent.Text.Trim();
                base.AddAlert(MisaZo.Logic.Shop.AddVoteItem(ObjInstance), null);
            }
        }

        /// <summary>
        /// Empty pieces are kept: "A||B" yields three elements, the middle one empty.
        /// </summary>
        private string[] GetContentArray(string txtOriContent)
        {
            return txtOriContent.Split('|');
        }

        protected override void BindData()
        {
            // The sorting box starts with the string GetMaxSortingValue returns for the
            // MisaZo_VoteItem table in the operator's current language.
            this.txtSortingValue.Text = MisaZo.Logic.Shop.GetMaxSortingValue("MisaZo_VoteItem", base.ReadOperatorCurrLanguage());
            VoteTheme ObjInstance = new VoteTheme();
            ObjInstance.ColumnList = "[ThemeContent],[AutoId]";
            ObjInstance.PageIndex = 0;
            base.BindCtrlDDL(MisaZo.Logic.Shop.GetVoteTheme(ObjInstance), "ThemeContent", "AutoId", this.ddlThemeId);
        }
    }
}
