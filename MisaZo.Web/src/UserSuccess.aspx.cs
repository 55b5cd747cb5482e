/*
 * Render writes Session["Msg"] before the page's own output and then removes it from the session,
 * so a reload shows no message.
 */
using System;
using System.Web;
using System.Web.UI;

namespace MisaZo.Web
{
    /// <summary>
    /// 会员操作结果页面：显示一次Session["Msg"]中的提示
    /// </summary>
    public class UserSuccess : System.Web.UI.Page
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(Session["Msg"]);
            Session.Remove("Msg");
            base.Render(writer);
        }
    }
}
