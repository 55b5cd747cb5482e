/*
 * Shows the results of the vote theme given by GetVoteOpenThemeId. FetchData loads that theme's
 * items, sums VotingNum into voteCount and binds the items to rpVote. HandleProgressBar and
 * GetPercent turn one item's count into a percentage of voteCount, so FetchData must have run
 * before either is used.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Web
{
    public partial class VoteResult : System.Web.UI.Page
    {
        protected string theme = string.Empty;
        protected int voteCount = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FetchData();
            }
        }

        private void FetchData()
        {
            VoteItem voteItem = new VoteItem();
            voteItem.ColumnList = "[ItemContent],[VotingNum],[VotingNum],[VotingNum]";
            voteItem.ThemeId = Logic.Shop.GetVoteOpenThemeId();
            voteItem.PageIndex = 0;
            DataSet dsVoteItem = Logic.Shop.GetVoteItemByThemeId(voteItem);
            // Only the first table is summed. A result with no tables leaves voteCount at 0, and
            // then both helpers return zero.
            if (dsVoteItem.Tables.Count > 0)
            {
                for (int i = 0; i < dsVoteItem.Tables[0].Rows.Count; i++)
                {
                    voteCount += Util.ChangeStrToInt(dsVoteItem.Tables[0].Rows[i]["VotingNum"].ToString());
                }
            }
            rpVote.DataSource = dsVoteItem;
            rpVote.DataBind();
        }
        public string HandleProgressBar(object objVotingNum)
        {
            // The argument must be a boxed int, or the cast throws.
            int votingNum = (int)objVotingNum;
            if (voteCount == 0)
            {
                return "0.00";
            }
            decimal progressNum = voteCount;
            // Dividing by a decimal keeps the fraction: 3 votes out of 8 gives 37.50.
            return (votingNum / progressNum * 100).ToString("0.00");
        }

        public string GetPercent(object objVotingNum)
        {
            int votingNum = (int)objVotingNum;
            if (voteCount == 0)
            {
                return "0.00%";
            }
            decimal votingNumDecimal = Util.ChangeStrToDecimal(votingNum.ToString());
            decimal progressNum = voteCount;
            return (votingNumDecimal / progressNum * 100).ToString("0.00") + "%";
        }
    }
}
