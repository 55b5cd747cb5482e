/*
 * Code-behind for a page with currency name, mark, exchange rate, sorting value, description and
 * remarks inputs, their validators and a search button. It derives directly from
 * System.Web.UI.Page instead of BackPageParent, so it sets none of the rights fields the other
 * admin pages set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace MisaZo.Web.Admin
{
    public class _FinancialLog : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox txtCurrencyName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtCurrencyMark;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtExchangeRate;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtSortingValue;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtDescription;
        protected TextBox txtBackRemarks;
        protected Button btnSearch;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
        }
    }
}
