/*
 * Order summary page. On the first request it checks the member's login through
 * Util.CheckMemberLogStatusAndRedirect. Rendering writes the HTML produced by
 * Html.ProduceHtmlPage.WriteOrderSummaryFile before the page's own markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;

namespace MisaZo.Web
{
    public partial class OrderSummary : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {   //检测当前会员的登录状态，如果已经成功登录则页面跳转

                #region 检查当前会员的登录状态，并实现页面跳转
                Util.CheckMemberLogStatusAndRedirect();

                #endregion
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The generated HTML goes out first, and base.Render then adds the page's form.
            writer.Write(Html.ProduceHtmlPage.WriteOrderSummaryFile());

            base.Render(writer);
        }
    }
}
