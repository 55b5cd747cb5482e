/*
 * Handles cart requests by passing command strings to HtmlCart.CallBackValue and writing a reply
 * to the response: a rendered list, a JSON summary or a 1/0 flag. The cart is read here only as
 * the DataTable in Session["Cart"], and in Update its presence decides between a plain redraw and
 * an item command.
 */
using System;
using System.Data;
using System.Web;
using MisaZo.Common;
using MisaZo.Json.Util;
using MisaZo.Web.Html;

namespace MisaZo.Ajax
{
    /// <summary>
    /// 购物车(Session["Cart"])
    /// </summary>
    public class Cart
    {
        /// <summary>
        /// 商品(ProId)加入购物车，Json：Success为商品已在购物车中，DataItem为购物车汇总
        /// </summary>
        public void Add(HttpContext context)
        {
            HtmlCart.CallBackValue("load:");
            DataTable cart = context.Session["Cart"] as DataTable;
            JsonResult<string> json = new JsonResult<string>();
            // Success is true only when a session cart exists and holds a row whose ProId equals
            // the request's integer ProId. The session is read after the load: call above.
            json.Success = cart != null && cart.Select("ProId=" + Util.GetPageParamsAndToInt("ProId")).Length > 0;
            json.DataItem = HtmlCart.GetCartSummary();
            context.Response.Write(json.Serialize());
        }

        /// <summary>
        /// 购物车列表
        /// </summary>
        public void GetList(HttpContext context)
        {
            context.Response.Write(HtmlCart.ShowShoppingCart());
        }

        /// <summary>
        /// 修改购物车中商品(ProId)的数量(ProNum)，数量为0时移出购物车；回复购物车列表
        /// </summary>
        public void Update(HttpContext context)
        {
            int proId = Util.GetPageParamsAndToInt("ProId");
            decimal proNum = Util.ChangeStrToDecimal(Util.GetPageParams("ProNum"));
            if (context.Session["Cart"] == null)
            {
                context.Response.Write(HtmlCart.ShowShoppingCart());
            }
            else if (proNum > 0)
            {
                // For ProId 12 and ProNum 3 this sends "12:3". A count of zero or below goes to
                // the Cancel: branch instead.
                context.Response.Write(HtmlCart.CallBackValue(proId + ":" + proNum));
            }
            else
            {
                context.Response.Write(HtmlCart.CallBackValue("Cancel:" + proId));
            }
        }

        /// <summary>
        /// 清空购物车
        /// </summary>
        public void Clear(HttpContext context)
        {
            context.Response.Write(HtmlCart.CallBackValue("clear:"));
        }

        /// <summary>
        /// 购物车中是否有商品：1有，0没有
        /// </summary>
        public void CartIsHaveProduct(HttpContext context)
        {
            context.Response.Write(HtmlCart.GetTotalQty() > 0 ? "1" : "0");
        }
    }
}
