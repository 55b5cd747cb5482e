/*
 * Edits one currency record. BindData reads the "autoid" parameter, loads the matching row and
 * fills the form, or shows a tip when the id can't be read or no row matches. btnEdit_Click builds
 * a Currency from the trimmed form values and the id from the query string, then passes the result
 * of Shop.EditCurrency to EditAlert. Page_Load sets the rights flags before calling the base load.
 */
namespace MisaZo.Web.Admin
{
    using MisaZo.Common;
    using MisaZo.Entity;
    using MisaZo.Logic;
    using MisaZo.Web.UI;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Edits one currency and its exchange rate, addressed by the "autoid" page parameter.
    /// </summary>
    public class _Currency_Edit : BackPageParent
    {
        protected Button btnEdit;
        protected HtmlForm form1;
        protected Label lblAddingTime;
        protected Label lblAlteringTime;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox txtBackRemarks;
        protected TextBox txtCurrencyMark;
        protected TextBox txtCurrencyName;
        protected TextBox txtDescription;
        protected TextBox txtExchangeRate;
        protected TextBox txtSortingValue;

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            Currency t = new Currency();
            // The id is re-read from the query string on save, so a changed URL changes which
            // record is written.
            t.AutoId = base.GetPageParamsAndToInt("autoid");
            t.AlteringTime = DateTime.Now;
            t.BackRemarks = this.txtBackRemarks.Text.Trim();
            t.CurrencyMark = this.txtCurrencyMark.Text.Trim();
            t.CurrencyName = this.txtCurrencyName.Text.Trim();
            t.Description = this.txtDescription.Text.Trim();
            // The rate is parsed, turned back into text and parsed again through the base helper.
            t.ExchangeRate = base.ChangeStrToDecimal(Util.ChangeStrToDecimal(this.txtExchangeRate.Text.Trim()).ToString());
            // Sort order is parsed with the shared Util helper, while the rate goes through both
            // helpers.
            t.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            // Repeats the earlier AlteringTime assignment with a slightly later time.
            t.AlteringTime = DateTime.Now;
            // Only the return value of EditCurrency decides which alert the operator sees.
            base.EditAlert(Shop.EditCurrency(t), null);
        }

        protected override void BindData()
        {
            int pageParamsAndToInt = base.GetPageParamsAndToInt("autoid");
            if (pageParamsAndToInt != PageParamReadErrorParams)
            {
                // The DataSet is disposed once the row's values have been copied into the controls
                // as text.
                using (DataSet set = Shop.GetCurrency(pageParamsAndToInt))
                {
                    if (set.Tables[0].Rows.Count > 0)
                    {
                        DataRow row = set.Tables[0].Rows[0];
                        this.lblAddingTime.Text = row["AddingTime"].ToString();
                        this.lblAlteringTime.Text = row["AlteringTime"].ToString();
                        this.txtBackRemarks.Text = row["BackRemarks"].ToString();
                        this.txtCurrencyMark.Text = row["CurrencyMark"].ToString();
                        this.txtCurrencyName.Text = row["CurrencyName"].ToString();
                        this.txtDescription.Text = row["Description"].ToString();
                        // The rate is shown as the column value's ToString text, and on save that
                        // text is parsed back into a decimal.
                        this.txtExchangeRate.Text = row["ExchangeRate"].ToString();
                        this.txtSortingValue.Text = row["SortingValue"].ToString();
                    }
                    else
                    {
                        // Shows the no-data tip when the id is valid but no currency row matches.
                        base.NonDataTip();
                    }
                }
            }
            else
            {
                base.PageParamReadErrorTip();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both flags are set before base.Page_Load so the base page has them when it runs.
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 68;
            base.Page_Load(sender, e);
        }
    }
}
