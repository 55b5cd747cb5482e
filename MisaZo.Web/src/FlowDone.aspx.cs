/*
 * Serves the order-finished page to a logged-in member whose session still holds a cart, and
 * otherwise redirects to Index.aspx. Rendering writes generated HTML before the page's own output.
 * A client callback clears the order id and cart from session and answers "1". ASP.NET calls
 * RaiseCallbackEvent before GetCallbackResult, which returns the value left in CallBackValue.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using MisaZo.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;

namespace MisaZo.Web
{
    /// <summary>
    /// 描述：订单最终完成页面
    /// </summary>
    public partial class FlowDone : System.Web.UI.Page, System.Web.UI.ICallbackEventHandler
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            Util.CheckMemberLogStatusAndRedirect();
            // Page_Load runs on postbacks and callbacks too, so once the callback has cleared the
            // cart, a later request is sent to Index.aspx.
            if (Session["Cart"] == null)
            {
                Response.Redirect("Index.aspx");
            }

        }
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(MisaZo.Web.Html.ProduceHtmlPage.WriteFlowDoneFile());
            base.Render(writer);
        }

        protected string html = "</body></html>";

        private string CallBackValue = string.Empty;

        /// <summary>
        /// 获取客户端回调方法的返回值
        /// </summary>
        /// <returns></returns>
        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        /// <summary>
        /// 接收客户端回调请求
        /// </summary>
        /// <param name="eventArgument"></param>
        public void RaiseCallbackEvent(string eventArgument)
        {
            CallBackValue = "1";
            //跳转到付款页面付款之后将Session["orderId"]置为null
            Session["orderId"] = null;
            Session["Cart"] = null;//之前将Session["Cart"]放到支付成功的页面中之后移到这里来(是为了避免因为用户没付钱而不能退回去修改收货地址)
        }


    }
}
