/*
 * Gathers payment request values from URL parameters into protected fields for the page. Some
 * values go through Util.UrlParamDecrypt and the rest are read directly. paramok is set to "1"
 * only when the required values are present.
 */
namespace MisaZo.Web
{
    using MisaZo.Common;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class MoneyBookers_Send : Page
    {
        protected string address;
        protected string amount;
        protected string currency;
        protected string detail1_description;
        protected string detail1_text;
        protected string language;
        protected string notify_email;
        protected string orderId = string.Empty;
        /// <summary>
        /// Stays "0" unless Page_Load finds every required value.
        /// </summary>
        protected string paramok = "0";
        protected string pay_to_email;
        protected string postal_code;
        protected string recipient_description;
        protected string return_url;
        protected string status_url;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.pay_to_email = Util.UrlParamDecrypt("pay_to_email");
            // status_url is filled from the notify_email parameter.
            this.status_url = Util.UrlParamDecrypt("notify_email");
            this.language = Util.GetPageParams("language");
            this.amount = Util.UrlParamDecrypt("amount");
            this.currency = Util.UrlParamDecrypt("currency");
            this.address = Util.GetPageParams("address");
            this.postal_code = Util.GetPageParams("postal_code");
            this.recipient_description = Util.GetPageParams("recipient_description");
            this.detail1_description = Util.GetPageParams("detail1_description");
            this.detail1_text = Util.GetPageParams("detail1_text");
            this.orderId = Util.UrlParamDecrypt("orderid");
            // Only pay_to_email, language, amount, currency and orderId are required; the address,
            // postal code and description fields may be empty. For example, a request without
            // language leaves paramok at "0".
            if (((((this.pay_to_email.Length > 0) && (this.language.Length > 0)) && (this.amount.Length > 0)) && (this.currency.Length > 0)) && (this.orderId.Length > 0))
            {
                this.paramok = "1";
            }
        }
    }
}
