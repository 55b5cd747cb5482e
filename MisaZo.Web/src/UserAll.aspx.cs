/*
 * Renders the member's order list after writing out Session["Msg"]. It then removes that entry, so
 * the message appears only once.
 */
using System.Web.UI;

namespace MisaZo.Web
{
    /// <summary>
    /// 会员全部订单页面：先显示一次Session["Msg"]中的提示，再显示会员订单列表
    /// </summary>
    public class UserAll : UserOrderList
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(Session["Msg"]);
            Session.Remove("Msg");
            base.Render(writer);
        }
    }
}
