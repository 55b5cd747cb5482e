/*
 * On the first GET with a proid route value, adds one click to that product. Every request then
 * writes the generated product detail HTML before the page's own markup.
 */
using System;
using System.Web.UI;
using MisaZo.Web.Html;
using MisaZo.Common;

namespace MisaZo.Web
{
    /// <summary>
    /// 产品显示页面
    /// </summary>
    public partial class ProductDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Page.RouteData.Values["proid"] != null)
                {
                    int proId = Util.GetPageParamsAndToInt("proid");
                    // No click is recorded when the id reads as -100.
                    if (proId != -100)
                        MisaZo.Logic.Shop.AddClickNum(proId);//添加点击量
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            //输出页面静态文件
            // WriteProDetailFile reads the product id (ProId) from the request itself.
            writer.Write(ProduceHtmlPage.WriteProDetailFile());
            base.Render(writer);
        }
    }
}
