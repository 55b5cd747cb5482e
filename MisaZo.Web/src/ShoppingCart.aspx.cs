/*
 * Serves the shopping cart page. Render writes the HTML from ProduceHtmlPage.WriteShoppingCartFile
 * ahead of the page's own output. The cart data is then fetched through ASP.NET client callbacks:
 * RaiseCallbackEvent stores HtmlCart's answer, and GetCallbackResult returns it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Common;
using MisaZo.Config;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Update;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
	/// <summary>
	/// 购物车页面类文件
	/// </summary>
    public partial class ShoppingCart : Page, ICallbackEventHandler
    {
        /// <summary>
        /// Carries a value from RaiseCallbackEvent to GetCallbackResult; ASP.NET calls the two in
        /// that order during the same callback request.
        /// </summary>
        string CallBackValue = string.Empty;
        #region IsCallback Events
        public string GetCallbackResult()
        {
           
            return CallBackValue;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            CallBackValue = HtmlCart.CallBackValue(eventArgument);
        }


        #endregion
        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
           //加载页面购物车数据
            if(!IsPostBack)
            Page.RegisterStartupScript("load", "<script language='javascript' defer>CallServer('load',null);</script>");
        }
        /// <summary>
        /// 输出静态页
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteShoppingCartFile());
            base.Render(writer);
        }
        #endregion
        /// <summary>
        /// html
        /// </summary>
        protected string html = "</body></html>";

    }
}
