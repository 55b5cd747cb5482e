/*
 * Payment page. First load requires a logged-in member and an orderId request value, and the body
 * is the HTML from ProduceHtmlPage.WritePayFile. Client callbacks are answered by
 * HtmlPay.PayCallBackValue, whose result GetCallbackResult hands back.
 */
using System;
using System.Web.UI;

using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;

using MisaZo.Pay;
using MisaZo.Common;

namespace MisaZo.Web
{
    /// <summary>
    /// 支付回调类
    /// </summary>
    public partial class _Pay : Page, ICallbackEventHandler
    {
        protected string Html = "</body></html>";

        private string CallBackValue = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!Util.IsMemberLogged())
                    Response.Redirect("UserLogin.aspx");

                // Response.Redirect with one argument ends the response, so a logged-out visitor
                // never reaches this orderId check.
                if (Request["orderId"] == null)
                    Response.Redirect("/");

            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WritePayFile());
            base.Render(writer);
        }


        #region ICallbackEventHandler Members

        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            CallBackValue = HtmlPay.PayCallBackValue(eventArgument);
        }

        #endregion
    }
}
