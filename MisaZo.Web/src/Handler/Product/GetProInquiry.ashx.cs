/*
 * Ajax endpoint that runs Products.GetProInquiry through CheckFront.AjaxProccess with
 * IsNeedMemberLogin set to false.
 */
using System.Web;
using MisaZo.Ajax;

namespace MisaZo.Web.Handler.Product
{
    public class GetProInquiry : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            CheckFront cf = new CheckFront();
            MisaZo.Ajax.Products products = new MisaZo.Ajax.Products();
            cf.Method = products.GetProInquiry;
            // The delegate and the flag are both assigned before AjaxProccess is called.
            cf.IsNeedMemberLogin = false;
            cf.AjaxProccess(context);
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
