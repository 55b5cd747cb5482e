/*
 * Product detail page whose body comes from ProduceHtmlPage.WriteProDetailFile; first load also
 * counts a click for the product.
 */
using System;
using System.Web.UI;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    /// <summary>
    /// 商品详细视图类
    /// </summary>
    public partial class ProDetail : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int proid = Util.GetPageParamsAndToInt("proid");

                // Only a proid other than -100 is counted, and postbacks never count, so each
                // initial view adds at most one click.
                if (proid != -100)
                {
                    Shop.AddClickNum(proid);
                }

            }
        }


        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteProDetailFile());
            base.Render(writer);
        }
    }
}
