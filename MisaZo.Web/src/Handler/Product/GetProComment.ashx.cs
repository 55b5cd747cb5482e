/*
 * HTTP handler that serves product comments by handing Products.GetProComment to a CheckFront
 * wrapper and running it against the request context.
 */
using System.Web;
using System.Web.Services;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Ajax;
namespace MisaZo.Web.Handler.Product
{
    /// <summary>
    /// GetProComment 的摘要说明
    /// </summary>
    public class GetProComment : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Products pro = new MisaZo.Ajax.Products();
            CheckFront clProduct = new CheckFront();
            clProduct.Method = pro.GetProComment;
            // Switches off the member login requirement so the call runs without a logged-in
            // member.
            clProduct.IsNeedMemberLogin = false;
            clProduct.AjaxProccess(context);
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
