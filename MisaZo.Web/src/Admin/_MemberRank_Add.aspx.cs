/*
 * Admin form that creates a member rank from the entered values and passes it to
 * Shop.AddMemberRank. BindData prefills the sorting value from the current maximum for the
 * operator's language. The click handler copies each field into a new MemberRank, running the
 * numeric texts through conversion helpers first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 类名：[MemberRank]添加页面
    /// </summary>
    public class _MemberRank_Add : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtRandName;
        protected RequiredFieldValidator rfvRankName;
        protected TextBox txtNeedResumingMoney;
        protected RequiredFieldValidator rfvConsumeNum;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtNeedPointsNum;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox txtDiscount;
        protected RequiredFieldValidator rfvDiscount;
        protected RegularExpressionValidator revDiscount;
        protected TextBox txtSortingValue;
        protected RequiredFieldValidator rfvSortingValue;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtRemarks;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights flag and value are assigned before base.Page_Load is called, so they are
            // already set when the base load runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 39;
            base.Page_Load(sender, e);
        }

        #region 控件事件
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            MemberRank MemberRank = new MemberRank();
            MemberRank.Discount = Util.ChangeStrToDecimal(txtDiscount.Text);
            MemberRank.NeedConsumingMoney = Util.ChangeStrToDecimal(txtNeedResumingMoney.Text);
            MemberRank.RankName = txtRandName.Text;
            MemberRank.Remarks = txtRemarks.Text;
            // Languages ties the new rank to the operator's current language, the same key that
            // BindData uses for the sorting-value lookup.
            MemberRank.Languages = ReadOperatorCurrLanguage();
            // Every rank added here gets this fixed rights list; it is not taken from the form.
            MemberRank.RightsList = "-1|-2";
            MemberRank.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text);
            MemberRank.NeedPointsNum = ChangeStrToInt(txtNeedPointsNum.Text);

            // AddAlert receives the result of AddMemberRank, so the message shown depends on what
            // that call returns.
            AddAlert(MisaZo.Logic.Shop.AddMemberRank(MemberRank), null);
        }
        #endregion

        protected override void BindData()
        {
            // The table name and the language scope the maximum lookup, so the suggested sorting
            // value is worked out per language.
            txtSortingValue.Text = MisaZo.Logic.Shop.GetMaxSortingValue("MisaZo_MemberRank", ReadOperatorCurrLanguage());
        }
    }
}
