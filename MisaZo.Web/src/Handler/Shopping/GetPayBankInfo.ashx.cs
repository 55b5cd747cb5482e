/*
 * Ajax endpoint that runs Shipping.GetPaymentMode through CheckFront.AjaxProccess with
 * IsNeedMemberLogin set to false.
 */
using System.Web;
using MisaZo.Ajax;
using MisaZo.Json;
using MisaZo.Json.Util;

namespace MisaZo.Web.Handler.Shopping
{
    public class GetPayBankInfo : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            CheckFront cf = new CheckFront();
            Shipping ad = new Shipping();
            cf.IsNeedMemberLogin = false;
            cf.Method = ad.GetPaymentMode;
            cf.AjaxProccess(context);
        }

        /// <summary>
        /// Because IsReusable is false, a new instance serves each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
