/*
 * Payment page. On first load, a visitor who is not logged in is redirected to UserLogin.aspx, and
 * Render writes the HTML from ProduceHtmlPage.WritePayFile. It also serves client callbacks:
 * ASP.NET calls RaiseCallbackEvent with the client's argument, which stores HtmlPay's reply in
 * CallBackValue, and then GetCallbackResult returns that stored value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;

namespace MisaZo.Web.PayPay
{
    /// <summary>
    /// 支付
    /// </summary>
    public class __Pay : System.Web.UI.Page,System.Web.UI.ICallbackEventHandler
    {
        //储存后面的html部分
        protected string Html = ("</body></html>");
        #region 支付页面
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack == false)
            {
                //支付之前检测会员是否已经登录
                //1、没有登录跳转到登录界面
                //2、已经登录执行下面代码
                if (!Util.IsMemberLogged())
                {
                    //判断用户是否已经登录
                    Response.Redirect("UserLogin.aspx");
                }
            }
        }
        //呈现页面的html
        protected override void Render(HtmlTextWriter writer)
        {
            string strResult = ProduceHtmlPage.WritePayFile();

            writer.Write(strResult);
            base.Render(writer);
        }
        #endregion


        //声明页面中异步获取回来的数据
        private string CallBackValue = string.Empty;

        public string GetCallbackResult()
        {
            // Returns what the preceding RaiseCallbackEvent stored, which is the empty string
            // before any callback.
            return CallBackValue;
        }


        /// <summary>
        /// 异步请求处理
        /// </summary>
        /// <param name="eventArgument"></param>
        public void RaiseCallbackEvent(string eventArgument)
        {
            CallBackValue = MisaZo.Web.Html.HtmlPay.PayCallBackValue(eventArgument);
        }
    }
}
