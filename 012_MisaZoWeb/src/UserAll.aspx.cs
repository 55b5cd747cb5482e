using System;
using System.Web;
using System.Web.UI;
using MisaZo.Common;

namespace MisaZo.Web
{
    /// <summary>
    /// 会员全部订单页面：先显示一次Session["Msg"]中的提示
    /// </summary>
    public class UserAll : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(Session["Msg"]);
            Session.Remove("Msg");
            writer.Write(MisaZo.Web.Html.ProduceHtmlPage.WriteUserOrderListFile());
            base.Render(writer);
        }
    }
}
