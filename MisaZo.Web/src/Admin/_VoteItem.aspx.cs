/*
 * Admin grid of vote items with a percentage for each item. By default it lists the items of the
 * theme from Shop.GetVoteOpenThemeId; after a search it uses the theme chosen in ddlThemeId.
 * PageDataSet counts rows for the same theme. BindData totals VotingNum into voteCount before
 * binding, so the grid's calls to GetPercent and HandleProgressBar can divide by it.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _VoteItem : BackPageParent
    {
        /// <summary>
        /// Starts at 0 on each request, because a new page instance handles each request; BindData
        /// adds each row's VotingNum to it.
        /// </summary>
        protected int voteCount = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 46;
            base.Page_Load(sender , e);
        }

        protected override DataSet DefaultDataSet()
        {
            VoteItem item = new VoteItem();
            item.PageIndex = PageIndex();
            item.PageSize = PageSize();
            item.ColumnList = "[AutoId],[ThemeId],[ItemContent],[VotingNum]";
            item.ThemeId = Shop.GetVoteOpenThemeId();

            return Shop.GetVoteItemByThemeId(item);
        }


        public string GetThemename(object ID)
        {
            // Expects the theme to exist; with no rows, Rows[0] throws.
            DataSet ds = Shop.GetVoteTheme(Util.ChangeStrToInt(ID.ToString()));

            return ds.Tables[0].Rows[0]["ThemeContent"].ToString();
        }

        protected override DataSet SearchDataSet()
        {
            VoteItem item = new VoteItem();
            item.PageIndex = PageIndex();
            item.PageSize = PageSize();
            item.ColumnList = "[AutoId],[ThemeId],[ItemContent],[VotingNum]";
            item.ThemeId = Util.ChangeStrToInt(ddlThemeId.SelectedValue.Trim());

            return Shop.GetVoteItemByThemeId(item);
        }

        protected override DataSet PageDataSet()
        {
            VoteItem item = new VoteItem();
            if (this.ViewState["search"] == null)
            {
                item.ColumnList = "count(*)";
                item.ThemeId =Shop.GetVoteOpenThemeId();
                return Shop.GetVoteItemByThemeId(item);
            }
            else
            {
                item.ColumnList = "count(*)";
                try
                {
                    item.ThemeId = Util.ChangeStrToInt(ddlThemeId.SelectedValue.Trim());
                }
                catch
                {
                    // If reading the dropdown throws, the count falls back to theme 0.
                    item.ThemeId = 0;
                }
                return Shop.GetVoteItemByThemeId(item);
            }
        }

        protected override void BindData()
        {
            DataSet keyDat = GetDataSet();

            if (keyDat.Tables.Count > 0)
            {

                // This loop must finish before DataBind below, because the grid's percentage
                // helpers read voteCount during binding.
                for (int i = 0; i < keyDat.Tables[0].Rows.Count; i++)
                {
                    voteCount += Util.ChangeStrToInt(keyDat.Tables[0].Rows[i]["VotingNum"].ToString());
                }

            }

            if (Util.CheckDataSet(keyDat))
            {
                if (Util.CheckDataSet(GetDataSet()))
                {
                    griVoteItem.DataSource = GetDataSet();
                    griVoteItem.DataBind();
                }
            }

            VoteTheme theme = new VoteTheme();
            theme.ColumnList = "[ThemeContent],[AutoId]";
            theme.PageIndex = 0;
            // Rebinding the theme list resets its selection, so the previous value is saved here
            // and restored only if that theme still exists.
            string selectedTheme = ddlThemeId.SelectedValue;
            BindCtrlDDL(Shop.GetVoteTheme(theme), "ThemeContent", "AutoId", ddlThemeId);
            if (ddlThemeId.Items.FindByValue(selectedTheme) != null)
                ddlThemeId.SelectedValue = selectedTheme;
        }

        protected override void CheckToShowOrHide()
        {
        }

        protected override int DeleteRecord(string paramStr)
        {
            VoteItem item = new VoteItem();
            item.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelVoteItem(item);
        }
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            DeleteInBatch(49, hidSelectAll.Value.ToString());
        }

        public string GetPercent(object objVotingNum)
        {
            // Expects a boxed int; DBNull or any other type makes the cast throw.
            int votingNum = (int)objVotingNum;

            decimal tmpNum = Util.ChangeStrToDecimal(votingNum.ToString());

            decimal tmpSum = voteCount;

            // A zero total returns "0.00%" instead of dividing by zero. Otherwise, 3 votes out of
            // 12 gives "25.00%".
            if (tmpSum == 0)
                return "0.00%";

            return (tmpNum / tmpSum * 100).ToString("0.00") + "%";
        }

        public string HandleProgressBar(object objVotingNum)
        {
            int votingNum = (int)objVotingNum;

            decimal tmpSum = voteCount;

            if (tmpSum == 0)
                return "0.00";

            // Same ratio without the percent sign, so 3 of 12 gives "25.00". An int divided by a
            // decimal yields a decimal, so no integer truncation occurs.
            return (votingNum / tmpSum * 100).ToString("0.00");
        }
    }
}
