/*
 * Admin edit form for one supplier. BindData reads the autoid page parameter, loads that supplier
 * and copies its columns into the labels and text boxes, or shows a no-data or bad-parameter tip.
 * btnEdit_Click builds a Supplier from the trimmed inputs and the AutoId kept in lblAutoId, then
 * hands it to Shop.EditSupplier.
 */
using System;
using System.Data;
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
    /// 类名：[Supplier]修改页面
    /// </summary>
    public class _Supplier_Edit : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected Label lblAutoId;
        protected TextBox txtSupplierName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtSite;
        protected RegularExpressionValidator revUrl;
        protected TextBox txtAddress;
        protected TextBox txtEmail;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtTel;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtCellPhone;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox txtContact;
        protected TextBox txtFax;
        protected TextBox txtPostCode;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected TextBox txtRemarks;
        protected Label lblAddingTime;
        protected Label lblAlteringTime;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 125;
            base.Page_Load(sender, e);
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
            int PSID = GetPageParamsAndToInt("autoid");
            // Any result equal to PageParamReadErrorParams skips the lookup and shows
            // PageParamReadErrorTip instead.
            if (PSID != PageParamReadErrorParams)
            {
                DataSet DS = MisaZo.Logic.Shop.GetSupplier(PSID);
                try
                {
                    // An id with no matching row leaves the form empty and calls NonDataTip. When
                    // several rows come back, only the first one is used.
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        DataRow DR = DS.Tables[0].Rows[0];
						// The key and both timestamps go to labels, so they are displayed but
						// cannot be edited. lblAutoId is also where the save handler reads the key
						// back from.
						lblAutoId.Text = DR["AutoId"].ToString();
						lblAddingTime.Text = DR["AddingTime"].ToString();
						lblAlteringTime.Text = DR["AlteringTime"].ToString();
						txtAddress.Text = DR["Address"].ToString();
						txtCellPhone.Text = DR["CellPhone"].ToString();
						txtContact.Text = DR["Contact"].ToString();
						txtEmail.Text = DR["Email"].ToString();
						txtFax.Text = DR["Fax"].ToString();
						txtPostCode.Text = DR["PostCode"].ToString();
						txtRemarks.Text = DR["Remarks"].ToString();
						txtSite.Text = DR["Site"].ToString();
						txtSupplierName.Text = DR["SupplierName"].ToString();
						txtTel.Text = DR["Tel"].ToString();
                    }
                    else
                    {
                        NonDataTip();
                    }
                }
                finally
                {
                    // The finally block disposes the DataSet after the fields are copied, whether
                    // or not a row was found.
                    if (DS != null)
                    { DS.Dispose(); }
                }
            }
            else
            {
                PageParamReadErrorTip();
            }
        }

        #region 控件事件
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            Supplier Supplier = new Supplier();
			Supplier.Address = txtAddress.Text.Trim();
			// AutoId is read back from lblAutoId, which BindData filled, rather than from the page
			// parameter.
			Supplier.AutoId = Util.ChangeStrToInt(lblAutoId.Text);
			Supplier.CellPhone = txtCellPhone.Text.Trim();
			Supplier.Contact = txtContact.Text.Trim();
			Supplier.Email = txtEmail.Text.Trim();
			Supplier.Fax = txtFax.Text.Trim();
			Supplier.PostCode = txtPostCode.Text.Trim();
			Supplier.Remarks = txtRemarks.Text.Trim();
			Supplier.Site = txtSite.Text.Trim();
			Supplier.SupplierName = txtSupplierName.Text.Trim();
			// The adding and altering times are not set here; only the editable fields and the key
			// go to EditSupplier.
			Supplier.Tel = txtTel.Text.Trim();

            // EditAlert receives the return value of EditSupplier, so the message shown follows
            // from that result.
            EditAlert(MisaZo.Logic.Shop.EditSupplier(Supplier), null);
        }

        #endregion
    }
}
