/*
 * Serves a product page's transaction records over AJAX. The CheckFront helper is given the
 * product method to run and told that no member login is needed, so anonymous visitors can call
 * it, and then AjaxProccess handles the request.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Ajax;

namespace MisaZo.Web.Handler.Product
{
    /// <summary>
    /// 获取商品详细页的成交记录信息
    /// </summary>
    public class GetTransActionRecord : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Products product = new Ajax.Products();
            CheckFront check = new CheckFront();
            check.Method = new MethodAction(product.GetTransActionRecord);
            check.IsNeedMemberLogin = false;
            check.AjaxProccess(context);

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
