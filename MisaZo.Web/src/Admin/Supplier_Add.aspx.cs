/*
 * Handles an admin form that creates a supplier record from trimmed contact fields, gated by the
 * SupplierAdd right, and shows the message returned by the shop logic as an alert.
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
	public partial class _Supplier_Add : BackPageParent
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			base.IsNeedCheckRights = true;
			base.BrowerRightsIntValue = (int)MisaZo.Entity.ManagerRightValueEnum.SupplierAdd;
			base.Page_Load(sender, e);
		}

		protected void btnAdd_Click(object sender, EventArgs e)
		{
			// Every text field is trimmed before it is stored, so input made only of spaces
			// becomes an empty string; the language comes from ReadOperatorCurrLanguage rather
			// than from the form.
			MisaZo.Entity.Supplier supplier = new MisaZo.Entity.Supplier();
			supplier.Address = txtAddress.Text.Trim();
			supplier.CellPhone = txtCellPhone.Text.Trim();
			supplier.Contact = txtContact.Text.Trim();
			supplier.Email = txtEmail.Text.Trim();
			supplier.Fax = txtFax.Text.Trim();
			supplier.Languages = base.ReadOperatorCurrLanguage();
			supplier.PostCode = txtPostCode.Text.Trim();
			supplier.Remarks = txtRemarks.Text.Trim();
			supplier.Site = txtSite.Text.Trim();
			supplier.SupplierName = txtSupplierName.Text.Trim();
			supplier.Tel = txtTel.Text.Trim();
			supplier.Languages = base.ReadOperatorCurrLanguage();
			base.AddAlert(MisaZo.Logic.Shop.AddSupplier(supplier));
		}
	}
}
