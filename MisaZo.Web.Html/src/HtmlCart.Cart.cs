/*
 * Cart operations used by AddToCart.aspx and the checkout page. They work on the DataTable kept in
 * Session["Cart"], which has ProId, ItemNum and IsBuyByPoint columns. Adding and updating check
 * the requested total against GetProStockNumber before calling UpdateShoppingCartRecord. The
 * summary methods read totals from GetTotalCost and GetPointsDonation and format them as HTML.
 */
using System;
using System.Web.UI;
using System.Data;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using System.Text;

namespace MisaZo.Web.Html
{
    using Shop = MisaZo.Logic.Shop;

    /// <summary>
    /// 购物车：AddToCart.aspx 与结算页所用的方法
    /// </summary>
    public partial class HtmlCart
    {
        /// <summary>
        /// 商品以指定数量放入购物车；库存不足或商品不存在时返回false，原因写入message
        /// </summary>
        public static bool ProcessItem(int proAutoId, bool discounted, ref string message, string promoId, int itemQty)
        {
            // Any quantity below 1, including 0 and negative values, becomes 1.
            if (itemQty < 1)
            {
                itemQty = 1;
            }
            decimal inCart = GetCartItemNum(proAutoId);
            // The cart quantity plus the new amount is checked against stock. Example: 3 in cart,
            // adding 2, stock 4 gives 5 > 4, so the request is refused and the cart is left
            // unchanged.
            if (inCart + itemQty > GetProStockNumber(proAutoId))
            {
                message = "对不起，该商品库存不足！";
                return false;
            }
            ProcessItemByGiftParam(proAutoId);
            // The cart is read again after ProcessItemByGiftParam; if the product still has
            // quantity 0, it is reported as not existing.
            if (GetCartItemNum(proAutoId) == 0)
            {
                message = "对不起，该商品不存在！";
                return false;
            }
            // The new quantity uses inCart as read before ProcessItemByGiftParam plus itemQty,
            // e.g. 3 + 2 = 5.
            UpdateShoppingCartRecord(proAutoId, inCart + itemQty);
            return true;
        }

        /// <summary>
        /// 赠品放入购物车，返回购物车
        /// </summary>
        public static string GiftToShoppingCart(int proId, bool discounted, string benefitId, int itemQty)
        {
            return GiftToShoppingCart(proId);
        }

        /// <summary>
        /// 修改购物车中商品的购买数量；isPreUpdate为true时只检查库存。返回购物车，数量有误时返回提示
        /// </summary>
        public static string UpdateShoppingCartRecord(int proId, decimal proNum, bool discounted, ref bool updateSuccess, bool isPreUpdate)
        {
            // Example with stock 10: proNum 0 gives the wrong-quantity message, 11 gives the stock
            // message, and 10 passes.
            updateSuccess = proNum > 0 && proNum <= GetProStockNumber(proId);
            if (!updateSuccess)
            {
                return proNum > 0 ? "对不起，该商品库存不足！" : "购买数量有误！";
            }
            // A pre-update returns "" after the check without touching the cart, so a caller can
            // validate first and update later.
            if (isPreUpdate)
            {
                return "";
            }
            return UpdateShoppingCartRecord(proId, proNum);
        }

        /// <summary>
        /// 购物车费用汇总：商品金额、配送费(需配送时为网站设定的配送费)、应付总额与赠送积分
        /// </summary>
        public static string ShowCartCostSummary(bool isNeedDelivery)
        {
            decimal goodsFee = GetTotalCost();
            // The site delivery fee is added only when delivery is needed. Amounts show two
            // decimals, e.g. 12.5 becomes "12.50".
            decimal deliveryFee = isNeedDelivery ? HtmlContent.GetSiteInfo.DeliveryFee : 0;
            StringBuilder shtml = new StringBuilder();
            shtml.Append("<ul class=\"costsummary\">");
            shtml.Append("<li>商品金额：￥" + goodsFee.ToString("0.00") + "</li>");
            shtml.Append("<li>配送费用：￥" + deliveryFee.ToString("0.00") + "</li>");
            shtml.Append("<li>应付总额：￥<span class=\"fred fbold\">" + (goodsFee + deliveryFee).ToString("0.00") + "</span></li>");
            shtml.Append("<li>赠送积分：" + GetPointsDonation().ToString() + "</li>");
            shtml.Append("</ul>");
            return shtml.ToString();
        }

        /// <summary>
        /// 购物车中用积分购买的商品所需积分总和
        /// </summary>
        public static int GetCartAllPointsInNeed()
        {
            int points = 0;
            // Without a cart in the session, no points are needed.
            if (System.Web.HttpContext.Current.Session["Cart"] == null)
            {
                return 0;
            }
            DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
            foreach (DataRow dr in tb.Rows)
            {
                if (Util.ChangeStrToBool(dr["IsBuyByPoint"].ToString()))
                {
                    using (DataSet ds = Shop.GetProduct(Util.ChangeStrToInt(dr["ProId"].ToString())))
                    {
                        if (Util.CheckDataSet(ds))
                        {
                            // PointsCost is multiplied by ItemNum and the cast truncates: 100 ×
                            // 1.5 = 150, and 33 × 0.5 = 16.5 becomes 16. Products the lookup does
                            // not return add nothing.
                            points += (int)(Util.ChangeStrToInt(ds.Tables[0].Rows[0]["PointsCost"].ToString()) * Util.ChangeStrToDecimal(dr["ItemNum"].ToString()));
                        }
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// 购物车中某商品的数量
        /// </summary>
        private static decimal GetCartItemNum(int proId)
        {
            if (System.Web.HttpContext.Current.Session["Cart"] != null)
            {
                foreach (DataRow dr in ((DataTable)System.Web.HttpContext.Current.Session["Cart"]).Rows)
                {
                    // Ids are compared as strings and the first matching row wins. The method
                    // returns 0 when there is no session cart or no matching row.
                    if (dr["ProId"].ToString().Equals(proId.ToString()))
                    {
                        return Util.ChangeStrToDecimal(dr["ItemNum"].ToString());
                    }
                }
            }
            return 0;
        }
    }
}
