/*
 * Handles an admin form that creates a product-unit record from trimmed text-box values, gated by
 * the ProUnitAdd right, and shows the shop logic's result as an alert.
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
	public partial class _ProUnit_Add : BackPageParent
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			// Both rights settings are assigned before base.Page_Load runs, so the base page sees
			// them for this request.
			base.IsNeedCheckRights = true;
			base.BrowerRightsIntValue = (int)MisaZo.Entity.ManagerRightValueEnum.ProUnitAdd;
			base.Page_Load(sender, e);
		}

		protected void btnAdd_Click(object sender, EventArgs e)
		{
			MisaZo.Entity.ProUnit proUnit = new MisaZo.Entity.ProUnit();
			proUnit.AddingTime = DateTime.Now;
			proUnit.Remarks = txtRemarks.Text.Trim();
			proUnit.Summary = txtSummary.Text.Trim();
			proUnit.UnitName = txtUnitName.Text.Trim();
			// The language comes from the operator's current setting, not from the form.
			proUnit.Languages = base.ReadOperatorCurrLanguage();

			base.AddAlert(MisaZo.Logic.Shop.AddProUnit(proUnit));

		}
	}
}
