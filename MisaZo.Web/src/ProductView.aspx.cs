/*
 * Side-view page whose Page_Load does nothing. Render writes the HTML from
 * Html.ProduceHtmlPage.WriteSideViewFile, followed by the page's own markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace MisaZo.Web
{
    public partial class ProductView : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 一般在系统软件颁布给用户进行使用时，系统要在前台显示每个产品的侧面图，我们只需要在前台页面上进行方便管理员进行操作添加，删除
        ///操作，当访问产品侧面图页面时，我们可以查找数据进行HTML页面的生成，毕竟方便搜索引擎对产品侧面图图片的关键字匹配
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // This order puts the generated HTML ahead of the form rendered by base.Render.
            writer.Write(Html.ProduceHtmlPage.WriteSideViewFile());           
            base.Render(writer);
        }
    }
}
