/*
 * Edits one recharge card chosen by the autoid page parameter. BindData loads the card and copies
 * its fields, radio choices, unit and related product into the form. It keeps the status in
 * ViewState because no control shows it. btnEdit_Click builds a new RechargeCard from the form
 * plus that saved status and passes the EditRechargeCard result to EditAlert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_RechargeCard_Edit : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 213;
            base.Page_Load(sender, e);
        }


        protected override void BindData()
        {
            int autoid = GetPageParamsAndToInt("autoid");

            // When no card is found, the form stays blank and no tip is shown.
            RechargeCard rc = MisaZo.Logic.Shop.GetRechargeCard(autoid);
            if (rc != null)
            {
                #region 页面赋值
                txtAgent.Text = rc.Agent;
                txtCardNum.Text = rc.CardNum.ToString();
                txtCardPwd.Text = rc.CardPwd;
                txtDonateNum.Text = rc.DonateNum.ToString();
                txtExpiringDate.Value = rc.ExpiringDate.ToString();
                // A trailing .0000 is removed from whole amounts: 100.0000 shows as 100, while
                // 99.5000 keeps its decimals.
                txtFaceValue.Text = rc.FaceValue.ToString().Replace(".0000", "");
                txtPrice.Text = rc.Price.ToString().Replace(".0000", ""); ;

                if (rc.InnerCard ==true)
                    rbInner.Checked=true;
                else
                    rbNonInner.Checked=true;

                if (rc.InnerSale == true)
                    rbInnerSale.Checked = true;
                else
                    rbNonInnerSale.Checked = true;

                ViewState["status"] = rc.Status;
                // If the card's unit is not among the list values, the current selection is left
                // as it is.
                ListItem unitItem = ddlSelect.Items.FindByValue(rc.Unit);
                if (unitItem != null)
                    ddlSelect.SelectedIndex = ddlSelect.Items.IndexOf(unitItem);
                query_keyword.Value = rc.RelatingProductId;     
                #endregion
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            RechargeCard rc = new RechargeCard();
            rc.AutoId = GetPageParamsAndToInt("autoid");
            rc.Agent = txtAgent.Text;
            rc.CardNum = txtCardNum.Text;
            rc.CardPwd = txtCardPwd.Text;
            rc.DonateNum = BackPageParent.ChangeStrToInt(txtDonateNum.Text);
            rc.ExpiringDate = ConvertToDateTime(txtExpiringDate.Value);
            rc.FaceValue = ChangeStrToDecimal(txtFaceValue.Text);
            rc.InnerCard = rbInner.Checked;
            rc.InnerSale = rbInnerSale.Checked;
            rc.Price = ChangeStrToDecimal(txtPrice.Text);
            rc.RelatingProductId = txtRelatingProId.Value.ToString();
            // Status must have been stored by an earlier BindData. If ViewState lacks it, the
            // ToString call throws.
            rc.Status = ChangeStrToInt(ViewState["status"].ToString());
            rc.Unit = ddlSelect.Items[ddlSelect.SelectedIndex].Value;

            EditAlert(MisaZo.Logic.Shop.EditRechargeCard(rc), null);
        }
    }
}
