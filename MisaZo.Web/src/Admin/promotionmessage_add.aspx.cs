/*
 * Creates a promotion message from the admin. BindData prefills the sort order with Shop's highest
 * sorting value for the promotion message table in the operator's language. The add button copies
 * the form into a PromotionMessage stamped with the current time and reports the result of
 * Shop.AddPromotionMessage through AddAlert.
 */
#region Using NameSpace

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Web.UI;
using MisaZo.Logic;

#endregion

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 促销讯息添加
    /// </summary>
    public partial class _PromotionMessage_Add : BackPageParent
    {
        #region Page_Load Event

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 55;

            base.Page_Load(sender, e);
        }

        #endregion

        #region Bind Data

        protected override void BindData()
        {
            // The table name and the operator's language are both passed, so the suggestion is
            // scoped to messages in that language; the operator can still overwrite the box before
            // saving.
            txtSortingValue.Text = Shop.GetMaxSortingValue("MisaZo_PromotionMessage", this.ReadOperatorCurrLanguage());
        }

        #endregion

        #region Add Event

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            PromotionMessage _promotionMessage = new PromotionMessage();
            _promotionMessage.AddingTime = System.DateTime.Now;
            _promotionMessage.IsPublished = chkIsPublished.Checked;
            _promotionMessage.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            _promotionMessage.Title = txtTitle.Text.Trim();
            _promotionMessage.Languages = this.ReadOperatorCurrLanguage();
            _promotionMessage.Content = txtContent.Value.Trim();
            _promotionMessage.Remarks = txtRemarks.Text.Trim();

            this.AddAlert(Shop.AddPromotionMessage(_promotionMessage));
        }

        #endregion

    }
}
