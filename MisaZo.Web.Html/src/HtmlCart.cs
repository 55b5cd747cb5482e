/*
 * Keeps a shopping cart as a DataTable in the ASP.NET session under "Cart" and renders it as HTML
 * fragments for the cart and order-confirmation pages. Client callbacks enter through
 * CallBackValue. It routes the flag either to add, update, delete, clear or gift routines, which
 * edit the session table and then re-render it with ShowShoppingCart, or to the confirmation view
 * or coupon payment. Quantity, cost, weight and points totals are not stored; they are recomputed
 * from the table rows on each call. At checkout CreateNewOrder writes the order and its detail
 * rows to the database under an application-wide lock, mails a notice and redirects to payment.
 * The order number is kept in session under "orderId".
 */
using System;
using System.Web.UI;
using System.Data;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Config;
using System.Text;

namespace MisaZo.Web.Html
{
    using Shop = MisaZo.Logic.Shop;

    /// <summary>
    /// 购物车
    /// </summary>
    public partial class HtmlCart : Page
    {
        #region 静态方法
        /// <summary>
        /// 回调函数
        /// </summary>
        /// <param name="eventArgument">回调值</param>
        /// <returns></returns>
        public static string CallBackValue(string eventArgument)
        { 
            // Expects eventArgument in the form "flag:param" and reads only the first two
            // colon-separated parts, so an argument with no colon makes arrValue[1] throw. Known
            // flags map to cart actions. Any other flag is taken as a product id and the param as
            // its new quantity, so "15:3" sets product 15 to 3 units through
            // UpdateShoppingCartRecord.
            string rserver = string.Empty;
            string[] arrValue = eventArgument.Split(new Char[] { ':' });
            string rFlag = arrValue[0].ToString();
            string rParam = arrValue[1].ToString();

            switch (rFlag)
            {
                //清空购物车
                case "clear":
                    rserver = ClearShoppingCart();
                    break;
                //删除购物车某个项数量
                case "Cancel":
                    // The delete buttons rendered by ShowShoppingCart use the product id as their
                    // element id and send it with the 'Cancel' flag. The param here is therefore a
                    // product id, which DeleteShoppingCartRecord matches against the ProId column.
                    rserver = DeleteShoppingCartRecord(Util.ChangeStrToInt(rParam));
                    break;
                //显示购物车所有商品
                case "load":
                    rserver = LoadShoppingCart();
                    break;
                //添加赠品
                case "gift":
                    rserver = GiftToShoppingCart(Util.ChangeStrToInt(rParam));
                    break;
                //订单确认
                case "confirm":
                    rserver = FinalShowShoppingCart();
                    break;
                //优惠券支付
                case "coupon":
                    // Unlike the other branches, this one forwards the whole "coupon:..." string,
                    // so HtmlPay.PayCallBackValue parses it itself.
                    rserver = HtmlPay.PayCallBackValue(eventArgument);
                    break;
                default:
                    // Quantity edits arrive here. On blur, the quantity boxes from
                    // ShowShoppingCart call the server with their id, which is the product id, and
                    // the typed value.
                    rserver = UpdateShoppingCartRecord(Util.ChangeStrToInt(rFlag), Util.ChangeStrToDecimal(rParam));
                    break;
            }
            return rserver;
        }
        /// <summary>
        /// 显示订单汇总
        /// </summary>
        /// <returns></returns>
        public static string GetCartSummary()
        {
            // Builds a one-line summary from the session cart. GetTotalQty sums ItemNum and
            // GetTotalCost sums FinalSum, so the figures match the rows shown by ShowShoppingCart;
            // with no cart both print as 0.
            StringBuilder rhtml = new StringBuilder();
            rhtml.Append("&nbsp;您的购物车中有 ");
            // The ".0000" form is removed before ".00", so a four-place whole number loses its
            // whole fraction, e.g. 3.0000 prints as 3, while a value such as 2.5 is left as it is.
            rhtml.Append(GetTotalQty().ToString().Replace(".0000", "").Replace(".00", ""));
            rhtml.Append(" 件商品,");
            rhtml.Append("总计金额:");
            // Cost uses a fixed two-place format, e.g. 190 shows as 190.00, unlike the unformatted
            // totals printed in the cart tables.
            rhtml.Append(GetTotalCost().ToString("0.00"));
            rhtml.Append("元");
            return rhtml.ToString();

        }
        /// <summary>
        /// 载入不带删除按钮和购买商品数量事件控件的购物车
        /// </summary>
        /// <returns>string</returns>
        public static string FinalShowShoppingCart()
        {

            // Renders the read-only cart for order confirmation. It has the same header and
            // columns as ShowShoppingCart, but the quantity is plain text and the delete button is
            // emitted hidden with display:none. When the cart is missing or empty, only the header
            // list is returned.
            StringBuilder shtml = new StringBuilder();
            shtml.Append("<ul class=\"lchtitle\">");
            shtml.Append("<li class=\"lchbhao\">编号</li>");
            shtml.Append("<li class=\"lchimg\">商品图片</li>\r\n");
            shtml.Append("<li class=\"lchname\">商品名称</li>\r\n");
            shtml.Append("<li class=\"lchpri\">商品价格</li>\r\n");
            shtml.Append("<li class=\"lchnum\">数量</li>\r\n");
            shtml.Append("<li class=\"lchsum\">小计</li>\r\n");
            shtml.Append("<li class=\"lchpoint\">积分</li>\r\n");
            shtml.Append("<li class=\"lchczuo\"></li>\r\n");
            shtml.Append("</ul>");
            if (System.Web.HttpContext.Current.Session["Cart"] != null)
            {
                DataTable objDataTable = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
                if (objDataTable.Rows.Count > 0)//验证
                {
                    // Running totals for the footer. sumdecimal adds each row's FinalSum and
                    // pointskey adds each row's DonatePoints, which is 0 for gift rows; e.g. rows
                    // with FinalSum 50 and 30 give 80.
                    decimal sumdecimal = 0;
                    int pointskey = 0;
                    for (int i = 0; i < objDataTable.Rows.Count; i++)
                    {
                        shtml.Append(" <ul class=\"lchtitle1\">\r\n");
                        shtml.Append("<li class=\"lchbhao\">" + objDataTable.Rows[i]["proid"].ToString() + " </li> \r\n");
                        shtml.Append("<li class=\"lchimg\"><a target='_blank' href='ProDetail.aspx?ProId=" + objDataTable.Rows[i]["proid"].ToString() + "'><img style='border:0px;' src=" + objDataTable.Rows[i]["SmallPicPath"].ToString() + " /></a></li> \r\n");
                        shtml.Append("<li class=\"lchname\"><strong><a href=\"ProDetail.aspx?ProId=" + objDataTable.Rows[i]["proid"].ToString() + "\" target=\"_blank\">" + objDataTable.Rows[i]["proName"].ToString() + "</a> </strong>\r\n<br></li>\r\n");
                        // Price and FinalSum pass through Util.ChangeStrToDecimal and are printed
                        // with the decimal's own formatting, not a fixed number of places.
                        shtml.Append("<li class=\"lchpri\">￥" + Util.ChangeStrToDecimal(objDataTable.Rows[i]["Price"].ToString()) + "</li>\r\n");
                        shtml.Append("<li class=\"lchnum\">" + objDataTable.Rows[i]["ItemNum"].ToString().Replace(".00", "").Replace(".0000", "") + "</li>\r\n");
                        shtml.Append("<li class=\"lchsum\">" + Util.ChangeStrToDecimal(objDataTable.Rows[i]["FinalSum"].ToString()) + "</li>\r\n");
                        shtml.Append("<li class=\"lchpoint\">" + objDataTable.Rows[i]["DonatePoints"].ToString() + "</li>\r\n");
                        shtml.Append("<li class=\"lchczuo\"><input id=\"" + objDataTable.Rows[i]["proId"].ToString() + "\" style='display:none' type=\"button\" value=\"删除\" onclick=\"CallServer('Cancel',this.id)\" /></li>\r\n");
                        shtml.Append("<div class=\"clr\"></div>");
                        shtml.Append("</ul>");
                        sumdecimal += Util.ChangeStrToDecimal(objDataTable.Rows[i]["FinalSum"].ToString());
                        pointskey += Util.ChangeStrToInt(objDataTable.Rows[i]["DonatePoints"].ToString());
                    }
                    shtml.Append("<div class=\"clr\"></div>\r\n");
                    shtml.Append("<br/>");
                    shtml.Append("<div class=\"lch_tip\">");
                    // This total is the sum of line subtotals only; the delivery fee is added
                    // later in CreateNewOrder.
                    shtml.Append("<span class=\"fbold font14\">订单金额合计：" + sumdecimal.ToString() + "元");
                    shtml.Append("&nbsp;&nbsp;&nbsp;增送积分合计：" + pointskey.ToString() + "</span></div>\r\n");
                }
                else
                {
                    shtml.Append("");
                }
            }
            else
            {
                shtml.Append("");
            }
            return shtml.ToString();
        }
        /// <summary>
        /// 读取购物车 动态改变
        /// </summary>
        /// <returns></returns>
        public static string ShowShoppingCart()
        {

            // Renders the editable cart returned by the clear, cancel, load, gift and quantity
            // callbacks. Each row's quantity is a text box whose id is the product id, and its
            // onblur handler sends that id and value to CallBackValue's default branch. The row's
            // delete button carries the same id with the 'Cancel' flag.
            StringBuilder shtml = new StringBuilder();
            shtml.Append("<ul class=\"lchtitle\">");
            shtml.Append("<li class=\"lchbhao\">编号</li>");
            shtml.Append("<li class=\"lchimg\">商品图片</li>\r\n");
            shtml.Append("<li class=\"lchname\">商品名称</li>\r\n");
            shtml.Append("<li class=\"lchpri\">商品价格</li>\r\n");
            shtml.Append("<li class=\"lchnum\">数量</li>\r\n");
            shtml.Append("<li class=\"lchsum\">小计</li>\r\n");
            shtml.Append("<li class=\"lchpoint\">积分</li>\r\n");
            shtml.Append("<li class=\"lchczuo\">操作</li>\r\n");
            shtml.Append("</ul>");
            // A missing session cart and a cart with no rows both yield only the header list, so
            // callers still get valid markup after ClearShoppingCart.
            if (System.Web.HttpContext.Current.Session["Cart"] != null)
            {
                DataTable objDataTable = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
                if (objDataTable.Rows.Count > 0)//验证
                {
                    decimal sumdecimal = 0;
                    int pointskey = 0;
                    for (int i = 0; i < objDataTable.Rows.Count; i++)
                    {
                        shtml.Append(" <ul class=\"lchtitle1\">\r\n");
                        shtml.Append("<li class=\"lchbhao\">" + objDataTable.Rows[i]["proid"].ToString() + " </li> \r\n");
                        shtml.Append("<li class=\"lchimg\"><a target='_blank' href='ProDetail.aspx?ProId=" + objDataTable.Rows[i]["proid"].ToString() + "'><img style='border:0px;' src=" + objDataTable.Rows[i]["SmallPicPath"].ToString() + " /></a></li> \r\n");
                        shtml.Append("<li class=\"lchname\"><strong><a href=\"ProDetail.aspx?ProId=" + objDataTable.Rows[i]["proid"].ToString() + "\" target=\"_blank\">" + objDataTable.Rows[i]["proName"].ToString() + "</a> </strong>\r\n<br></li>\r\n");
                        shtml.Append("<li class=\"lchpri\">￥" + Util.ChangeStrToDecimal(objDataTable.Rows[i]["Price"].ToString()) + "</li>\r\n");
                        // maxlength 4 limits the typed quantity to four characters. The server
                        // still caps the value at available stock in UpdateShoppingCartRecord.
                        shtml.Append("<li class=\"lchnum\"><input width='30' id=\"" + objDataTable.Rows[i]["proId"].ToString());
                        shtml.Append("\" type=\"text\" maxlength='4' value=\"" + objDataTable.Rows[i]["ItemNum"].ToString().Replace(".00", "").Replace(".0000", "") + "\" onblur=\"CallServer(this.id,this.value)\" /></li>\r\n");
                        shtml.Append("<li class=\"lchsum\">" + Util.ChangeStrToDecimal(objDataTable.Rows[i]["FinalSum"].ToString()) + "</li>\r\n");
                        shtml.Append("<li class=\"lchpoint\">" + objDataTable.Rows[i]["DonatePoints"].ToString() + "</li>\r\n");
                        shtml.Append("<li class=\"lchczuo\"><input id=\"" + objDataTable.Rows[i]["proId"].ToString() + "\" type=\"button\" value=\"删除\" onclick=\"CallServer('Cancel',this.id)\" /></li>\r\n");
                        shtml.Append("<div class=\"clr\"></div>");
                        shtml.Append("</ul>");
                        // Footer totals are accumulated in the same pass as the rows, so they
                        // reflect exactly the rows shown.
                        sumdecimal += Util.ChangeStrToDecimal(objDataTable.Rows[i]["FinalSum"].ToString());
                        pointskey += Util.ChangeStrToInt(objDataTable.Rows[i]["DonatePoints"].ToString());
                    }
                    shtml.Append("<div class=\"clr\"></div>\r\n");
                    shtml.Append("<br/>");
                    shtml.Append("<div class=\"lch_tip\">");
                    shtml.Append("<span class=\"fbold font14\">订单金额合计：" + sumdecimal.ToString() + "元");
                    shtml.Append("&nbsp;&nbsp;&nbsp;增送积分合计：" + pointskey.ToString() + "</span></div>\r\n");
                }
                else
                {
                    shtml.Append("");
                }
            }
            else
            {
                shtml.Append("");
            }
            return shtml.ToString();
        }
        /// <summary>
        /// 读取用户订单信息
        /// </summary>
        /// <param name="orderNo">订单编号</param>
        /// <returns>OrderInfo</returns>
        public static OrderInfo GetOrderInfo(string orderNo)
        {
            // Loads the order by its number through Shop.GetOrderInfo and copies the first row
            // into a new OrderInfo, converting ids, flags, money and times with the Util helpers.
            // Returns null when Util.CheckDataSet rejects the result, so callers must check before
            // using it.
            OrderInfo oi = new OrderInfo();
            using (DataSet ds = Shop.GetOrderInfo(orderNo))
            {
                if (Util.CheckDataSet(ds))//验证
                {
                    // Only the first row is read; the order number is expected to match a single
                    // order.
                    DataRow dr = ds.Tables[0].Rows[0];
                    oi.Address = dr["Address"].ToString();
                    oi.CellPhone = dr["CellPhone"].ToString();
                    oi.ConsigneeName = dr["ConsigneeName"].ToString();
                    oi.Email = dr["Email"].ToString();
                    oi.Fax = dr["Fax"].ToString();
                    oi.Telephone = dr["Telephone"].ToString();
                    oi.ZipCode = dr["ZipCode"].ToString();
                    oi.ShipingModeId = Util.ChangeStrToInt(dr["ShipingModeId"].ToString());
                    oi.IsPayByCard = Util.ChangeStrToBool(dr["IsPayByCard"].ToString());
                    oi.PayModeId = Util.ChangeStrToInt(dr["PayModeId"].ToString());
                    oi.DeliveryFee = Util.ChangeStrToDecimal(dr["DeliveryFee"].ToString());
                    oi.AddingTime = Util.ConvertToDateTime(dr["AddingTime"].ToString());
                    oi.AutoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
                    oi.GoodsFee = Util.ChangeStrToDecimal(dr["GoodsFee"].ToString());
                    oi.IsCanceled = Util.ChangeStrToBool(dr["IsCanceled"].ToString());
                    oi.IsNeedBill = Util.ChangeStrToBool(dr["IsNeedBill"].ToString());
                    oi.MemberId = dr["MemberId"].ToString();
                    oi.MemberRemarks = dr["MemberRemarks"].ToString();
                    oi.OrderId = dr["OrderID"].ToString();
                    oi.OrderStatusId = Util.ChangeStrToInt(dr["OrderStatusId"].ToString());
                    oi.PaidFlag = Util.ChangeStrToBool(dr["PaidFlag"].ToString());
                    oi.PICode = dr["PiCode"].ToString();
                    oi.TaiTou = dr["taitou"].ToString();
                    // TotalCost as stored, which CreateNewOrder sets to the goods total plus the
                    // delivery fee.
                    oi.TotalCost = Util.ChangeStrToDecimal(dr["totalcost"].ToString());
                    oi.ZipCode = dr["ZipCode"].ToString();
                    oi.CouponSum = Util.ChangeStrToDecimal(dr["CouponSum"].ToString());
                    oi.IsDeliveried = Util.ChangeStrToBool(dr["IsDeliveried"].ToString());
                }
                else
                {
                    oi = null;
                }
            }
            return oi;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 购物车中添加赠品 动态改变
        /// </summary>
        /// <param name="ProId">赠品Id</param>
        /// <returns></returns>
        private static string GiftToShoppingCart(int ProId)
        {
            //活动期间消费满最低消费额度才可领取赠品
            Activity activity = HtmlGift.GetActivity();
            // A gift is added only while the application-level "isactivity" flag reads true and
            // the cart's FinalSum total reaches the activity's BottomConsumeCost. For example,
            // with a threshold of 300 a cart of 280 gets nothing and is just re-rendered. The
            // check uses the total before the gift is added.
            if (Util.ChangeStrToBool(System.Web.HttpContext.Current.Application["isactivity"].ToString()) && GetTotalCost() >= activity.BottomConsumeCost)
                ProcessItemByGiftParam(ProId);
            return ShowShoppingCart();
        }
        /// <summary>
        /// 页面加载 处理商品信息
        /// </summary>
        /// <returns></returns>
        private static string LoadShoppingCart()
        {
            // Adds one unit of the product named by the ProId page parameter before rendering, so
            // the load callback also acts as add-to-cart when the page URL carries a product id.
            ProcessItemByUrlParam();
            return ShowShoppingCart();
        }
        /// <summary>
        /// 删除指定Id的购物车记录
        /// </summary>
        /// <param name="AutoId"></param>
        public static string DeleteShoppingCartRecord(int AutoId)
        {
            // Expects the cart to exist in session. Removes the first row whose ProId text equals
            // the given number, so the argument is a product id. AddToHtmlCart increments an
            // existing row rather than adding a second one, so there is normally one row per
            // product. If nothing matches, the cart is left unchanged.
            DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
            foreach (DataRow dr in tb.Rows)
            {
                if (dr["ProId"].ToString().Equals(AutoId.ToString()))
                {
                    tb.Rows.Remove(dr);
                    // Leaving the loop right after Remove keeps the foreach from advancing over
                    // the collection it has just changed.
                    break;
                }
            }
            System.Web.HttpContext.Current.Session["Cart"] = tb;
            return ShowShoppingCart();
        }
        /// <summary>
        /// 清空购物车
        /// </summary>
        /// <returns>string</returns>
        public static string ClearShoppingCart()
        {
            // Clear removes the rows but keeps the table and its columns in session, so a later
            // add takes the AddToHtmlCart path instead of rebuilding the schema. When there was no
            // cart, null is written back and the render shows only the header.
            DataTable cartTable = null;

            if (System.Web.HttpContext.Current.Session["Cart"] != null)
            {
                cartTable = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
                cartTable.Clear();
            }
            System.Web.HttpContext.Current.Session["Cart"] = cartTable;
            return ShowShoppingCart();
        }
        /// <summary>
        /// 获取商品库存数量
        /// </summary>
        /// <param name="AutoId">商品Id</param>
        /// <returns>decimal</returns>
        public static decimal GetProStockNumber(int AutoId)
        {
            // Queries only the StockNumber column for the product with this AutoId and returns
            // that value, or 0 when no row comes back. UpdateShoppingCartRecord uses it as the
            // ceiling for a line's quantity.
            decimal number = 0;
            Product p = new Product();
            p.ColumnList = "StockNumber";
            p.AutoId = AutoId;
            using (DataSet ds = Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))//验证
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    number += Util.ChangeStrToDecimal(dr[0].ToString());
                }
                ds.Dispose();
            }
            return number;
        }
        /// <summary>
        /// 更新购物车指定Id的记录的购买数量
        /// </summary>
        /// <param name="AutoId">ProId</param>
        /// <param name="ProNum">ProNum</param>
        private static string UpdateShoppingCartRecord(int AutoId, decimal ProNum)
        {
            // When the cart is missing or the quantity is not positive, the method only
            // re-renders. Otherwise the requested quantity is capped at the floor of current
            // stock. Asking for 10 with stock 7.5 sets 7, and with stock 0 the line drops to 0
            // units but stays in the cart.
            if (System.Web.HttpContext.Current.Session["Cart"] != null && ProNum > 0)
            {
                decimal stockNumber = GetProStockNumber(AutoId);
                if (ProNum > stockNumber)
                {
                    ProNum = Math.Floor(stockNumber);
                }
                decimal dPoints = 0;
                int ProId = 0;
                DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
                // Only the row whose ProId equals AutoId is changed. Its unit Price and per-unit
                // PointsDonation keep the values set on add, and the derived columns are
                // recomputed from them.
                foreach (DataRow dr in tb.Rows)
                {
                    ProId = Util.ChangeStrToInt(dr["ProId"].ToString());
                    if (ProId == AutoId)
                    {
                        // For example, Price 12.5, PointsDonation 3 and quantity 4 give FinalSum
                        // 50, DonatePoints 12 and ItemNum 4.
                        dPoints = Util.ChangeStrToDecimal(dr["PointsDonation"].ToString());//单个积分
                        dr["DonatePoints"] = dPoints * ProNum;
                        dr["FinalSum"] = ProNum * Util.ChangeStrToDecimal(dr["Price"].ToString());//Final sum 
                        dr["ItemNum"] = Util.ChangeStrToDecimal(ProNum.ToString().Replace(".00", ""));//Item number
                        break;
                    }
                }
                tb.Dispose();
                System.Web.HttpContext.Current.Session["Cart"] = tb;
            }
            return ShowShoppingCart();
        }
        /// <summary>
        /// 处理购物车商品参数 when you use the gift Param 
        /// </summary>
        /// <param name="ProId">GiftId</param>
        private static void ProcessItemByGiftParam(int ProId)
        {
            // Loads the gift product by id, copies the row into a Product and adds one unit to the
            // session cart, creating the cart table first when none exists. Ids of 0 or less do
            // nothing. The cart row receives only the id, name, picture, description, prices,
            // weight, gift flag and points.
            if (ProId > 0)
            {
                using (DataSet ds = Shop.GetProduct(ProId))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Product p = new Product();
                        DataRow dr = ds.Tables[0].Rows[0];
                        p.AutoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
                        p.Discount = Util.ChangeStrToDecimal(dr["Discount"].ToString());
                        p.PointsCost = Util.ChangeStrToInt(dr["PointsCost"].ToString());
                        p.PointsDonation = Util.ChangeStrToInt(dr["PointsDonation"].ToString());
                        p.ProCode = dr["ProCode"].ToString();
                        p.ProName = dr["ProName"].ToString();
                        p.SellNum = Util.ChangeStrToDecimal(dr["SellNum"].ToString());
                        p.SpecialBeginTime = Util.ConvertToDateTime(dr["SpecialBeginTime"].ToString());
                        p.SpecialEndTime = Util.ConvertToDateTime(dr["SpecialEndTime"].ToString());
                        p.SpecialPrice = Util.ChangeStrToDecimal(dr["SpecialPrice"].ToString());
                        // Stock is read as one below the stored figure; the cart row does not keep
                        // this value.
                        p.StockNumber = Util.ChangeStrToDecimal(dr["StockNumber"].ToString()) - 1;
                        p.MarketPrice = Util.ChangeStrToDecimal(dr["MarketPrice"].ToString());
                        p.Description = dr["Description"].ToString();
                        p.ProName = dr["ProName"].ToString();
                        p.SmallPicPath = dr["SmallPicPath"].ToString();
                        p.IsGift = Util.ChangeStrToBool(dr["IsGift"].ToString());
                        p.Weight = Util.ChangeStrToDecimal(dr["Weight"].ToString());
                        // Gift products earn no points, so PointsDonation is forced to 0 for them;
                        // for other products it is re-read from the row.
                        if (!(Util.ChangeStrToBool(p.IsGift.ToString())))
                        {                            
                            p.PointsDonation = (Util.ChangeStrToInt(dr["PointsDonation"].ToString()));
                        }
                        else
                        {
                            p.PointsDonation = 0;//赠品不送积分
                        }
                        // The first add in a session must build the table and its columns; later
                        // adds reuse the session table.
                        if (System.Web.HttpContext.Current.Session["Cart"] == null)
                        {
                            CreateHtmlCartAndAddItem(p);
                        }
                        else
                        {
                            AddToHtmlCart(p);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 处理购物车商品参数
        /// </summary>
        private static void ProcessItemByUrlParam()
        {
            // Follows the same copy-and-add steps as ProcessItemByGiftParam, but takes the product
            // id from the ProId page parameter, reading it once for the check and again for the
            // query. Without a positive ProId nothing is added.
            if (Util.GetPageParamsAndToInt("ProId") > 0)//验证 
            {
                using (DataSet ds = Shop.GetProduct(Util.GetPageParamsAndToInt("ProId")))//验证
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Product p = new Product();
                        DataRow dr = ds.Tables[0].Rows[0];
                        p.AutoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
                        p.Discount = Util.ChangeStrToDecimal(dr["Discount"].ToString());
                        p.PointsCost = Util.ChangeStrToInt(dr["PointsCost"].ToString());
                        p.PointsDonation = Util.ChangeStrToInt(dr["PointsDonation"].ToString());
                        p.ProCode = dr["ProCode"].ToString();
                        p.ProName = dr["ProName"].ToString();
                        p.SellNum = Util.ChangeStrToDecimal(dr["SellNum"].ToString());
                        p.SpecialBeginTime = Util.ConvertToDateTime(dr["SpecialBeginTime"].ToString());
                        p.SpecialEndTime = Util.ConvertToDateTime(dr["SpecialEndTime"].ToString());
                        p.SpecialPrice = Util.ChangeStrToDecimal(dr["SpecialPrice"].ToString());
                        p.StockNumber = Util.ChangeStrToDecimal(dr["StockNumber"].ToString()) - 1;
                        p.MarketPrice = Util.ChangeStrToDecimal(dr["MarketPrice"].ToString());
                        p.Description = dr["Description"].ToString();
                        p.ProName = dr["ProName"].ToString();
                        p.SmallPicPath = dr["SmallPicPath"].ToString();
                        p.IsGift = Util.ChangeStrToBool(dr["IsGift"].ToString());
                        p.Weight = Util.ChangeStrToDecimal(dr["Weight"].ToString());
                        // Gift items carry zero points here too, so they add nothing to
                        // GetPointsDonation or to the points footers of the cart tables.
                        if (!(Util.ChangeStrToBool(p.IsGift.ToString())))
                        {
                            p.PointsDonation = (Util.ChangeStrToInt(dr["PointsDonation"].ToString()));
                        }
                        else
                        {
                            p.PointsDonation = 0;//赠品不送积分
                        }
                        if (System.Web.HttpContext.Current.Session["Cart"] == null)
                        {
                            //There is no cart seesion exit ,so we must generator the cart session
                            CreateHtmlCartAndAddItem(p);
                        }
                        else
                        {
                            AddToHtmlCart(p);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 添加到购物车记录
        /// </summary>
        /// <param name="p">产品类</param>
        private static void AddToHtmlCart(Product p)
        {
            // Requires an existing session cart. Select filters on the ProId column. If the
            // product is already present, its row gains one unit and its totals are recomputed;
            // otherwise AddNewItemToHtmlCart appends a new row, so adds made through here keep one
            // row per product.
            DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];//get the cart cessiion;
            //To filter the records with ProductId where the current cart has been existed
            if (tb.Select("ProId=" + p.AutoId).Length > 0)//验证
            {

                foreach (DataRow dr in tb.Rows)
                {
                    if (dr["ProId"].ToString().Equals(p.AutoId.ToString()))//if this item's Id is existed, then add 1 when he add this product again;
                    {
                        // ItemNum goes up by exactly 1 per add, e.g. 2 becomes 3.
                        dr["ItemNum"] = Convert.ToDecimal((Util.ChangeStrToDecimal(dr["ItemNum"].ToString()) + 1));
                        // Gift rows are priced at SpecialPrice and other rows at the member's
                        // discounted MarketPrice. Re-adding therefore refreshes FinalSum from the
                        // current product data, while the row's Price column keeps the value from
                        // the first add.
                        if (p.IsGift.Value)
                        {
                            dr["FinalSum"] = p.SpecialPrice * Util.ChangeStrToDecimal(dr["ItemNum"].ToString());
                        }
                        else
                        {
                            HtmlCart cart = new HtmlCart();//To caculate the current cart item price;
                            // GetUnitPriceOfCurrentUser is an instance method because it keeps the
                            // discount in ViewState, which is why a separate HtmlCart is created
                            // here.
                            dr["FinalSum"] = cart.GetUnitPriceOfCurrentUser(p.MarketPrice) * Util.ChangeStrToDecimal(dr["ItemNum"].ToString());
                        }
                        // Line points are the per-unit PointsDonation times the new quantity,
                        // which is 0 for gifts.
                        dr["DonatePoints"] = p.PointsDonation * Util.ChangeStrToDecimal(dr["ItemNum"].ToString());
                    }
                }
                //If the cart session has the item which one with this ProductId ,then it can execute this logic
                System.Web.HttpContext.Current.Session["Cart"] = tb;
            }
            else//the new item 
            {//cart table existed ,but the item did not exist,so it must create a new record with the value of cart to add;
                AddNewItemToHtmlCart(p);
            }
        }
        /// <summary>
        ///  session["cart"] is null ,it must execute the following code;
        /// </summary>
        /// <param name="p">fill the p with this cart item</param>
        private static void CreateHtmlCartAndAddItem(Product p)
        {
            // Defines the cart schema the rest of the class relies on. ProId, ItemNum, FinalSum,
            // Price, Weight, IsGift, DonatePoints, PointsDonation, ProName, SmallPicPath and
            // IsBuyByPoint are all read elsewhere. Renaming or retyping them breaks rendering,
            // totals and order creation.
            DataTable tb = new DataTable();//创建购物车dataTable
            //cart's columns 
            tb.Columns.Add("ProId", typeof(int));
            tb.Columns.Add("ItemNum", typeof(decimal));
            tb.Columns.Add("IsBuyByPoint", typeof(bool));
            tb.Columns.Add("FinalSum", typeof(decimal));
            tb.Columns.Add("IsWithGift", typeof(bool));
            tb.Columns.Add("GiftId", typeof(int));
            tb.Columns.Add("Languages", typeof(string));
            tb.Columns.Add("MarketPrice", typeof(decimal));
            tb.Columns.Add("MemberPrice", typeof(decimal));
            tb.Columns.Add("Description", typeof(string));
            tb.Columns.Add("ProName", typeof(string));
            tb.Columns.Add("SmallPicPath", typeof(string));
            tb.Columns.Add("IsGift", typeof(bool));
            tb.Columns.Add("SpecialPrice", typeof(decimal));
            tb.Columns.Add("Weight", typeof(decimal));
            // DonatePoints holds the line total, per-unit points times quantity, while
            // PointsDonation holds the per-unit figure that UpdateShoppingCartRecord multiplies
            // from.
            tb.Columns.Add("DonatePoints", typeof(int));
            tb.Columns.Add("PointsDonation", typeof(int));
            tb.Columns.Add("Price", typeof(decimal));
            DataRow dr = tb.NewRow();
            HtmlCart cart = new HtmlCart();
            dr["ProId"] = p.AutoId;
            // A new line starts at one unit, so FinalSum and Price both equal the unit price and
            // DonatePoints equals the per-unit points.
            dr["ItemNum"] = 1;
            dr["IsBuyByPoint"] = false;
            // The unit price is SpecialPrice for gifts, otherwise MarketPrice times the member's
            // rank discount percent; e.g. MarketPrice 200 with a discount of 95 gives 190.
            dr["FinalSum"] = p.IsGift.Value ? p.SpecialPrice : cart.GetUnitPriceOfCurrentUser(p.MarketPrice);
            dr["IsWithGift"] = false;
            // The DataRow converts the string "-1" into the int GiftId column.
            dr["GiftId"] = "-1";
            dr["Languages"] = "";
            dr["MarketPrice"] = p.MarketPrice;
            dr["Description"] = p.Description;
            dr["ProName"] = p.ProName;

            dr["SmallPicPath"] = p.SmallPicPath;
            dr["MemberPrice"] = 20;
            dr["IsGift"] = p.IsGift;
            dr["SpecialPrice"] = p.SpecialPrice;
            dr["Weight"] = p.Weight;
            dr["DonatePoints"] = p.PointsDonation;
            dr["PointsDonation"] = p.PointsDonation;
            dr["Price"] = p.IsGift.Value ? p.SpecialPrice : cart.GetUnitPriceOfCurrentUser(p.MarketPrice);
            tb.Rows.Add(dr);
            // Once the table is stored, later adds in this session go through AddToHtmlCart.
            System.Web.HttpContext.Current.Session["Cart"] = tb;//保存到session对象中 
        }
        /// <summary>
        /// AddNewItemToHtmlCart
        /// </summary>
        private static void AddNewItemToHtmlCart(Product p)
        {

            // Appends a one-unit row to the existing session table with the same values
            // CreateHtmlCartAndAddItem writes, and relies on the columns that method created. It
            // does not check for a duplicate ProId; AddToHtmlCart does that before calling it.
            DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];//get the cart cessiion;
            DataRow dr = tb.NewRow(); //new one datarow;
            HtmlCart cart = new HtmlCart();//new one cart object;
            dr["ProId"] = p.AutoId;
            dr["ItemNum"] = 1;
            dr["IsBuyByPoint"] = false;
            dr["FinalSum"] = p.IsGift.Value ? p.SpecialPrice : cart.GetUnitPriceOfCurrentUser(p.MarketPrice);
            dr["IsWithGift"] = false;
            dr["GiftId"] = "-1";
            dr["Languages"] = "";
            dr["MarketPrice"] = p.MarketPrice;
            dr["Description"] = p.Description;
            dr["ProName"] = p.ProName;
            dr["SmallPicPath"] = p.SmallPicPath;
            dr["MemberPrice"] = 20;
            dr["IsGift"] = p.IsGift;
            dr["SpecialPrice"] = p.SpecialPrice;
            dr["Weight"] = p.Weight;
            dr["DonatePoints"] = p.PointsDonation;
            dr["PointsDonation"] = p.PointsDonation;
            dr["Price"] = p.IsGift.Value ? p.SpecialPrice : cart.GetUnitPriceOfCurrentUser(p.MarketPrice);
            tb.Rows.Add(dr);
            System.Web.HttpContext.Current.Session["Cart"] = tb;
        }
        #endregion

        #region 实例方法
        /// <summary>
        /// 获取购物车中商品名称，格式：“欧米茄电视,金边绿钟表,索爱天王”
        /// </summary>
        /// <returns>string</returns>
        public static string GetProNames()
        {
            // Joins every ProName in cart order with commas and drops the trailing comma, e.g.
            // rows A and B give "A,B". An empty cart gives an empty string and a missing cart
            // gives "-", so callers can tell the two apart.
            StringBuilder shtml = new StringBuilder();//new one stringbuilder
            if (System.Web.HttpContext.Current.Session["Cart"] != null)//验证
            {
                DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
                for (int index = 0; index < tb.Rows.Count; index++)
                {//loop each datarow of current cart
                    shtml.Append(tb.Rows[index]["ProName"].ToString());
                    shtml.Append(",");
                }
                //get the cart's productName ,
                return shtml.Length > 0 ? shtml.ToString().Substring(0, shtml.ToString().Length - 1) : string.Empty;
            }
            else
            {
                return "-";
            }
        }
        /// <summary>
        /// 计算配送费用
        /// </summary>
        /// <param name="deliveryModeId">The deliveryModeId</param>
        /// <param name="currentWeight">商品总重量，单位为KG</param>
        /// <param name="currenProductFee">购物总金额</param>
        /// <returns>decimal</returns>
        public static decimal GetDeliveryFee(int deliveryModeId, decimal currentWeight, decimal currenProductFee)
        {
            //由于配送方式是从后台数据库中读取，用户无法输入，因为选择物流后返回物流Id进行配送费计算比较方便
            decimal startingWeight = 0;//起始物流费用公斤
            // Reads the tariff of the delivery mode by id. A fee is charged only while the mode's
            // NoChargeConsumingNum threshold is above the goods total. At or above the threshold,
            // or when the mode is not found, the result stays 0.
            decimal defaultFee = 0;//起始的物流费用
            decimal plusFeeWeight = 0;//超出的物流费用公斤数为标准
            decimal defaultPlusFee = 0;//起始物流费用的基础上超出公斤时的价格
            decimal deliveryFee = 0;//本次运送产生的物流费用
            decimal noChargeConsumingNum = 0;//消费金额控制物流费用
            DeliveryMode dm = new DeliveryMode();
            dm.AutoId = deliveryModeId;
            using (DataSet ds = Shop.GetDeliveryMode(dm))
            {
                if (ds.Tables.Count > 0)//验证
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        startingWeight = Util.ChangeStrToDecimal(dr["StartingWeight"].ToString());
                        defaultFee = Util.ChangeStrToDecimal(dr["DefaultFee"].ToString());
                        plusFeeWeight = Util.ChangeStrToDecimal(dr["PlusFeeWeight"].ToString());
                        defaultPlusFee = Util.ChangeStrToDecimal(dr["DefaultPlusFee"].ToString());
                        noChargeConsumingNum = Util.ChangeStrToDecimal(dr["NoChargeConsumingNum"].ToString());//金额限制
                        // For example, take StartingWeight 1, DefaultFee 10, PlusFeeWeight 1,
                        // DefaultPlusFee 5 and a threshold of 200. Goods of 150 at 3 kg cost 10 +
                        // 5 / 1 × (3 − 1) = 20, while goods of 250 cost 0.
                        if (noChargeConsumingNum > currenProductFee)
                        {
                            //When current weight is less than the starting weight,it's fee is fixed.
                            if (currentWeight <= startingWeight)
                            {
                                deliveryFee = defaultFee;
                            }
                            else//大于要加上超出的费用 
                            {
                                // Extra weight is charged pro rata rather than rounded up to whole
                                // PlusFeeWeight steps. A PlusFeeWeight of 0 or less leaves only
                                // the default fee and avoids a division by zero.
                                deliveryFee = defaultFee + (plusFeeWeight > 0 ? (defaultPlusFee / plusFeeWeight) * (currentWeight - startingWeight) : 0);
                            }
                        }
                    }
                }
            }
            return deliveryFee;
        }
        /// <summary>
        /// 获取购物车中商品总数量
        /// </summary>
        /// <returns></returns>
        public static decimal GetTotalQty()
        {
            // Sums ItemNum across all rows, keeping fractional quantities; returns 0 when there is
            // no cart.
            if (System.Web.HttpContext.Current.Session["Cart"] != null)
            {
                decimal sum = 0;
                DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
                for (int i = 0; i < tb.Rows.Count; i++)
                {
                    DataRow dr = tb.Rows[i];
                    sum += Util.ChangeStrToDecimal(dr["ItemNum"].ToString());
                }
                return sum;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 获取购物车中所有商品的总金额
        /// </summary>
        /// <returns>decimal</returns>
        public static decimal GetTotalCost()
        {
            // Sums the rows' FinalSum values, which already reflect quantity and the discount or
            // special price, without delivery. It feeds gift eligibility, the delivery-fee
            // threshold and the order totals.
            decimal sum = 0;
            if (System.Web.HttpContext.Current.Session["Cart"] == null)
            {
                return sum;
            }
            DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
            foreach (DataRow dr in tb.Rows)
            {
                decimal mul = Util.ChangeStrToDecimal(dr["FinalSum"].ToString());
                sum += mul;
            }
            return sum;
        }
        /// <summary>
        /// 获取当前用户是否有折扣
        /// </summary>
        /// <param name="o">object</param>
        /// <returns></returns>
        private decimal GetUnitPriceOfCurrentUser(object o)
        {
            // The argument must be a boxed decimal, or the cast throws. The discount is a percent
            // from Shop.GetRankDiscountByMemberId for the member id in the cookie. It is fetched
            // once per page instance and then read from ViewState; e.g. price 200 with discount 95
            // returns 190.
            decimal price = (decimal)o;
            if (this.ViewState["discount"] == null)
            {
                decimal discount = Shop.GetRankDiscountByMemberId(new Member(MisaZoCookie.ReadMemberId()));
                this.ViewState["discount"] = discount;
            }
            return price * Util.ChangeStrToDecimal(this.ViewState["discount"].ToString()) / 100;
        }

        /// <summary>
        /// 获取购物车中积分总和
        /// </summary>
        /// <returns>int</returns>
        public static int GetPointsDonation()
        {
            // Adds the DonatePoints of rows not flagged IsGift and truncates the sum to int;
            // returns 0 when there is no cart.
            decimal sum = 0;
            if (System.Web.HttpContext.Current.Session["Cart"] == null)
            {
                return 0;
            }
            DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
            foreach (DataRow dr in tb.Rows)
            {
                if (!(Util.ChangeStrToBool(dr["IsGift"].ToString())))
                {
                    decimal total = Util.ChangeStrToInt(dr["DonatePoints"].ToString());
                    sum += total;
                }
            }
            return (int)sum;//转换int

        }
        /// <summary>
        /// 获取订单编号
        /// </summary>
        /// <returns>string</returns>
        public static string GetOrderNo()
        {
            // Generates the order number once per session and then returns the stored one, so
            // CreateNewOrder, the pay.aspx redirect and AddToDbOrderDetails all see the same
            // value. The number is the current time in yyyyMMddmmss form (year, month, day,
            // minute, second, without the hour) followed by an unpadded random number from 1 to
            // 4999.
            if (System.Web.HttpContext.Current.Session["orderId"] == null)
            {
                Random rans = new Random();
                string orderNo = System.DateTime.Now.ToString("yyyyMMddmmss") + rans.Next(1, 5000);
                System.Web.HttpContext.Current.Session["orderId"] = orderNo;
            }
            return System.Web.HttpContext.Current.Session["orderId"].ToString();
        }
        /// <summary>
        /// 获取订单付款方式radiobutton集合
        /// </summary>
        /// <returns></returns>
        public static string GetPayModeByRadioButton()
        {
            // Emits one radio named rbPayMode per pay-mode row, with ids numbered from 1 and the
            // mode's AutoId as value. The names alipay and chinabank, compared case-insensitively,
            // get fixed Chinese labels. A bank-transfer radio with value 0 and id rbPayMode0
            // follows them, and CreateNewOrder treats a posted 0 as IsPayByCard.
            StringBuilder rs = new StringBuilder();
            ThirdPartPayMode tm = new ThirdPartPayMode();
            tm.ColumnList = "[AutoId],[PayModeName]";
            tm.PageIndex = 0;
            DataSet ds = Shop.GetThirdPartPayMode(tm);
            if (ds != null)
            {

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    if (dr["paymodename"].ToString().ToLower().Equals("alipay"))//验证
                    {
                        rs.Append("<input name=\"rbPayMode\" id=\"rbPayMode" + (i + 1).ToString() + "\" type=\"radio\" value=\"" + dr[0].ToString() + "\" />支付宝\r\n\t");
                    }
                    else if (dr["paymodename"].ToString().ToLower().Equals("chinabank"))
                    {
                        rs.Append("<input name=\"rbPayMode\" id=\"rbPayMode" + (i + 1).ToString() + "\" type=\"radio\" value=\"" + dr[0].ToString() + "\" />网银\r\n\t");
                    }
                    else
                    {
                        rs.Append("<input name=\"rbPayMode\" id=\"rbPayMode" + (i + 1).ToString() + "\" type=\"radio\" value=\"" + dr[0].ToString() + "\" />" + dr[1].ToString() + "\r\n\t");
                    }
                }
                rs.Append("<input name=\"rbPayMode\" id=\"rbPayMode0\" type=\"radio\" value=\"0\" />银行电汇 \r\n\t");
            }
            else
            {
                // Shown only when the query returns no DataSet at all.
                rs.Append("请联系管理员添加在线支付方式");
            }
            return rs.ToString();
        }
        /// <summary>
        /// 获取订单配送方式
        /// </summary>
        /// <returns></returns>
        public static string GetDeliveryModeByRadioButton()
        {
            // Emits one rbDeliveryMode radio per mode, with AutoId as value and the mode name as
            // label. The posted value is the id that CreateNewOrder passes to GetDeliveryFee.
            StringBuilder rs = new StringBuilder();
            DeliveryMode dm = new DeliveryMode();
            dm.ColumnList = "[AutoId],[DeliveryModeName]";
            dm.PageIndex = 0;
            DataSet ds = Shop.GetDeliveryMode(dm);
            if (ds != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    rs.Append("<input name=\"rbDeliveryMode\" id=\"rbDeliveryMode" + (i + 1).ToString() + "\" type=\"radio\" value=\"" + dr[0].ToString() + "\" />" + dr[1].ToString() + "\r\n\t");
                }
            }
            else
            {
                rs.Append("请联系管理员添加配送方式");
            }
            return rs.ToString();
        }

        /// <summary>
        /// 获取订单总商品数
        /// </summary>
        /// <returns></returns>
        public static string GetOrderProTotalNum()
        {
            // Strips the zero-fraction text from each row's ItemNum, converts it to an int and
            // returns the sum as a string; returns "0" when there is no cart or it has no rows.
            int Number = 0;
            if (System.Web.HttpContext.Current.Session["Cart"] != null)//验证是否为空
            {
                DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
                if (tb.Rows.Count > 0)
                {
                    for (int i = 0; i < tb.Rows.Count; i++)
                    {
                        Number += Util.ChangeStrToInt(tb.Rows[i]["ItemNum"].ToString().Replace(".0000", "").Replace(".00", ""));
                    }
                }
            }
            return Number.ToString();
        }
        /// <summary>
        /// 创建新订单
        /// </summary>
        public static void CreateNewOrder()
        {
            // Application.Lock serializes order creation across all requests of the application.
            // It is released in the catch before the exception is rethrown, and again after the
            // insert block.
            System.Web.HttpContext.Current.Application.Lock();
            OrderInfo oi = new OrderInfo();
            if (System.Web.HttpContext.Current.Session["Cart"] != null)//veryfy
            {
                string languages = MisaZoCookie.ReadMemberLanguage();
                DateTime orderadddate = DateTime.Now;
                oi = new OrderInfo();
                oi.Languages = languages;
                oi.AddingTime = orderadddate;
                // Contact and address values come from posted fields named txt..., matching the
                // checkout form.
                oi.Address = System.Web.HttpContext.Current.Request["txtAddress"].ToString();
                oi.CellPhone = System.Web.HttpContext.Current.Request["txtCellPhone"].ToString();
                oi.ConsigneeName = System.Web.HttpContext.Current.Request["txtName"].ToString();
                oi.Telephone = System.Web.HttpContext.Current.Request["txtTellPhone"].ToString();

                oi.Email = System.Web.HttpContext.Current.Request["txtEmail"].ToString();
                oi.Fax = System.Web.HttpContext.Current.Request["txtFax"].ToString();
                oi.ZipCode = System.Web.HttpContext.Current.Request["txtZipCode"].ToString();
                // A bank-transfer choice, value 0 from GetPayModeByRadioButton, marks the order
                // IsPayByCard, and WritePaySubmitButton then renders no online pay button.
                oi.IsPayByCard = (System.Web.HttpContext.Current.Request["rbPayMode"].ToString() == "0" ? true : false);
                oi.MemberId = MisaZoCookie.ReadMemberId();
                oi.MemberRemarks = System.Web.HttpContext.Current.Request["txtRemarks"].ToString();
                // The session order number becomes OrderId and is later used to look up the new
                // row's AutoId.
                oi.OrderId = GetOrderNo();
                oi.OrderStatusId = -1;
                oi.PaidFlag = false;
                oi.PayModeId = Util.ChangeStrToInt(System.Web.HttpContext.Current.Request["rbPayMode"].ToString());
                oi.PICode = "";
                oi.ReceiveSum = 0;
                oi.ShipingModeId = Util.ChangeStrToInt(System.Web.HttpContext.Current.Request["rbDeliveryMode"].ToString());
                // The delivery fee uses the cart's total weight and goods cost, and TotalCost adds
                // it on top, e.g. goods 150 plus a fee of 20 gives 170.
                oi.DeliveryFee = GetDeliveryFee(oi.ShipingModeId, GetTotalWeight(), GetTotalCost());
                oi.TotalCost = GetTotalCost() + oi.DeliveryFee;
                oi.PointsDonation = Util.ChangeStrToInt(System.Web.HttpContext.Current.Request["txtPointsDonation"].ToString());
                oi.RelatingCoupons = "";
                oi.GoodsFee = GetTotalCost();
                oi.PageIndex = 0;
                oi.ColumnList = "*";
                try
                {
                    if (Shop.AddOrderInfo(oi) > 0)//执行成功
                    {
                        // Detail rows reference the order's database AutoId, which is looked up by
                        // OrderId after the insert.
                        int orderDataAutoId = Shop.GetOrderAutoIdByOrderId(oi);//获取刚加的订单Id
                        int number = 0;
                        DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
                        // One OrderDetails object is reused for every row, and each iteration
                        // overwrites the fields it sets before inserting.
                        OrderDetails od = new OrderDetails();
                        if (tb.Rows.Count > 0)//是否合法
                        {
                            foreach (DataRow dr in tb.Rows)
                            {
                                od.ProId = Util.ChangeStrToInt(dr["ProId"].ToString());
                                od.OrderAutoId = orderDataAutoId;//the orderdetail's  foregin key to PrimaryKey of OrderInfo
                                od.ItemNum = Util.ChangeStrToDecimal(dr["ItemNum"].ToString());
                                od.IsBuyByPoint = Util.ChangeStrToBool(dr["IsBuyByPoint"].ToString());
                                od.FinalSum = Util.ChangeStrToDecimal(dr["FinalSum"].ToString());
                                od.BackRemarks = oi.BackRemarks;
                                od.AddingTime = orderadddate;
                                od.UnitPrice = Util.ChangeStrToDecimal(dr["Price"].ToString());
                                od.Weight = Util.ChangeStrToDecimal(dr["Weight"].ToString());
                                od.Languages = languages;
                                if (Shop.AddOrderDetails(od) > 0)//验证
                                {
                                    number++;
                                }
                            }
                            // If any detail insert reports no rows affected, the order header is
                            // removed through Shop.DelOrderInfo.
                            if (number != tb.Rows.Count)
                            {
                                Shop.DelOrderInfo(oi);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    System.Web.HttpContext.Current.Application.UnLock();
                    throw;
                }
            }
            System.Web.HttpContext.Current.Application.UnLock();
            // The notice is built after the lock is released, so mail delivery does not hold it.
            // When no cart existed, oi is a blank OrderInfo and no order was written.
            string mailBody = CreateRegBody(MisaZoCookie.ReadMemberId(), oi.OrderId, GetTotalQty(), GetTotalCost(), Util.GetUserIP());//mailBody                          
            string mailFrom = string.Empty;
            string mailPwd = string.Empty;
            string smtpServer = string.Empty;
            string siteDomain = string.Empty;
            // Mail settings come from the cached EmailConfig for the member's language; with none
            // cached, no mail is sent and the redirect still happens. The notice goes from the
            // shop's address to itself, and a copy is logged with Shop.AddSendMail only when
            // SendEmail succeeds.
            object oEmail = Global.GetCachedData("EmailConfig", MisaZoCookie.ReadMemberLanguage());
            if (oEmail != null)
            {
                EmailConfig em = (EmailConfig)oEmail;
                mailFrom = em.Email;
                mailPwd = em.Pwd;
                smtpServer = em.SmtpServer;
                siteDomain = ((MisaZo.Entity.Config)Global.GetCachedData("Config", MisaZoCookie.ReadMemberLanguage())).SiteDomain;
                if (SendEmail(mailFrom, mailFrom, "客户新下订单", mailBody, mailPwd, smtpServer, siteDomain))//send the emai
                {
                    //send the mail with fix format
                    SendMail sm = new SendMail();
                    sm.Content = mailBody;
                    sm.Languages = MisaZoCookie.ReadMemberLanguage();
                    sm.Receiver = mailFrom;
                    sm.Sender = mailFrom;
                    sm.Title = "客户新下订单";
                    Shop.AddSendMail(sm);
                }
            }
            // The redirect passes the session order number to the payment page.
            System.Web.HttpContext.Current.Response.Redirect("pay.aspx?orderId=" + GetOrderNo());
        }
        /// <summary>
        /// 将订单详情写入数据库
        /// </summary>
        public static int AddToDbOrderDetails()
        {
            // Writes detail rows for an order already stored under the session order number: the
            // header is reloaded with GetOrderInfo, its AutoId is looked up and each cart row is
            // inserted. Returns 1 when the loop finishes without an exception, whatever each
            // AddOrderDetails returns, and -1 when one is thrown. Either way the lock is released
            // before the notice mail.
            System.Web.HttpContext.Current.Application.Lock();
            int result = 0;
            OrderInfo oi = GetOrderInfo(GetOrderNo());
            try
            {
                oi.OrderId = GetOrderNo();
                int orderDataAutoId = Shop.GetOrderAutoIdByOrderId(oi);//获取订单Id
                int number = 0;
                DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
                OrderDetails od = new OrderDetails();
                if (tb.Rows.Count > 0)//是否合法
                {
                    foreach (DataRow dr in tb.Rows)
                    {
                        od.ProId = Util.ChangeStrToInt(dr["ProId"].ToString());
                        od.OrderAutoId = orderDataAutoId;//the orderdetail's  foregin key to PrimaryKey of OrderInfo
                        od.ItemNum = Util.ChangeStrToDecimal(dr["ItemNum"].ToString());
                        od.IsBuyByPoint = Util.ChangeStrToBool(dr["IsBuyByPoint"].ToString());
                        od.FinalSum = Util.ChangeStrToDecimal(dr["FinalSum"].ToString());
                        od.BackRemarks = oi.BackRemarks;
                        od.AddingTime = DateTime.Now;
                        od.UnitPrice = Util.ChangeStrToDecimal(dr["Price"].ToString());
                        od.Weight = Util.ChangeStrToDecimal(dr["Weight"].ToString());
                        od.Languages = MisaZoCookie.ReadMemberLanguage();
                        if (Shop.AddOrderDetails(od) > 0)//验证
                        {
                            number += number;
                        }
                    }
                }
                result = 1;
            }
            catch (Exception)
            {
                result = -1;
            }
            System.Web.HttpContext.Current.Application.UnLock();
            //send the mail
            string mailBody = CreateRegBody(MisaZoCookie.ReadMemberId(), oi.OrderId, GetTotalQty(), oi.TotalCost, Util.GetUserIP());//mailBody
            string mailFrom = string.Empty;
            string mailPwd = string.Empty;
            string smtpServer = string.Empty;
            string siteDomain = string.Empty;
            object oEmail = Global.GetCachedData("EmailConfig", MisaZoCookie.ReadMemberLanguage());
            if (oEmail != null)
            {
                EmailConfig em = (EmailConfig)oEmail;
                mailFrom = em.Email;
                mailPwd = em.Pwd;
                smtpServer = em.SmtpServer;
                siteDomain = ((MisaZo.Entity.Config)Global.GetCachedData("Config", MisaZoCookie.ReadMemberLanguage())).SiteDomain;
                // The subject names the site through HtmlContent.GetSiteInfo.siteName, while the
                // logged copy keeps the fixed title.
                if (SendEmail(mailFrom, mailFrom, "来自[" + HtmlContent.GetSiteInfo.siteName + "]客户最新订单信息", mailBody, mailPwd, smtpServer, siteDomain))//send the emai
                {
                    //send the mail with fix format
                    SendMail sm = new SendMail();
                    sm.Content = mailBody;
                    sm.Languages = MisaZoCookie.ReadMemberLanguage();
                    sm.Receiver = mailFrom;
                    sm.Sender = mailFrom;
                    sm.Title = "客户新下订单";
                    Shop.AddSendMail(sm);
                }
            }
            return result;
        }
        /// <summary>
        /// 写支付方式
        /// </summary>
        /// <param name="oi">OrderInfo</param>
        /// <returns></returns>
        public static string WritePaySubmitButton(OrderInfo oi)
        {
            // For online pay modes, returns an image button that navigates to SendPay1.aspx with
            // the order id. When IsPayByCard is true, which is the bank-transfer choice, it
            // returns an empty string.
            string htmlCode = string.Empty;
            if (oi.IsPayByCard != true)
            {
                htmlCode = "<input type=\"image\" onclick='window.location=\"SendPay1.aspx?orderId=" + oi.OrderId + "\"' src=\"images/paymoneybtn.gif\" border=\"0\" />";
            }
            return htmlCode;
        }
        /// <summary>
        /// 创建发送邮件正文
        /// </summary>
        /// <param name="memberId">memberId</param>
        /// <param name="orderId">orderId</param>
        /// <param name="itemNum">itemNum</param>
        /// <param name="totalCost">totalCost</param>
        /// <param name="regIp">regIp</param>
        /// <returns>string</returns>
        private static string CreateRegBody(string memberId, string orderId, decimal itemNum, decimal totalCost, string regIp)
        {
            // Builds the HTML fragment for the order notice: member id, order number, quantity,
            // total, client IP and the server's current time. A blank or whitespace-only member id
            // prints as Anonymous.
            StringBuilder shtml = new StringBuilder();
            shtml.Append("<div style='margin:2px;'>");
            shtml.Append("<hr size='1' noshade='noshade' style='border:1px #cccccc dotted;'/><br/>");
            shtml.Append("会员账号:");
            shtml.Append(memberId.Trim().Length != 0 ? memberId : "Anonymous");
            shtml.Append("<br/>");
            shtml.Append("单据编号:");
            shtml.Append(orderId);
            shtml.Append("<br/>");
            shtml.Append("商品数量:");
            shtml.Append(itemNum);
            shtml.Append("&nbsp;总计金额:");
            shtml.Append(totalCost.ToString());
            shtml.Append("<br/>");
            shtml.Append("客户Ip:");
            shtml.Append(regIp);
            shtml.Append("<br/>");
            shtml.Append("下单时间:");
            shtml.Append(DateTime.Now.ToString());
            shtml.Append("<br/>");
            shtml.Append("<hr size='1' noshade='noshade' style='border:1px #cccccc dotted;'/>");
            shtml.Append("</div>");
            return shtml.ToString();
        }
        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="mailFrom">发送方</param>
        /// <param name="mailTo">接收方</param>
        /// <param name="mailTitle">邮件标题</param>
        /// <param name="mailBody">邮件体</param>
        /// <param name="mailPwd">发件人密码</param>
        /// <returns>bool</returns>
        private static bool SendEmail(string mailFrom, string mailTo, string mailTitle, string mailBody, string mailPwd, string smtpServer, string siteDomain)
        {
            // Wraps the body in a full XHTML page with inline styles and a footer link to
            // siteDomain labelled with the site name. It then sends the page through
            // MisaZo.Plugin.Mail.SendMail with the given SMTP server and sender password. A status
            // of 0 returns true and any other status returns false.
            StringBuilder shtml = new StringBuilder();
            shtml.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
            shtml.Append("<html xmlns='http://www.w3.org/1999/xhtml' ><head><style>");
            shtml.Append(".bgstyle{ width: 98%;height:auto; margin: 0px auto; margin-bottom:20px; border:1px solid #96C2F1; background-color: #EFF7FF;font-size:12px;}\n");
            shtml.Append(".bgstyle h5{margin: 1px;background-color: #B2D3F5;height: 24px;font-size:13px;color:#6699cc}</style>\n");
            shtml.Append("</head><body><div class='bgstyle'><h5>客户新下订单信息");
            shtml.Append("</h5>");
            shtml.Append(mailBody);
            shtml.Append("来源：<a target='_blank' href='");
            shtml.Append(siteDomain);
            shtml.Append("'>");
            shtml.Append(HtmlContent.GetSiteInfo.siteName);
            shtml.Append("</a>");
            shtml.Append("</div></body></html>");
            int _returnStatus = MisaZo.Plugin.Mail.SendMail(mailFrom, mailTo, mailTitle, shtml.ToString(), mailPwd, smtpServer);
            if (_returnStatus == 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 获取购物车中产品总重量
        /// </summary>
        /// <returns>decimal</returns>
        public static decimal GetTotalWeight()
        {
            // Sums unit weight times quantity over all rows, e.g. 0.5 kg × 4 plus 2 kg × 1 gives 4
            // kg, which GetDeliveryFee treats as kilograms. Returns 0 when there is no cart.
            decimal sum = 0;
            if (System.Web.HttpContext.Current.Session["Cart"] != null)
            {
                DataTable tb = (DataTable)System.Web.HttpContext.Current.Session["Cart"];
                if (tb.Columns.Count > 0)//验证不能为0
                {
                    foreach (DataRow dr in tb.Rows)
                    {
                        sum += Util.ChangeStrToDecimal(dr["Weight"].ToString()) * Util.ChangeStrToDecimal(dr["ItemNum"].ToString());//Weight and num
                    }

                }
            }
            return sum;
        }
        #endregion
    }
}
