/*
 * Answers the request with a raw HTML fragment about the visitor's cart. It picks one of three
 * messages from the login status and from whether the session holds a cart.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Caching;
using MisaZo.Common;

namespace MisaZo.Web
{
    public class ACartTips : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tipStr = "";
            if (!Util.IsMemberLogged())
            {
                tipStr = "您的购物车为空，赶紧行动吧!如果您未登录，请<span class=\"fred fbold\"><a href=\"UserLogin.aspx\">马上登录</a></span>;马上去<span class=\"fred fbold\"><a href=\"index.aspx\">挑选宝贝</a></span>";
            }
            else
            {
                // A logged-in member with any non-null Session["Cart"] gets the short header line.
                // Otherwise the greeting embeds the member id read from the cookie.
                if (Session["Cart"] != null)
                {
                    tipStr = "您的购物车信息如下";
                }
                else
                {
                    tipStr = "欢迎您,亲爱的  " + MisaZoCookie.ReadMemberId() + " ;您的购物车为空,赶紧行动吧! 马上去<span class=\"fred fbold\"><a href=\"index.aspx\">挑选宝贝</a></span>";
                }
            }
            Response.Write(tipStr);
        }
    }
}
