/*
 * Checks for a logged-in member on the first load only, skipping postbacks, then renders the
 * generated order-list HTML ahead of the page's own markup.
 */
using System;
using System.Web;
using System.Web.UI;
using MisaZo.Common;

namespace MisaZo.Web
{
    /// <summary>
    /// 会员订单列表页面
    /// </summary>
    public class UserOrderList : System.Web.UI.Page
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
            writer.Write(MisaZo.Web.Html.ProduceHtmlPage.WriteUserOrderListFile());
            base.Render(writer);
        }
    }
}
