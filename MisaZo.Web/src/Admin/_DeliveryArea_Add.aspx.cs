/*
 * Admin page that adds a delivery area. BindData prefills the sort box from
 * Shop.GetMaxSortingValue. The click handler builds a DeliveryArea from the form, tags it with the
 * operator's current language and hands the Shop result code to AddAlert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
    public class _DeliveryArea_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtAreaName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected CheckBox chkShowStatus;
        protected TextBox txtSortingValue;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights settings go in before base.Page_Load; 31 is this page's rights value.
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 31;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            DeliveryArea deliveryAreas = new DeliveryArea();
            deliveryAreas.AreaName = this.txtAreaName.Text;
            deliveryAreas.ShowStatus = chkShowStatus.Checked;
            deliveryAreas.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text);
            deliveryAreas.Languages = base.ReadOperatorCurrLanguage();
            base.AddAlert(Shop.AddDeliveryArea(deliveryAreas));
        }

        /// <summary>
        /// Fills the sort box with the text Shop.GetMaxSortingValue returns for the
        /// MisaZo_DeliveryArea table. It uses the same operator language that btnAdd_Click stamps
        /// on the new area, so lookup and insert share one language scope.
        /// </summary>
        protected override void BindData()
        {
            this.txtSortingValue.Text = Shop.GetMaxSortingValue("MisaZo_DeliveryArea", base.ReadOperatorCurrLanguage());
        }
    }
}
