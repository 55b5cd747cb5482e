/*
 * Form page that creates one product attribute when the add button is clicked. The handler reads
 * each input control, converts the text and radio values to ints and bools, and passes the filled
 * entity to Shop.AddProAttribute. The result of that call goes to AddAlert. Page_Load is empty, so
 * the controls start with their markup defaults.
 */
using System;
using MisaZo.Web.UI;
using MisaZo.Common;
using MisaZo.Logic;


namespace MisaZo.Web.Admin
{
    public class MisaZo_ProAttribute_Add : MisaZo.Web.UI.BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtAttrName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCatId;
        protected System.Web.UI.WebControls.RadioButtonList rblType;
        protected System.Web.UI.WebControls.RadioButtonList rblFrontChooseMode;
        protected System.Web.UI.WebControls.RadioButtonList rbOptionalPurchase;
        protected System.Web.UI.WebControls.RadioButtonList rblIsRequired;
        protected System.Web.UI.WebControls.TextBox txtSortingValue;
        protected System.Web.UI.WebControls.TextBox txtOptionalValue;
        protected System.Web.UI.WebControls.Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
        }


        protected void btnAdd_Click(object sender, EventArgs e)
        {
            MisaZo.Entity.ProAttribute nspr = new MisaZo.Entity.ProAttribute();
            nspr.AttrName = txtAttrName.Text.ToString();
            nspr.AttrType = ChangeStrToInt(rblType.SelectedValue.ToString());
            // The category id is read from a hidden input rather than a visible control, and
            // ChangeStrToInt turns its string into the int CatId.
            nspr.CatId = ChangeStrToInt(hidCatId.Value);
            nspr.SortingValue = ChangeStrToInt(txtSortingValue.Text.ToString());
            nspr.IsRequired = ChangeStrToBool(rblIsRequired.SelectedValue.ToString());
            nspr.OptionalValue = txtOptionalValue.Text.ToString();
            nspr.OptionalPurchase = ChangeStrToBool(rbOptionalPurchase.SelectedValue.ToString());
            nspr.FrontChooseMode = ChangeStrToInt(rblFrontChooseMode.SelectedValue.ToString());
            AddAlert(Shop.AddProAttribute(nspr), null);
        }
    }
}
