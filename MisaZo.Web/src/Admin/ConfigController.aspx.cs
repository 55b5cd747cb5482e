/*
 * Lets an admin edit the shop's single site-wide configuration record. BindData reads the first
 * row of the configuration table and copies each column into a text box or checkbox. btnEdit_Click
 * reverses that mapping: it packs every control into a fresh ConfigController entity, saves it
 * through Shop.EditConfigController, reports the result, then calls Global.GetCachedData for the
 * operator's language. The two methods must stay in step, because a column shown in BindData but
 * not assigned in btnEdit_Click would be sent with whatever default the new entity holds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// Derives from BackPageParent, and BindData is an override, so the base class decides when
    /// loading runs.
    /// </summary>
    public class _ConfigController : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        /// <summary>
        /// Each checkbox maps one-to-one to a boolean column of the configuration row. BindData
        /// sets Checked from the column text, and btnEdit_Click copies Checked into the entity
        /// property of the same name.
        /// </summary>
        protected CheckBox chkIsAutoUpdating;
        protected CheckBox chkIsMustVerify;
        protected CheckBox chkIsNeedEnroll;
        protected CheckBox chkIsShowShopNotice;
        protected CheckBox chkIsMagazineSubscribeOpen;
        protected CheckBox chkSubscribeConfirm;
        protected CheckBox chkUnsubscribeConfirmOpen;
        protected CheckBox chkUnsubscribeType;
        protected CheckBox chkVoteSystemOpen;
        protected CheckBox chkInvoiceOpen;
        protected CheckBox chkReceivingTime;
        protected CheckBox chkUserUpgradeOpen;
        protected CheckBox chkCouponOpen;
        protected CheckBox chkPointConversionOpen;
        protected CheckBox chkDepositsConversionOpen;
        protected CheckBox chkUserPaymentOpen;
        protected CheckBox chkUIRightClickOpen;
        protected CheckBox chkLoginMistakeLimitsOpen;
        protected CheckBox chkFriendsLinkOpen;
        protected CheckBox chkTransferToShopPageOpen;
        protected CheckBox chkMemberUpgradePattern;
        protected CheckBox chkCommentOpen;
        protected CheckBox chkIsSiteOpen;
        protected CheckBox chkMessageLeavingOpen;
        protected CheckBox chkIsRecommendOpen;
        protected CheckBox chkIsPromotionOpen;
        /// <summary>
        /// The numeric settings are edited as text. On load the raw column text is shown as it is,
        /// and on save Util.ChangeStrToInt turns each value into an int.
        /// </summary>
        protected TextBox txtRecommendedPointNum;
        protected RegularExpressionValidator revRecommendPoints;
        protected TextBox txtPromotionPointNum;
        protected RegularExpressionValidator revPopulatePoints;
        protected TextBox txtUserPaymentTime;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtReceivingAddCeiling;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        /// <summary>
        /// Saved as CloseReason after trimming leading and trailing white space.
        /// </summary>
        protected TextBox txtCloseReason;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Turns on the rights check and sets this page's rights value. Both assignments come
            // before base.Page_Load, so they are already in place when the base handler runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 102;
            base.Page_Load(sender, e);
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // A new entity is filled from every control, so the save carries the complete
            // configuration, not only the fields the operator changed.
            ConfigController config = new ConfigController();
            config.CloseReason = txtCloseReason.Text.Trim();
            config.CommentOpen = chkCommentOpen.Checked;
            config.CouponOpen = chkCouponOpen.Checked;
            config.DepositsConversionOpen = chkDepositsConversionOpen.Checked;
            config.FriendsLinkOpen = chkFriendsLinkOpen.Checked;
            config.InvoiceOpen = chkInvoiceOpen.Checked;
            config.IsAutoUpdating = chkIsAutoUpdating.Checked;
            config.IsMagazineSubscribeOpen = chkIsMagazineSubscribeOpen.Checked;
            config.IsMustVerify = chkIsMustVerify.Checked;
            config.IsNeedEnroll = chkIsNeedEnroll.Checked;
            config.IsPromotionOpen = chkIsPromotionOpen.Checked;
            config.IsRecommendOpen = chkIsRecommendOpen.Checked;
            config.IsShowShopNotice = chkIsShowShopNotice.Checked;
            config.IsSiteOpen = chkIsSiteOpen.Checked;
            // The language comes from the operator's current setting, not from a control. The same
            // value later selects which cached entry is requested.
            config.Languages = this.ReadOperatorCurrLanguage();
            config.LoginMistakeLimitsOpen = chkLoginMistakeLimitsOpen.Checked;
            config.MemberUpgradePattern = chkMemberUpgradePattern.Checked;
            config.MessageLeavingOpen = chkMessageLeavingOpen.Checked;
            config.PointConversionOpen = chkPointConversionOpen.Checked;
            // What ChangeStrToInt yields for blank or non-numeric text is decided inside Util, not
            // on this page.
            config.PromotionPointNum = Util.ChangeStrToInt(txtPromotionPointNum.Text.Trim());
            config.ReceivingAddCeiling = Util.ChangeStrToInt(txtReceivingAddCeiling.Text.Trim());
            config.ReceivingTime = chkReceivingTime.Checked;
            config.RecommendedPointNum = Util.ChangeStrToInt(txtRecommendedPointNum.Text.Trim());
            config.SubscribeConfirm = chkSubscribeConfirm.Checked;
            config.TransferToShopPageOpen = chkTransferToShopPageOpen.Checked;
            config.UIRightClickOpen = chkUIRightClickOpen.Checked;
            config.UnsubscribeConfirmOpen = chkUnsubscribeConfirmOpen.Checked;
            config.UnsubscribeType = chkUnsubscribeType.Checked;
            config.UserPaymentOpen = chkUserPaymentOpen.Checked;
            config.UserPaymentTime = Util.ChangeStrToInt(txtUserPaymentTime.Text);
            config.UserUpgradeOpen = chkUserUpgradeOpen.Checked;
            config.VoteSystemOpen = chkVoteSystemOpen.Checked;

            // The save result goes straight to EditAlert, with null as the second argument.
            this.EditAlert(Shop.EditConfigController(config), null);
            // Runs only after the save, so the cache request follows the stored change. The key
            // "ConfigController" and config.Languages pick the entry, and true is passed as the
            // third argument.
            MisaZo.Config.Global.GetCachedData("ConfigController", config.Languages, true);
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
            // ColumnList "*" asks for every column, because all of them are mapped to controls
            // below.
            ConfigController config = new ConfigController();
            config.ColumnList = "*";
            using (DataSet ds = Shop.GetConfigcontroller(config))
            {
                // With no configuration row, the controls keep their initial values and no message
                // is shown.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is used, so the configuration is handled as a single
                    // record.
                    DataRow dr = ds.Tables[0].Rows[0];
                    txtCloseReason.Text = dr["CloseReason"].ToString();
                    txtPromotionPointNum.Text = dr["PromotionPointNum"].ToString();
                    txtReceivingAddCeiling.Text = dr["ReceivingAddCeiling"].ToString();
                    txtRecommendedPointNum.Text = dr["RecommendedPointNum"].ToString();
                    txtUserPaymentTime.Text = dr["UserPaymentTime"].ToString();

                    // Boolean columns are read as strings with ToString and turned back into bools
                    // by this.ChangeStrToBool before setting each checkbox.
                    chkCommentOpen.Checked = this.ChangeStrToBool(dr["CommentOpen"].ToString());
                    chkCouponOpen.Checked = this.ChangeStrToBool(dr["CouponOpen"].ToString());
                    chkDepositsConversionOpen.Checked = this.ChangeStrToBool(dr["DepositsConversionOpen"].ToString());
                    chkFriendsLinkOpen.Checked = this.ChangeStrToBool(dr["FriendsLinkOpen"].ToString());
                    chkInvoiceOpen.Checked = this.ChangeStrToBool(dr["InvoiceOpen"].ToString());
                    chkIsAutoUpdating.Checked = this.ChangeStrToBool(dr["IsAutoUpdating"].ToString());
                    chkIsMagazineSubscribeOpen.Checked = this.ChangeStrToBool(dr["IsMagazineSubscribeOpen"].ToString());
                    chkIsMustVerify.Checked = this.ChangeStrToBool(dr["IsMustVerify"].ToString());
                    chkIsNeedEnroll.Checked = this.ChangeStrToBool(dr["IsNeedEnroll"].ToString());
                    chkIsPromotionOpen.Checked = this.ChangeStrToBool(dr["IsPromotionOpen"].ToString());
                    chkIsRecommendOpen.Checked = this.ChangeStrToBool(dr["IsRecommendOpen"].ToString());
                    chkIsShowShopNotice.Checked = this.ChangeStrToBool(dr["IsShowShopNotice"].ToString());
                    chkIsSiteOpen.Checked = this.ChangeStrToBool(dr["IsSiteOpen"].ToString());
                    chkLoginMistakeLimitsOpen.Checked = this.ChangeStrToBool(dr["LoginMistakeLimitsOpen"].ToString());
                    chkMemberUpgradePattern.Checked = this.ChangeStrToBool(dr["MemberUpgradePattern"].ToString());
                    chkMessageLeavingOpen.Checked = this.ChangeStrToBool(dr["MessageLeavingOpen"].ToString());
                    chkPointConversionOpen.Checked = this.ChangeStrToBool(dr["PointConversionOpen"].ToString());
                    chkReceivingTime.Checked = this.ChangeStrToBool(dr["ReceivingTime"].ToString());
                    chkSubscribeConfirm.Checked = this.ChangeStrToBool(dr["SubscribeConfirm"].ToString());
                    chkTransferToShopPageOpen.Checked = this.ChangeStrToBool(dr["TransferToShopPageOpen"].ToString());
                    chkUIRightClickOpen.Checked = this.ChangeStrToBool(dr["UIRightClickOpen"].ToString());
                    chkUnsubscribeConfirmOpen.Checked = this.ChangeStrToBool(dr["UnsubscribeConfirmOpen"].ToString());
                    chkUnsubscribeType.Checked = this.ChangeStrToBool(dr["UnsubscribeType"].ToString());
                    chkUserPaymentOpen.Checked = this.ChangeStrToBool(dr["UserPaymentOpen"].ToString());
                    chkUserUpgradeOpen.Checked = this.ChangeStrToBool(dr["UserUpgradeOpen"].ToString());
                    chkVoteSystemOpen.Checked = this.ChangeStrToBool(dr["VoteSystemOpen"].ToString());
                }
            }
        }

    }
}
