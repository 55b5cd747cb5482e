/*
 * Admin form for adding an order status in the operator's current language. BindData prefills the
 * sorting box, and the add button saves the name, sorting value and remarks through
 * Shop.AddOrderStatus and alerts the result.
 */
using System;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _OrderStatus_Add : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 95;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            OrderStatus orderStatus = new OrderStatus();

            orderStatus.BackRemarks = txtBackRemarks.Text.Trim();
            // The status uses the same operator language that the prefilled sorting value was
            // computed for, so sorting values stay within one language.
            orderStatus.Languages = ReadOperatorCurrLanguage();
            orderStatus.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            orderStatus.StatusName = txtStatusName.Text.Trim();

            AddAlert(Shop.AddOrderStatus(orderStatus));
        }

        protected override void BindData()
        {
            // The sorting box is prefilled with the next sorting value (maximum + 1) for MisaZo_OrderStatus
            // in the operator's current language.
            txtSortingValue.Text = Shop.GetMaxSortingValue("MisaZo_OrderStatus", ReadOperatorCurrLanguage());
        }
    }
}
