/*
 * Handles an admin form that adds a mail subscription entry, gated by the MailBatchAdd right,
 * building the entity from trimmed inputs and showing the shop logic's result as an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
	public partial class _SubscriptionInfo_Add : BackPageParent
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			base.IsNeedCheckRights = true;
			base.BrowerRightsIntValue = (int)MisaZo.Entity.ManagerRightValueEnum.MailBatchAdd;
			base.Page_Load(sender, e);
		}

		protected void btnAdd_Click(object sender, EventArgs e)
		{
			MisaZo.Entity.SubscriptionInfo subscriptionInfo = new MisaZo.Entity.SubscriptionInfo();
			subscriptionInfo.AddingTime = DateTime.Now;
			subscriptionInfo.BackRemarks = txtBackRemarks.Text.Trim();
			subscriptionInfo.Email = txtEmail.Text.Trim();
			// The checkbox marks an active subscription, so its value is inverted: checked stores
			// IsCanceled false, and unchecked stores true.
			subscriptionInfo.IsCanceled = !chkStatus.Checked ? true : false;
			subscriptionInfo.Languages = base.ReadOperatorCurrLanguage();

			base.AddAlert(MisaZo.Logic.Shop.AddSubScriptionInfo(subscriptionInfo));
		}
	}
}
