/*
 * Builds HTML fragments for the storefront: the header menu, home-page product blocks, paged
 * product lists, product detail data, side views, help items and member favourites. Each method
 * fills a query object such as Product, passes it to MisaZo.Logic.Shop and appends markup for
 * every returned DataRow. Most methods reset and then fill the thread-static builder, and many
 * assign the thread-static dr, so two of them must not interleave on one thread. Request values
 * such as Page, ProId, cateid, brandId, ClassId and KeyWords are read through Util. Paged lists
 * run a second count(*) query with the same filters to fill RecordCount.
 */
using System;
using System.Text;
using System.Data;

using MisaZo.Common;
using MisaZo.Config;
using MisaZo.Entity;

namespace MisaZo.Web.Html
{
    public partial class HtmlProduct : System.Web.UI.Page
    {
        /// <summary>
        /// Page size for the favourites list in GetMemberCollection, which is the only method that
        /// reads this field. The product queries set their own literal sizes instead: 4, 8, 10, 16
        /// or 1000 rows, and 1 for the count queries.
        /// </summary>
        static int PageSize = 10;
        /// <summary>
        /// One builder per thread, shared by every static method running on that thread. Each
        /// method replaces it with a new StringBuilder before appending, except
        /// GetRelatingProduct, which returns whatever the last caller on the thread left in it.
        /// </summary>
        [ThreadStatic]
        static StringBuilder builder;
        /// <summary>
        /// Row variable shared by the static methods on the same thread. GetProductDetail and
        /// GetMemberCollection declare a local of the same name instead.
        /// </summary>
        [ThreadStatic]
        static DataRow dr;

        /// <summary>
        /// Thin wrapper over HttpUtility.HtmlEncode. Names, titles, product codes and picture paths
        /// pass through it before they are placed in text or attributes. Numeric ids, prices, stock
        /// figures and dates are appended without it.
        /// </summary>
        private static string Encode(string value)
        {
            return System.Web.HttpUtility.HtmlEncode(value);
        }

        /// <summary>
        /// 获取站点信息
        /// </summary>
        public static MisaZo.Entity.Config GetSiteInfo
        {
            get
            {
                // Starts from a new Config so that callers always get an object, even when the
                // cache has no entry yet.
                MisaZo.Entity.Config config = new MisaZo.Entity.Config();
                Object obj2 = Global.GetCachedData("Config","");
                // A null result from the cache leaves the new default instance in place. Otherwise
                // the cached object is cast to Config and returned as is.
                if (obj2 != null)
                {
                    config = (MisaZo.Entity.Config)obj2;
                }
                return config;
            }
        }

        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <returns>菜单列表</returns>
        public static string GetHeaderMenuList()
        {
            // Replaces the thread-shared builder so that markup left by an earlier call on this
            // thread is not carried into the menu.
            builder = new StringBuilder();
            // Category id 0 is passed to GetCategory. When CheckDataSet rejects the set, not even
            // the wrapper div or the home link is written, and the method returns an empty string.
            using (DataSet ds = MisaZo.Logic.Shop.GetCategory(0))
            {
                if (Util.CheckDataSet(ds))
                {
                    builder.Append("<div class=\"header_menu\">\r\n");
                    builder.Append("<ul>\r\n");
                    builder.Append("<li class=\"current\"><a href=\"Index.aspx\" class=\"fwhite\">首页</a></li>\r\n");
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow row = ds.Tables[0].Rows[i];
                        // The loop breaks once the index reaches 6, so at most six categories
                        // follow the fixed home link. For a table of 10 rows, rows 0 to 5 are
                        // written and rows 6 to 9 are skipped.
                        if (i > 5)
                        {
                            break;
                        }
                        // The link puts the category autoid into the cateid query parameter, which
                        // GetAllProductsList reads back to filter by ParentId. The full name goes
                        // into the title attribute. A copy cut to CategoryNameLength becomes the
                        // link text, and both are encoded. The length setting comes from
                        // HtmlContent.GetSiteInfo, not from this class's own property.
                        builder.Append("<li><a href=\"Product.aspx?cateid=" + row["autoid"].ToString() + "\" title='" + Encode(row["CatName"].ToString()) + "'>" + Encode(Util.CutString(row["CatName"].ToString(), HtmlContent.GetSiteInfo.CategoryNameLength)) + "</a></li>\r\n");
                    }
                    builder.Append("</ul>\r\n");
                    builder.Append("<div class=\"clr\"></div>\r\n</div>\r\n");
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// Returns a plain brand name, with no markup. It sends the logic layer a Brand whose only
        /// assigned field is AutoId.
        /// </summary>
        public static string GetProBrandName(int brandId)
        {
            Brand brand = new Brand();
            brand.AutoId = brandId;
            return MisaZo.Logic.Shop.GetBrandName(brand);
        }

        /*
         * WriteIndexPromotion():首页促销商品
         */
        public static string WriteIndexPromotion()
        {
            // Resets the shared builder before the promotion block is appended.
            builder = new StringBuilder();
            Product p = new Product();
            // Only these four columns come back from the query, so the row reads below must stay
            // within them. Names such as smallpicpath still find SmallPicPath because DataTable
            // column lookup falls back to a case-insensitive match.
            p.ColumnList = "[AutoId],[ProName],[MarketPrice],[SmallPicPath]";
            // Selects up to four products that are published, new and recommended at the same
            // time, ordered by ClickNum.
            p.PageSize = 4;
            p.IsPublished = true;
            p.IsNew = true;
            p.IsRecommended = true;//新品推荐
            p.SortingName = "[ClickNum]";
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                // When CheckDataSet fails, the loop is skipped and the method returns an empty
                // string.
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<p class=\"pPic3\">\r\n");
                        builder.Append("<i class=\"iPic\"><a href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\">\r\n");
                        builder.Append("<img src=\"" + Encode(dr["smallpicpath"].ToString()) + "\">\r\n");
                        builder.Append("</a></i><i class=\"iTitle\"><a href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\" class=\"fgray\">" + Encode(Util.CutString(dr["proname"].ToString(), GetSiteInfo.ProNameLength)) + "</a></i> <i class=\"iTitle1\">市场价：");
                        // The market price is printed with a ".0000" suffix trimmed to ".00". For
                        // example, "128.0000" becomes "128.00", while "128.5000" has no such
                        // substring and is printed unchanged.
                        builder.Append(dr["MarketPrice"].ToString().Replace(".0000", ".00"));
                        builder.Append("元</i>\r\n");
                        builder.Append("<i class=\"iTitle\"><a  href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\" class=\"forange\">");
                        // Logged-in members get an extra discounted line inside the link. Guests
                        // see only the market price above it.
                        if(Util.IsMemberLogged())
                        {
                            builder.Append("<strong>对您售价：");
                            // The market price is multiplied by the member's rank discount,
                            // divided by 100 and formatted to two decimals. A price of 200.0000
                            // with a discount of 85 gives 200 × 85 / 100 = 170.00.
                            builder.Append((Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00"));
                            builder.Append("</strong>元");
                        }
                        builder.Append("</a></i>\r\n");
                        builder.Append("</p>\r\n<div class=\"clr\">\r\n</div>\r\n");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取首页品牌展示
        /// </summary>
        /// <returns></returns>
        public static string GetIndexBrand()
        {
            // Resets the shared builder for the brand list.
            builder = new StringBuilder();
            Brand brand = new Brand();
            brand.ColumList = "[AutoId],[Name]";
            // One query with a page size of 1000 supplies every brand link in this block. Only
            // AutoId and Name are requested.
            brand.PageSize = 1000;
            using (DataSet ds = MisaZo.Logic.Shop.GetBrand(brand))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<li>");
                        // The brand id travels in the brandId parameter, which GetAllProductsList
                        // reads back. The title attribute holds the full encoded name, and the
                        // visible text is cut to BrandNameLength from HtmlContent's site settings.
                        builder.Append("<a title=\"" + Encode(dr["name"].ToString()) + "\" href=\"product.aspx?brandId=" + dr["AutoId"].ToString() + "\">" + Encode(Util.CutString(dr["name"].ToString(), HtmlContent.GetSiteInfo.BrandNameLength)) + "</a> ");
                        builder.Append("</li>\r\n");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取首页销售排行榜
        /// </summary>
        /// <returns></returns>
        public static string GetIndexSaleRank()
        {
            // Resets the shared builder for the sales ranking.
            builder = new StringBuilder();
            Product product = new Product();
            product.ColumnList = "[AutoId],[ProName],[MarketPrice]";
            // Selects the top ten published products ordered by the sellnum column.
            product.PageSize = 10;
            product.IsPublished = true;
            product.SortingName = "[sellnum]";
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(product))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        // The first three ranks get distinct styling: index 0 is wrapped in a
                        // strong element with class fred, index 1 in a forange span and index 2 in
                        // a fpruple span. From index 3 onward the name is plain link text. Every
                        // name is cut to 20 characters.
                        if (i == 0)
                        {
                            builder.Append("<li><a title='" + Encode(dr["proname"].ToString()) + "' href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\"><strong class=\"fred\">" + Encode(Util.CutString(dr["proname"].ToString(), 20)) + "</strong></a></li>\r\n");
                        }
                        else if (i == 1)
                        {
                            builder.Append("<li><a title='" + Encode(dr["proname"].ToString()) + "' href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\"><span class=\"forange\">" + Encode(Util.CutString(dr["proname"].ToString(), 20)) + "</span></a></li>\r\n");
                        }
                        else if (i == 2)
                        {
                            builder.Append("<li><a title='" + Encode(dr["proname"].ToString()) + "' href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\"><span class=\"fpruple\">" + Encode(Util.CutString(dr["proname"].ToString(), 20)) + "</span></a></li>\r\n");
                        }
                        else
                        {
                            builder.Append("<li><a title='" + Encode(dr["proname"].ToString()) + "' href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\">" + Encode(Util.CutString(dr["proname"].ToString(), 20)) + "</a></li>\r\n");
                        }
                    }
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// 获取首页的热点产品
        /// </summary>
        /// <returns></returns>
        public static string GetIndexHitPro()
        {
            // Resets the shared builder for the click-count block.
            builder = new StringBuilder();
            Product p = new Product();
            p.ColumnList = "[AutoId],[ProName],[MarketPrice],[SmallPicPath]";
            // Selects eight published products ordered by ClickNum.
            p.PageSize = 8;
            p.IsPublished = true;
            p.SortingName = "[ClickNum]";
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<li>");
                        builder.Append("<a title='" + Encode(dr["ProName"].ToString()) + "' href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\">");
                        // The thumbnail is fixed at 120 by 120 pixels, and its encoded small
                        // picture path is used as the source.
                        builder.Append("<img height=\"120\" src=\"" + Encode(dr["smallpicpath"].ToString()) + "\" width=\"120\" /></a><br />");
                        builder.Append("<span class=\"goodsName\"><a href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\">" + Encode(Util.CutString(dr["ProName"].ToString(), 25)) + "</a></span><br />");
                        // This block prints the trimmed market price for every visitor. It has no
                        // member-discount branch, unlike GetIndexNewPro and GetIndexHotPro.
                        builder.Append("本店售价(现有市场价)111： <span class=\"n\">￥" + dr["marketprice"].ToString().Replace(".0000", ".00") + "元 </span>");
                        builder.Append("<br/>");
                        builder.Append("<div style=\"padding-top: 0px\" align=\"center\">");
                        builder.Append("<a href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append("<img src=\"images/gm.gif\"></a> &nbsp;");
                        // The wishlist icon passes the AddWishList.aspx address with the product
                        // id to a client-side Start function. The buy icon just above it links to
                        // the detail page.
                        builder.Append("<img style=\"cursor:pointer;\" onclick=\"javascript:Start('AddWishList.aspx?proid=" + dr["autoid"].ToString() + "')\" src=\"images/sc.gif\"></div>");
                        builder.Append("</li>");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取首页的新品上架
        /// </summary>
        /// <returns></returns>
        public static string GetIndexNewPro()
        {
            // Resets the shared builder for the new-products block.
            builder = new StringBuilder();
            Product p = new Product();
            // Selects eight published products flagged IsNew. No sorting field is set, so the
            // order is whatever a new Product leaves in place.
            p.PageSize = 8;
            p.IsNew = true;
            p.IsPublished = true;
            p.ColumnList = "[AutoId],[ProName],[SmallPicPath],[KeyWords],[MarketPrice]";
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<li>");
                        builder.Append("<a  href='prodetail.aspx?proId=" + dr["AutoId"].ToString() + "'>");
                        // The image title carries the encoded full name, and its source is the
                        // encoded small picture path, shown at 100 by 100 pixels.
                        builder.Append("<img height=\"100\" width=\"100\" title='" + Encode(dr["proName"].ToString()) + "' src=\"" + Encode(dr["smallPicPath"].ToString()) + "\" alt=\"\" /></a><br/>\r\n");
                        builder.Append("<span class=\"goodsName\"><a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\" title='" + Encode(dr["proName"].ToString()) + "'>");
                        builder.Append(Encode(Util.CutString(dr["proName"].ToString(), HtmlContent.GetSiteInfo.ProNameLength)) + "</a></span><br/>\r\n");
                        // Members see the discounted price, computed as market price × rank
                        // discount / 100 and shown with two decimals. Guests see the market price
                        // with ".0000" trimmed to ".00".
                        if (Util.IsMemberLogged())
                        {
                            builder.Append("对您售价： <span class=\"n\">￥");
                            builder.Append((Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00"));
                            builder.Append("元</span><br/>\r\n");
                        }
                        else
                        {
                            builder.Append("本店售价： <span class=\"n\">￥");
                            builder.Append(dr["marketprice"].ToString().Replace(".0000", ".00"));
                            builder.Append("元</span><br/>\r\n");
                        }
                        builder.Append("<div style=\"padding-top: 0px\" align=\"center\">\r\n");
                        builder.Append("<a href='prodetail.aspx?proId=" + dr["AutoId"].ToString() + "'>\r\n");
                        builder.Append("<img src=\"images/gm.gif\"></a> &nbsp; \r\n");
                        builder.Append("<img style=\"cursor:pointer;\" onclick=\"javascript:Start('AddWishList.aspx?proid=" + dr["autoid"].ToString() + "')\" src=\"images/sc.gif\"></div>\r\n");
                        builder.Append("</li> \r\n");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 首页热卖返回
        /// </summary>
        /// <returns></returns>
        public static string GetIndexHotPro()
        {
            // Resets the shared builder for the hot-products block.
            builder = new StringBuilder();
            Product p = new Product();
            // Selects eight published products flagged IsHot. The picture, name, price branch and
            // buttons follow the same pattern as GetIndexNewPro.
            p.PageSize = 8;
            p.IsHot = true;
            p.IsPublished = true;
            p.ColumnList = "[AutoId],[ProName],[ProviderId],[KeyWords],[SpecialPrice],[MarketPrice],[SmallPicPath]";
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<li>");
                        builder.Append("<a title='" + Encode(dr["ProName"].ToString()) + "' href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\">\r\n");
                        builder.Append("<img height=\"100\" src=\"" + Encode(dr["smallpicpath"].ToString()) + "\" width=\"100\" /></a><br />\r\n");
                        builder.Append("<span class=\"goodsName\"><a title='" + Encode(dr["ProName"].ToString()) + "' href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\">" + Encode(Util.CutString(dr["ProName"].ToString(), HtmlContent.GetSiteInfo.ProNameLength)) + "</a></span><br />\r\n");
                        // The price rule is the same as in the other home blocks. Both the member
                        // and the guest line end with a trailing space inside the span.
                        if (Util.IsMemberLogged())
                        {
                            builder.Append("对您售价： <span class=\"n\">￥" + (Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00") + "元 </span>\r\n");
                        }
                        else
                        {
                            builder.Append("本店售价： <span class=\"n\">￥" + dr["marketprice"].ToString().Replace(".0000", ".00") + "元 </span>\r\n");
                        }
                        builder.Append("<br/>\r\n");
                        builder.Append("<div style=\"padding-top: 0px\" align=\"center\">");
                        builder.Append("<a href=\"ProDetail.aspx?ProId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append("<img src=\"images/gm.gif\"></a> &nbsp; ");
                        builder.Append("<img style=\"cursor:pointer;\" onclick=\"javascript:Start('AddWishList.aspx?proid=" + dr["autoid"].ToString() + "')\" src=\"images/sc.gif\"></div>");
                        builder.Append("</li>");
                    }
                }
            }
            return builder.ToString();
        }
        //产品详细页热卖产品名返回
        public static string GetProDetailHotPro()
        {
            // Resets the shared builder for the name-only hot list.
            builder = new StringBuilder();
            Product p = new Product();
            // Runs the same IsHot, published, eight-row query as GetIndexHotPro, but writes only a
            // list of links.
            p.PageSize = 8;
            p.IsHot = true;
            p.IsPublished = true;
            p.ColumnList = "[AutoId],[ProName],[ProviderId],[KeyWords],[SpecialPrice]";
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<li><a title='" + Encode(dr["proName"].ToString()) + "' href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\" title=\"\">");
                        // Each link text is the encoded name cut to 23 characters, and each item
                        // closes with a line break.
                        builder.Append(Encode(Util.CutString(dr["proName"].ToString(), 23)) + "</a></li> \r\n");
                    }
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// 获取首页的精品推荐
        /// </summary>
        /// <returns></returns>
        public static string GetIndexBestPro()
        {
            // Resets the shared builder for the recommended block.
            builder = new StringBuilder();
            Product p = new Product();
            // Selects eight published products flagged IsRecommended. They are rendered with a
            // picture, name, member or guest price and the buy and wishlist buttons.
            p.PageSize = 8;
            p.IsRecommended = true;
            p.IsPublished = true;
            p.ColumnList = "[AutoId],[ProName],[KeyWords],[SpecialPrice],[MarketPrice],[ProviderId],[smallpicpath]";
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<li> \r\n");
                        builder.Append("<a title='" + Encode(dr["proName"].ToString()) + "' href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\" >\r\n");
                        builder.Append("<img height=\"100\" src='" + Encode(dr["smallpicpath"].ToString()) + "' width=\"100\"></a><br />\r\n");
                        builder.Append("<span class=\"goodsName\"><a title='" + Encode(dr["ProName"].ToString()) + "' href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append(Encode(Util.CutString(dr["ProName"].ToString(), GetSiteInfo.ProNameLength)) + "</a></span><br />\r\n");
                        // The member and guest price lines match those in GetIndexNewPro. Only the
                        // closing markup differs, with a trailing space inside the span.
                        if (Util.IsMemberLogged())
                        {
                            builder.Append("对您售价： <span class=\"n\">￥");
                            builder.Append((Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00"));
                            builder.Append("元 </span>\r\n");
                        }
                        else
                        {
                            builder.Append("本店售价： <span class=\"n\">￥");
                            builder.Append(dr["marketprice"].ToString().Replace(".0000", ".00"));
                            builder.Append("元 </span>\r\n");
                        }
                        builder.Append("<div style=\"padding-top: 0px\" align=\"center\"><a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append("<img src=\"images/gm.gif\"></a> &nbsp; ");
                        builder.Append("<img style=\"cursor:pointer;\" onclick=\"javascript:Start('AddWishList.aspx?proid=" + dr["autoid"].ToString() + "')\" src=\"images/sc.gif\"></a></div>");
                        builder.Append("</li> \r\n");
                    }
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// 获取首页的特价商品
        /// </summary>
        /// <returns></returns>
        public static string GetIndexSpecialPro()
        {
            // Resets the shared builder for the special-offer names.
            builder = new StringBuilder();
            Product p = new Product();
            // Selects eight published products flagged IsSpecial. Only linked names, cut to 25
            // characters, are written, with no picture or price.
            p.PageSize = 8;
            p.IsPublished = true;
            p.IsSpecial = true;
            p.ColumnList = "[AutoId],[ProName],[KeyWords],[SpecialPrice]";
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<li><a title='" + Encode(dr["proName"].ToString()) + "' href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append(Encode(Util.CutString(dr["proName"].ToString(), 25)) + "</a></li> \r\n");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取滚动产品信息
        /// </summary>
        /// <returns></returns>
        public static string GetMarqueePro()
        {
            // Resets the shared builder for the scrolling block.
            builder = new StringBuilder();
            Product p = new Product();
            // Takes up to sixteen published products flagged IsRolling. This block calls
            // Shop.GetProduct with the filter object, where the other blocks call SearchProduct.
            p.PageSize = 16;
            p.IsRolling = true;
            p.IsPublished = true;
            p.ColumnList = "[AutoId],[ProName],[SmallPicPath],[KeyWords],[SpecialPrice]";
            using (DataSet ds = MisaZo.Logic.Shop.GetProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        // Each product gets its own ul element, with one li for the picture and
                        // one for the name cut to ProNameLength.
                        builder.Append("<ul> \r\n");
                        builder.Append("<li class=\"img\"><a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append("<img title='" + Encode(dr["proName"].ToString()) + "' src=\"" + Encode(dr["smallPicPath"].ToString()) + "\" alt=\"\" /></a></li> \r\n");
                        builder.Append("<li><a  title='" + Encode(dr["proName"].ToString()) + "' href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append(Encode(Util.CutString(dr["proName"].ToString(), GetSiteInfo.ProNameLength)) + "</a></li> \r\n");
                        builder.Append("</ul> \r\n");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取推荐商品的信息
        /// </summary>
        /// <param name="sortingField">排序字段名</param>
        /// <param name="isAsc">是否升序</param>
        /// <param name="RecordCount">输出总的记录数</param>
        public static string GetCommendProductList(string sortingField, bool isAsc, out int RecordCount)
        {
            builder = new StringBuilder();
            // RecordCount starts at 0 because an out parameter must be assigned before the method
            // returns. The count step at the end overwrites it.
            RecordCount = 0;
            Product p = new Product();
            // The sort column and direction come from the caller. The filter is published and
            // recommended products, sixteen per page.
            p.SortingName = sortingField;
            p.IsAsc = isAsc;
            p.IsPublished = true;
            p.IsRecommended = true;
            p.PageSize = 16;
            p.ColumnList = "[AutoId],[Description],[ProName],[IsNew],[SmallPicPath],[KeyWords],[SpecialPrice],[MarketPrice]";
            // The page number comes from the Page request parameter. Values not above zero, such
            // as 0 or -3, fall back to page 1. The getter is called once for the test and again
            // for the value.
            p.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        // The wrapper of the first row adds the margint6 class and a dashed grey
                        // top border. Later rows use the plain liststyle wrapper.
                        if (i == 0)
                        {
                            builder.Append("<div class=\"liststyle fgray margint6\" style=\" border-top: #cccccc 1px dashed;\">\r\n");
                        }
                        else
                        {
                            builder.Append("<div class=\"liststyle fgray\">\r\n");
                        }
                        builder.Append("<div class=\"listpic\">\r\n");
                        builder.Append("<a  href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">\r\n");
                        builder.Append("<img src=\"" + Encode(dr["smallpicpath"].ToString()) + "\" border=\"0\">\r\n");
                        builder.Append("<span>\r\n");
                        // The small new-product watermark stays visible when the isnew column
                        // converts to true. Otherwise it gets display:none, but its tag is still
                        // written.
                        builder.Append("<img alt=\"\" style='display:" + (Util.ChangeStrToBool(dr["isnew"].ToString()) ? "" : "none") + "' src=\"images/watermark_new_small.gif\">\r\n");
                        builder.Append("</span></a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"listdetail\" style=\"text-align:left\">\r\n");
                        builder.Append("<div class=\"title1\">\r\n");
                        builder.Append("<a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\" class=\"fgray\">" + Encode(dr["proname"].ToString()) + " </a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"brief\">\r\n");
                        // The description is cut to 200 characters first and stripped of HTML tags
                        // afterwards, so the text shown can be shorter than 200 characters.
                        builder.Append(Util.RemoveHTMLTag(Util.CutString(dr["Description"].ToString(), 200)) + "\r\n");
                        builder.Append("</div>\r\n<Br />\r\n");
                        builder.Append("<div>\r\n");
                        builder.Append("<span style=\"left: 20px; float: left\">\r\n");
                        // The add-to-favourites button passes the wishlist address to the client
                        // Start function. The cart button next to it changes window.location to
                        // ShoppingCart.aspx with the product id.
                        builder.Append("<img style=\"cursor:pointer;\" height=\"24\" onclick=\"javascript:Start('AddWishList.aspx?proid=" + dr["autoid"].ToString() + "')\"  src=\"images/btn_addfav.gif\" width=\"85\">&nbsp;&nbsp;\r\n");
                        builder.Append("<a href=\"#\"><img height=\"24\" onclick=\"window.location.href='ShoppingCart.aspx?proid=" + dr["AutoId"].ToString() + "'\" alt=\"加入购物车\" src=\"images/btn_addcart.gif\" width=\"85\"></a>\r\n");
                        builder.Append("</span>\r\n</div>\r\n</div>\r\n");
                        builder.Append("<div class=\"promoteLine\">\r\n");
                        // Members see the discounted price and guests see the trimmed market
                        // price. Both branches also close the price divs and the outer liststyle
                        // div of the row, so the two branches must stay balanced.
                        if (Util.IsMemberLogged())
                        {
                            builder.Append("<div>\r\n对您售价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + (Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                        else
                        {
                            builder.Append("<div>\r\n本店售价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + dr["marketprice"].ToString().Replace(".0000", ".00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                    }
                }
            }
            // A new page instance gives this static method access to a ViewState. A newly
            // constructed page starts with an empty state bag, so the CommendProduct entry is
            // missing at this point and the count query runs.
            HtmlProduct html = new HtmlProduct();
            if (html.ViewState["CommendProduct"] == null)
            {
                // Reuses p with its filters intact, namely published, recommended and the sort,
                // and asks for count(*) on page 1 with a page size of 1. The total is then the
                // first cell of the first row.
                p.ColumnList = "count(*)";
                p.PageIndex = 1;
                p.PageSize = 1;
                using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        html.ViewState["CommendProduct"] = ds.Tables[0].Rows[0][0];
                    }
                }
            }
            // The stored count is converted to int. If CheckDataSet rejected the count set,
            // nothing was stored, and ToString on the missing entry throws a
            // NullReferenceException to the caller.
            RecordCount = Util.ChangeStrToInt(html.ViewState["CommendProduct"].ToString());
            return builder.ToString();
        }
        /// <summary>
        /// 获取热卖商品的信息
        /// </summary>
        /// <param name="sortingField">排序字段名</param>
        /// <param name="isAsc">是否升序</param>
        /// <param name="RecordCount">输出总的记录数</param>
        public static string GetHotProductList(string sortingField, bool isAsc, out int RecordCount)
        {
            builder = new StringBuilder();
            // The query, markup and count handling match GetCommendProductList, with IsHot as the
            // filter flag and HotProduct as the view-state key.
            RecordCount = 0;
            Product p = new Product();
            p.SortingName = sortingField;
            p.IsAsc = isAsc;
            p.IsPublished = true;
            p.IsHot = true;//热卖产品
            p.PageSize = 16;
            p.ColumnList = "[AutoId],[Description],[ProName],[IsNew],[SmallPicPath],[KeyWords],[SpecialPrice],[MarketPrice]";
            // Page selection works as elsewhere: a missing or non-positive Page value means page
            // 1, and each page holds sixteen rows.
            p.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        // The first row gets the margin class and dashed top border. The rest use
                        // the plain wrapper.
                        if (i == 0)
                        {
                            builder.Append("<div class=\"liststyle fgray margint6\" style=\" border-top: #cccccc 1px dashed;\">\r\n");
                        }
                        else
                        {
                            builder.Append("<div class=\"liststyle fgray\">\r\n");
                        }
                        builder.Append("<div class=\"listpic\">\r\n");
                        builder.Append("<a  href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">\r\n");
                        builder.Append("<img src=\"" + Encode(dr["smallpicpath"].ToString()) + "\" border=\"0\">\r\n");
                        builder.Append("<span>\r\n");
                        builder.Append("<img alt=\"\" style='display:" + (Util.ChangeStrToBool(dr["isnew"].ToString()) ? "" : "none") + "' src=\"images/watermark_new_small.gif\">\r\n");
                        builder.Append("</span></a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"listdetail\" style=\"text-align:left\">\r\n");
                        builder.Append("<div class=\"title1\">\r\n");
                        builder.Append("<a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\" class=\"fgray\">" + Encode(dr["proname"].ToString()) + " </a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"brief\">\r\n");
                        builder.Append(Util.RemoveHTMLTag(Util.CutString(dr["Description"].ToString(), 200)) + "\r\n");
                        builder.Append("</div>\r\n<Br />\r\n");
                        builder.Append("<div>\r\n");
                        builder.Append("<span style=\"left: 20px; float: left\">\r\n");
                        builder.Append("<img style=\"cursor:pointer;\" height=\"24\" onclick=\"javascript:Start('AddWishList.aspx?proid=" + dr["autoid"].ToString() + "')\"  src=\"images/btn_addfav.gif\" width=\"85\">&nbsp;&nbsp;\r\n");
                        builder.Append("<a href=\"#\"><img height=\"24\" onclick=\"window.location.href='ShoppingCart.aspx?proid=" + dr["AutoId"].ToString() + "'\" alt=\"加入购物车\" src=\"images/btn_addcart.gif\" width=\"85\"></a>\r\n");
                        builder.Append("</span>\r\n</div>\r\n</div>\r\n");
                        builder.Append("<div class=\"promoteLine\">\r\n");
                        // Members get market price × rank discount / 100. Guests get the trimmed
                        // market price. Both branches close the row's divs.
                        if (Util.IsMemberLogged())
                        {
                            builder.Append("<div>\r\n对您售价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + (Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                        else
                        {
                            builder.Append("<div>\r\n本店售价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + dr["marketprice"].ToString().Replace(".0000", ".00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                    }
                }
            }
            HtmlProduct html = new HtmlProduct();
            if (html.ViewState["HotProduct"] == null)
            {
                // The count query keeps the IsHot and IsPublished filters, so the total counts the
                // same set that the pages list.
                p.ColumnList = "count(*)";
                p.PageIndex = 1;
                p.PageSize = 1;
                using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        html.ViewState["HotProduct"] = ds.Tables[0].Rows[0][0];
                    }
                }
            }
            // This throws when the count set failed CheckDataSet, because no HotProduct entry was
            // stored in that case.
            RecordCount = Util.ChangeStrToInt(html.ViewState["HotProduct"].ToString());
            return builder.ToString();
        }
        /// <summary>
        /// 获取新品的信息
        /// </summary>
        /// <param name="sortingField">排序字段名</param>
        /// <param name="isAsc">是否升序</param>
        /// <param name="RecordCount">输出总的记录数</param>
        public static string GetNewProductList(string sortingField, bool isAsc, out int RecordCount)
        {
            // Resets the shared builder. The flow from here matches GetCommendProductList.
            builder = new StringBuilder();
            RecordCount = 0;
            Product p = new Product();
            p.SortingName = sortingField;
            p.IsAsc = isAsc;
            p.IsPublished = true;
            // Filters on IsNew instead of IsRecommended. The count result is stored under the
            // NewProduct key.
            p.IsNew = true;
            p.PageSize = 16;
            p.ColumnList = "[AutoId],[Description],[ProName],[IsNew],[SmallPicPath],[KeyWords],[SpecialPrice],[MarketPrice]";
            p.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        if (i == 0)
                        {
                            builder.Append("<div class=\"liststyle fgray margint6\" style=\" border-top: #cccccc 1px dashed;\">\r\n");
                        }
                        else
                        {
                            builder.Append("<div class=\"liststyle fgray\">\r\n");
                        }
                        builder.Append("<div class=\"listpic\">\r\n");
                        builder.Append("<a  href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">\r\n");
                        builder.Append("<img src=\"" + Encode(dr["smallpicpath"].ToString()) + "\" border=\"0\">\r\n");
                        builder.Append("<span>\r\n");
                        // The watermark visibility follows the row's own isnew value, converted by
                        // ChangeStrToBool.
                        builder.Append("<img alt=\"\" style='display:" + (Util.ChangeStrToBool(dr["isnew"].ToString()) ? "" : "none") + "' src=\"images/watermark_new_small.gif\">\r\n");
                        builder.Append("</span></a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"listdetail\" style=\"text-align:left\">\r\n");
                        builder.Append("<div class=\"title1\">\r\n");
                        builder.Append("<a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\" class=\"fgray\">" + Encode(dr["proname"].ToString()) + " </a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"brief\">\r\n");
                        builder.Append(Util.RemoveHTMLTag(Util.CutString(dr["Description"].ToString(), 200)) + "\r\n");
                        builder.Append("</div>\r\n<Br />\r\n");
                        builder.Append("<div>\r\n");
                        builder.Append("<span style=\"left: 20px; float: left\">\r\n");
                        builder.Append("<img style=\"cursor:pointer;\" height=\"24\" onclick=\"javascript:Start('AddWishList.aspx?proid=" + dr["autoid"].ToString() + "')\"  src=\"images/btn_addfav.gif\" width=\"85\">&nbsp;&nbsp;\r\n");
                        builder.Append("<a href=\"#\"><img height=\"24\" onclick=\"window.location.href='ShoppingCart.aspx?proid=" + dr["AutoId"].ToString() + "'\" alt=\"加入购物车\" src=\"images/btn_addcart.gif\" width=\"85\"></a>\r\n");
                        builder.Append("</span>\r\n</div>\r\n</div>\r\n");
                        builder.Append("<div class=\"promoteLine\">\r\n");
                        if (Util.IsMemberLogged())
                        {
                            builder.Append("<div>\r\n对您售价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + (Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                        else
                        {
                            builder.Append("<div>\r\n本店售价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + dr["marketprice"].ToString().Replace(".0000", ".00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                    }
                }
            }
            HtmlProduct html = new HtmlProduct();
            if (html.ViewState["NewProduct"] == null)
            {
                // Counts with the same IsNew and IsPublished filters on page 1 with a page size of
                // 1, and reads the first cell as the total.
                p.ColumnList = "count(*)";
                p.PageIndex = 1;
                p.PageSize = 1;
                using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        html.ViewState["NewProduct"] = ds.Tables[0].Rows[0][0];
                    }
                }
            }
            // This throws when no NewProduct entry was stored, for example when the count set
            // fails CheckDataSet.
            RecordCount = Util.ChangeStrToInt(html.ViewState["NewProduct"].ToString());
            return builder.ToString();
        }

        /// <summary>
        /// 获取商品列表(按分类、按品牌)
        /// </summary>
        /// <returns></returns>
        public static string GetAllProductsList(string sortingField, bool isAsc, out int RecordCount)
        {
            // Resets the shared builder for the category and brand listing.
            builder = new StringBuilder();
            RecordCount = 0;
            Product p = new Product();
            // brandId and cateid arrive from links written by GetIndexBrand and GetHeaderMenuList.
            // Each one is applied as a filter only when its value is above zero.
            int brandId = Util.GetPageParamsAndToInt("brandId");
            int cateId = Util.GetPageParamsAndToInt("cateid");
            p.SortingName = sortingField;
            p.IsAsc = isAsc;
            if (brandId > 0)
            {
                p.BrandId = brandId;
            }
            if (cateId > 0)
            {
                p.ParentId = cateId;
            }
            // The KeyWords request value is passed to the query as ProName.
            p.ProName = Util.GetPageParams("KeyWords");
            // A positive ClassId overrides the cateid value in ParentId. For cateid=3 and
            // ClassId=7, ParentId becomes 7, while the second argument to SearchProduct below is
            // still 3.
            if (Util.GetPageParamsAndToInt("ClassId") > 0)
            {
                p.ParentId = Util.GetPageParamsAndToInt("ClassId");
            }
            p.IsPublished = true;
            p.PageSize = 16;
            p.ColumnList = "[AutoId],[Description],[ProName],[IsNew],[SmallPicPath],[KeyWords],[SpecialPrice],[MarketPrice]";
            p.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            // cateId is passed alongside the Product, so the logic layer receives both the filter
            // object and the raw cateid value.
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p, cateId))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        if (i == 0)
                        {
                            // As in the other lists, only the first row's wrapper carries the
                            // margint6 class and the dashed top border.
                            builder.Append("<div class=\"liststyle fgray margint6\" style=\" border-top: #cccccc 1px dashed;\">\r\n");
                        }
                        else
                        {
                            builder.Append("<div class=\"liststyle fgray\">\r\n");
                        }
                        builder.Append("<div class=\"listpic\">\r\n");
                        builder.Append("<a  href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">\r\n");
                        builder.Append("<img src=\"" + Encode(dr["smallpicpath"].ToString()) + "\" border=\"0\">\r\n");
                        builder.Append("<span>\r\n");
                        builder.Append("<img alt=\"\" style='display:" + (Util.ChangeStrToBool(dr["isnew"].ToString()) ? "" : "none") + "' src=\"images/watermark_new_small.gif\">\r\n");
                        builder.Append("</span></a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"listdetail\" style=\"text-align:left\">\r\n");
                        builder.Append("<div class=\"title1\">\r\n");
                        builder.Append("<a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\" class=\"fgray\">" + Encode(dr["proname"].ToString()) + " </a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"brief\">\r\n");
                        builder.Append(Util.RemoveHTMLTag(Util.CutString(dr["Description"].ToString(), 200)) + "\r\n");
                        builder.Append("</div>\r\n<Br />\r\n");
                        builder.Append("<div>\r\n");
                        builder.Append("<span style=\"left: 20px; float: left\">\r\n");
                        builder.Append("<img style=\"cursor:pointer;\" height=\"24\" onclick=\"javascript:Start('AddWishList.aspx?proid=" + dr["autoid"].ToString() + "')\"  src=\"images/btn_addfav.gif\" width=\"85\">&nbsp;&nbsp;\r\n");
                        builder.Append("<a href=\"#\"><img height=\"24\" onclick=\"window.location.href='ShoppingCart.aspx?proid=" + dr["AutoId"].ToString() + "'\" alt=\"加入购物车\" src=\"images/btn_addcart.gif\" width=\"85\"></a>\r\n");
                        builder.Append("</span>\r\n</div>\r\n</div>\r\n");
                        builder.Append("<div class=\"promoteLine\">\r\n");
                        // Members see the discounted price and guests see the trimmed market price
                        // under the 本店售价 label.
                        if (Util.IsMemberLogged())
                        {
                            builder.Append("<div>\r\n对您售价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + (Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                        else
                        {
                            builder.Append("<div>\r\n本店售价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + dr["marketprice"].ToString().Replace(".0000", ".00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                    }
                }
            }
            HtmlProduct html = new HtmlProduct();
            // The total is queried on every call, with no view-state check, using the same filters
            // and the same cateId argument. If the set fails CheckDataSet, RecordCount keeps its
            // initial 0.
            p.ColumnList = "count(*)";
            p.PageIndex = 1;
            p.PageSize = 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p, cateId))
            {
                if (Util.CheckDataSet(ds))
                {
                    // The first cell of the count row is converted with ChangeStrToInt.
                    RecordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// 获取查询到的商品的信息
        /// </summary>
        /// <param name="sortingField">排序字段名</param>
        /// <param name="isAsc">是否升序</param>
        /// <param name="RecordCount">输出总的记录数</param>
        public static string GetSearchProductList(string sortingField, bool isAsc, out int RecordCount)
        {
            // Keyword search, optionally narrowed by ClassId. The page number comes from the
            // "Page" request parameter.
            builder = new StringBuilder();
            // Sixteen published rows per page. The filters come from the KeyWords and ClassId
            // request parameters.
            Product p = new Product();
            p.PageSize = 16;
            p.ColumnList = "[AutoId],[Description],[ProName],[IsNew],[SmallPicPath],[KeyWords],[SpecialPrice],[MarketPrice]";
            p.IsPublished = true;
            p.ProName = Util.GetPageParams("KeyWords");
            if (Util.GetPageParamsAndToInt("ClassId") > 0)
            {
                // ParentId is set only for a positive ClassId, and ParentId is also passed as the
                // second search argument.
                p.ParentId = Util.GetPageParamsAndToInt("ClassId");
            }
            p.SortingName = sortingField;
            p.IsAsc = isAsc;
            // A missing or non-positive Page value falls back to page 1.
            p.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p, p.ParentId))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        dr = ds.Tables[0].Rows[i];
                        // The first row's wrapper adds the margin class and the dashed top border.
                        if (i == 0)
                        {
                            builder.Append("<div class=\"liststyle fgray margint6\" style=\" border-top: #cccccc 1px dashed;\">\r\n");
                        }
                        else
                        {
                            builder.Append("<div class=\"liststyle fgray\">\r\n");
                        }
                        builder.Append("<div class=\"listpic\">\r\n");
                        builder.Append("<a  href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">\r\n");
                        builder.Append("<img src=\"" + Encode(dr["smallpicpath"].ToString()) + "\" border=\"0\">\r\n");
                        builder.Append("<span>\r\n");
                        builder.Append("<img alt=\"\" style='display:" + (Util.ChangeStrToBool(dr["isnew"].ToString()) ? "" : "none") + "' src=\"images/watermark_new_small.gif\">\r\n");
                        builder.Append("</span></a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"listdetail\" style=\"text-align:left\">\r\n");
                        builder.Append("<div class=\"title1\">\r\n");
                        builder.Append("<a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\" class=\"fgray\">" + Encode(dr["proname"].ToString()) + " </a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"brief\">\r\n");
                        builder.Append(Util.RemoveHTMLTag(Util.CutString(dr["Description"].ToString(), 200)) + "\r\n");
                        builder.Append("</div>\r\n<Br />\r\n");
                        builder.Append("<div>\r\n");
                        builder.Append("<span style=\"left: 20px; float: left\">\r\n");
                        builder.Append("<img height=\"24\" style=\"cursor:pointer;\" onclick=\"javascript:Start('AddWishList.aspx?proid=" + dr["autoid"].ToString() + "')\"  src=\"images/btn_addfav.gif\" width=\"85\">&nbsp;&nbsp;\r\n");
                        builder.Append("<a href=\"#\"><img height=\"24\" onclick=\"window.location.href='ShoppingCart.aspx?proid=" + dr["AutoId"].ToString() + "'\" alt=\"加入购物车\" src=\"images/btn_addcart.gif\" width=\"85\"></a>\r\n");
                        builder.Append("</span>\r\n</div>\r\n</div>\r\n");
                        builder.Append("<div class=\"promoteLine\">\r\n");
                        if (Util.IsMemberLogged())
                        {
                            builder.Append("<div>\r\n对您售价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + (Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                        else
                        {
                            // Guests see the market price under the 市场价 label here, rather than
                            // 本店售价 as in the recommended, hot and new lists.
                            builder.Append("<div>\r\n市场价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + dr["marketprice"].ToString().Replace(".0000", ".00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                    }
                }
            }
            HtmlProduct html = new HtmlProduct();
            // The result is cached under SearchProCount. Both GetSearchProductList overloads use
            // this key.
            if (html.ViewState["SearchProCount"] == null)
            {
                p.ColumnList = "count(*)";
                p.PageIndex = 1;
                p.PageSize = 1;
                using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p, p.ParentId))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        // Beyond CheckDataSet, the count is stored only when the table has a row.
                        // Otherwise the entry stays missing and the ToString call below throws.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            html.ViewState["SearchProCount"] = ds.Tables[0].Rows[0][0];
                        }
                    }
                }
            }
            RecordCount = Util.ChangeStrToInt(html.ViewState["SearchProCount"].ToString());
            return builder.ToString();
        }

        /// <summary>
        /// 获取查询到的商品的信息
        /// </summary>
        /// <param name="RecordCount">输出总的记录数</param>
        public static string GetSearchProductList(out int RecordCount)
        {
            // Resets the shared builder. This overload runs the same keyword and ClassId search as
            // the one above, but sets no sorting field or direction.
            builder = new StringBuilder();
            Product p = new Product();
            p.PageSize = 16;
            p.ColumnList = "[AutoId],[Description],[ProName],[IsNew],[SmallPicPath],[KeyWords],[SpecialPrice],[MarketPrice]";
            p.IsPublished = true;
            // KeyWords goes into ProName. A positive ClassId goes into ParentId, which is then
            // passed as the second search argument.
            p.ProName = Util.GetPageParams("KeyWords");
            if (Util.GetPageParamsAndToInt("ClassId") > 0)
            {
                p.ParentId = Util.GetPageParamsAndToInt("ClassId");
            }
            // The page number comes from Page, with page 1 as the fallback for values not above
            // zero.
            p.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p, p.ParentId))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        dr = ds.Tables[0].Rows[i];
                        if (i == 0)
                        {
                            builder.Append("<div class=\"liststyle fgray margint6\" style=\" border-top: #cccccc 1px dashed;\">\r\n");
                        }
                        else
                        {
                            builder.Append("<div class=\"liststyle fgray\">\r\n");
                        }
                        builder.Append("<div class=\"listpic\">\r\n");
                        builder.Append("<a  href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">\r\n");
                        builder.Append("<img src=\"" + Encode(dr["smallpicpath"].ToString()) + "\" border=\"0\">\r\n");
                        builder.Append("<span>\r\n");
                        builder.Append("<img alt=\"\" style='display:" + (Util.ChangeStrToBool(dr["isnew"].ToString()) ? "" : "none") + "' src=\"images/watermark_new_small.gif\">\r\n");
                        builder.Append("</span></a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"listdetail\" style=\"text-align:left\">\r\n");
                        builder.Append("<div class=\"title1\">\r\n");
                        builder.Append("<a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\" class=\"fgray\">" + Encode(dr["proname"].ToString()) + " </a>\r\n");
                        builder.Append("</div>\r\n");
                        builder.Append("<div class=\"brief\">\r\n");
                        builder.Append(Util.RemoveHTMLTag(Util.CutString(dr["Description"].ToString(), 200)) + "\r\n");
                        builder.Append("</div>\r\n<Br />\r\n");
                        builder.Append("<div>\r\n");
                        builder.Append("<span style=\"left: 20px; float: left\">\r\n");
                        builder.Append("<img height=\"24\" style=\"cursor:pointer;\" onclick=\"javascript:Start('AddWishList.aspx?proid=" + dr["autoid"].ToString() + "')\"  src=\"images/btn_addfav.gif\" width=\"85\">&nbsp;&nbsp;\r\n");
                        builder.Append("<a href=\"#\"><img height=\"24\" onclick=\"window.location.href='ShoppingCart.aspx?proid=" + dr["AutoId"].ToString() + "'\" alt=\"加入购物车\" src=\"images/btn_addcart.gif\" width=\"85\"></a>\r\n");
                        builder.Append("</span>\r\n</div>\r\n</div>\r\n");
                        builder.Append("<div class=\"promoteLine\">\r\n");
                        if (Util.IsMemberLogged())
                        {
                            builder.Append("<div>\r\n对您售价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + (Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                        else
                        {
                            // Guests see the trimmed market price labelled 市场价, as in the sorting
                            // overload.
                            builder.Append("<div>\r\n市场价：\r\n");
                            builder.Append("</div>\r\n");
                            builder.Append("<div>\r\n");
                            builder.Append("<b class=\"number\">￥" + dr["marketprice"].ToString().Replace(".0000", ".00") + "元 </b>\r\n</div>\r\n</div>\r\n</div>\r\n");
                        }
                    }
                }
            }
            HtmlProduct html = new HtmlProduct();
            // Shares the SearchProCount key with the overload above and stores the count only when
            // a row exists.
            if (html.ViewState["SearchProCount"] == null)
            {
                p.ColumnList = "count(*)";
                p.PageIndex = 1;
                p.PageSize = 1;
                using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p, p.ParentId))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            html.ViewState["SearchProCount"] = ds.Tables[0].Rows[0][0];
                        }
                    }
                }
            }
            // This throws when the count query stored nothing.
            RecordCount = Util.ChangeStrToInt(html.ViewState["SearchProCount"].ToString());
            return builder.ToString();
        }
        /// <summary>
        /// 获取全部商品
        /// </summary>
        /// <returns></returns>
        public static string GetAllProductsList(out int RecordCount)
        {
            // Resets the shared builder for the unsorted, compact product grid.
            builder = new StringBuilder();
            RecordCount = 0;
            Product p = new Product();
            // brandId and a positive cateid filter the rows as in the sorting overload. This
            // version reads no KeyWords or ClassId and sets no sort.
            int brandId = Util.GetPageParamsAndToInt("brandId");
            int cateId = Util.GetPageParamsAndToInt("cateid");
            if (brandId > 0)
            {
                p.BrandId = brandId;
            }
            if (cateId > 0)
            {
                p.ParentId = cateId;
            }
            p.IsPublished = true;
            p.PageSize = 16;
            // Requests only five columns, with marketprice in lower case. The mixed-case lookups
            // below still resolve because DataTable column lookup falls back to a case-insensitive
            // match.
            p.ColumnList = "[AutoId],[ProName],[SmallPicPath],[KeyWords],[marketprice]";
            p.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            // ParentId is passed as the second argument, so it carries the cateid value only when
            // that value was positive.
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p, p.ParentId))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        // Each product becomes its own ul: a picture item fixed at 115 pixels
                        // high, a name item cut to ProNameLength, and a price item.
                        builder.Append("<ul> \r\n");
                        builder.Append("<li style=\"height:115px\"><a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append("<img title='" + Encode(dr["proName"].ToString()) + "' src=\"" + Encode(dr["smallPicPath"].ToString()) + "\" alt=\"\" /></a></li> \r\n");
                        builder.Append("<li><a title='" + Encode(dr["proName"].ToString()) + "'  href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append(Encode(Util.CutString(dr["proName"].ToString(), GetSiteInfo.ProNameLength)) + "</a></li> \r\n");
                        // Members see market price × rank discount / 100 with two decimals. Guests
                        // see the market price with ".0000" trimmed to ".00".
                        if (Util.IsMemberLogged())
                        {
                            builder.Append("<li>对您售价：￥" + (Util.ChangeStrToDecimal(dr["marketprice"].ToString()) * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00") + "元</li>");
                        }
                        else
                        {
                            builder.Append("<li>市场价：￥" + dr["marketPrice"].ToString().Replace(".0000", ".00") + "元</li>");
                        }
                        builder.Append("</ul> \r\n");
                    }
                }
            }
            HtmlProduct html = new HtmlProduct();
            // The total is cached under AllProCount, using the same brand and category filters.
            if (html.ViewState["AllProCount"] == null)
            {
                p.ColumnList = "count(*)";
                p.PageIndex = 1;
                p.PageSize = 1;
                using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p, p.ParentId))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        html.ViewState["AllProCount"] = ds.Tables[0].Rows[0][0];
                    }
                }
            }
            // This throws when the count query stored nothing.
            RecordCount = Util.ChangeStrToInt(html.ViewState["AllProCount"].ToString());
            return builder.ToString();
        }
        public static string GetSpecialProductList(out int RecordCount)
        {
            // Resets the shared builder for the special-offer grid.
            builder = new StringBuilder();
            Product p = new Product();
            // Sixteen published IsSpecial products per page, taken from the Page parameter. The
            // layout matches GetAllProductsList(out) except for the price item.
            p.PageSize = 16;
            p.ColumnList = "[AutoId],[ProName],[SmallPicPath],[KeyWords],[SpecialPrice]";
            p.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            p.IsSpecial = true;
            p.IsPublished = true;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<ul> \r\n");
                        builder.Append("<li style=\"height:115px\"><a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append("<img title='" + Encode(dr["proName"].ToString()) + "' src=\"" + Encode(dr["smallPicPath"].ToString()) + "\" alt=\"\" /></a></li> \r\n");
                        builder.Append("<li><a title='" + Encode(dr["proName"].ToString()) + "'  href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\">");
                        builder.Append(Encode(Util.CutString(dr["proName"].ToString(), GetSiteInfo.ProNameLength)) + "</a></li> \r\n");
                        // Prints the SpecialPrice column exactly as returned, with no ".0000"
                        // trimming and no member-discount branch.
                        builder.Append("<li>市场价：" + dr["specialPrice"].ToString() + "</li>");
                        builder.Append("</ul> \r\n");
                    }
                }
            }
            HtmlProduct html = new HtmlProduct();
            // The total is cached under SpecialProCount, using the same published and IsSpecial
            // filters on page 1 with a page size of 1.
            if (html.ViewState["SpecialProCount"] == null)
            {
                p.ColumnList = "count(*)";
                p.PageIndex = 1;
                p.PageSize = 1;
                p.IsSpecial = true;
                using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The value is stored only when the count table has a row. Otherwise
                            // the ToString call below throws.
                            html.ViewState["SpecialProCount"] = ds.Tables[0].Rows[0][0];
                        }
                    }
                }
            }
            RecordCount = Util.ChangeStrToInt(html.ViewState["SpecialProCount"].ToString());
            return builder.ToString();
        }

        /// <summary>
        /// 获取全部的价格
        /// </summary>
        /// <returns></returns>
        public static string GetPriceCenter()
        {
            // Resets the shared builder for the price table.
            builder = new StringBuilder();
            Product p = new Product();
            p.IsPublished = true;
            // Sixteen published products per page, with no category, brand or flag filter. The
            // page number comes from Page, with page 1 as the fallback.
            p.PageSize = 16;
            p.ColumnList = "[AutoId],[ProName],[KeyWords],[SpecialPrice]";
            p.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        // Each product becomes one ul: a fixed 序号 cell, the linked name, the
                        // special price and a cell with two action links.
                        builder.Append("<ul>");
                        builder.Append("<li>序号</li>");
                        // The full encoded name is used both as the title attribute and as the
                        // link text, without shortening.
                        builder.Append("<li><a href=\"prodetail.aspx?proId=" + dr["AutoId"].ToString() + "\" title='" + Encode(dr["proName"].ToString()) + "'>" + Encode(dr["proName"].ToString()) + "</a></li>");
                        // SpecialPrice is written as returned, with no ".0000" trimming.
                        builder.Append("<li>" + dr["SpecialPrice"].ToString() + "</li>");
                        // The first link goes to the shopping cart and the second, labelled 收藏,
                        // goes to the wishlist, both with the product id.
                        builder.Append("<li><a  href=\"shoppingcart.aspx?proId=" + dr["AutoId"].ToString() + "\">购买</a>");
                        builder.Append("<a href=\"AddWishList.aspx?proid=" + dr["AutoId"].ToString() + "\">收藏</a></li>");
                        builder.Append("</ul>");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取相关产品序列号
        /// </summary>
        /// <returns></returns>
        public static string GetRelatingProduct()
        {
            Product p = new Product();
            p.AutoId = Util.GetPageParamsAndToInt("ProId");
            // Only ProId values other than -100 query related products. The loop body is empty, so
            // the result is what this thread's builder already holds (empty on a fresh thread).
            if (p.AutoId != -100)
            {
                p.Languages = "";
                using (DataSet ds = MisaZo.Logic.Shop.GetRelatingProducts(p))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                        }
                    }
                }
            }
            return builder == null ? string.Empty : builder.ToString();
        }

        /// <summary>
        /// 获取相关产品返回列表字符串
        /// </summary>
        /// <param name="p">产品</param>
        /// <returns>返回列表字符串</returns>
        public static string GetRelatingPro(Product p)
        {
            // Resets the shared builder before the related-product query runs.
            builder = new StringBuilder();
            using (DataSet ds = MisaZo.Logic.Shop.GetRelatingProducts(p))
            {
                if (Util.CheckDataSet(ds))
                {
                    // Only the first returned row is used. Its encoded name and small picture fill
                    // a single list item, and both links take their id from the argument p, not
                    // from the row.
                    DataRow drt = ds.Tables[0].Rows[0];
                    builder.Append("<li>\r\n");
                    builder.Append("<a href='prodetail.aspx?proId=");
                    builder.Append(p.AutoId.ToString());
                    builder.Append("'><img title='");
                    builder.Append(Encode(drt["proname"].ToString()));
                    builder.Append("' alt='' src='");
                    builder.Append(Encode(drt["SmallPicPath"].ToString()) + "' /></a>");
                    builder.Append("<br/>");
                    builder.Append("<a href='prodetail.aspx?proId=");
                    builder.Append(p.AutoId.ToString());
                    builder.Append("' title='");
                    builder.Append(Encode(drt["proname"].ToString()));
                    builder.Append("'>");
                    // The visible name is cut to 30 characters, while the full encoded name goes
                    // into the title attributes.
                    builder.Append(Encode(Util.CutString(drt["proname"].ToString(),30)));
                    builder.Append("</a>");
                    builder.Append("</li>\r\n");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获得产品详细
        /// </summary>
        /// <returns>返回包含产品信息的产品实体</returns>
        public static Product GetProductDetail()
        {
            Product p = new Product();
            // ProId must be above zero. Otherwise the request is redirected to Product.aspx, and
            // because Response.Redirect with only a URL ends the response, the return below is not
            // reached on that path.
            if (Util.GetPageParamsAndToInt("ProId") > 0)
            {
                p.AutoId = Util.GetPageParamsAndToInt("ProId");
                // All columns are requested because almost every column is copied into the entity
                // below.
                p.ColumnList = "*";
                using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(p))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        // When no row matches, p is returned with only AutoId and ColumnList set.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // This local dr hides the thread-static field, so reading the detail
                            // does not disturb the shared row.
                            DataRow dr = ds.Tables[0].Rows[0];
                            // Each column is read through its string form. Ints, decimals and
                            // booleans go through the Util converters, and text columns are copied
                            // directly. SellNum, StockNumber and Weight become decimals, while
                            // PointsCost and PointsDonation become ints.
                            p.AutoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
                            p.BrandId = Util.ChangeStrToInt(dr["BrandId"].ToString());
                            p.BigPicPath = dr["BigPicPath"].ToString();
                            p.SmallPicPath = dr["SmallPicPath"].ToString();
                            p.ClickNum = Util.ChangeStrToInt(dr["ClickNum"].ToString());
                            p.CostomAttribute = dr["CostomAttribute"].ToString();
                            p.CostPrice = Util.ChangeStrToDecimal(dr["CostPrice"].ToString());
                            p.Description = dr["Description"].ToString();
                            p.IsHot = Util.ChangeStrToBool(dr["IsHot"].ToString());
                            p.IsNew = Util.ChangeStrToBool(dr["IsNew"].ToString());
                            p.ProName = dr["ProName"].ToString();
                            p.IsPublished = Util.ChangeStrToBool(dr["IsPublished"].ToString());
                            p.IsRecommended = Util.ChangeStrToBool(dr["IsRecommended"].ToString());
                            p.IsRolling = Util.ChangeStrToBool(dr["IsRolling"].ToString());
                            p.IsSpecial = Util.ChangeStrToBool(dr["IsSpecial"].ToString());
                            p.IsVirtual = Util.ChangeStrToBool(dr["IsVirtual"].ToString());
                            p.KeyWords = dr["KeyWords"].ToString();
                            p.MarketPrice = Util.ChangeStrToDecimal(dr["MarketPrice"].ToString());
                            p.PointsCost = Util.ChangeStrToInt(dr["PointsCost"].ToString());
                            p.PointsDonation = Util.ChangeStrToInt(dr["PointsDonation"].ToString());
                            p.ProCode = dr["ProCode"].ToString();
                            p.ProviderId = Util.ChangeStrToInt(dr["ProviderId"].ToString());
                            p.Remarks = dr["Remarks"].ToString();
                            p.SellNum = Util.ChangeStrToDecimal(dr["SellNum"].ToString());
                            p.SpecialPrice = Util.ChangeStrToDecimal(dr["SpecialPrice"].ToString());
                            p.StockNumber = Util.ChangeStrToDecimal(dr["StockNumber"].ToString());
                            p.Unit = dr["Unit"].ToString();
                            p.Weight = Util.ChangeStrToDecimal(dr["Weight"].ToString());
                            p.ParentId = Util.ChangeStrToInt(dr["ParentId"].ToString());
                        }
                    }
                }
            }
            else
            {
                System.Web.HttpContext.Current.Response.Redirect("Product.aspx");
            }
            return p;
        }

        /// <summary>
        /// 获取商品的展示查看图
        /// </summary>
        /// <returns></returns>
        public static string GetSideView()
        {
            // This local builder hides the thread-static one, so the method neither resets nor
            // leaves anything in the shared builder. The loop below still assigns the shared dr.
            StringBuilder builder = new StringBuilder();
            // As in GetProductDetail, a ProId not above zero redirects to Product.aspx and ends
            // the response.
            if (Util.GetPageParamsAndToInt("ProId") > 0)
            {
                SideView s = new SideView();
                s.ColumnList = "[AutoId],[SmallViewPath],[LargeViewPath]";
                // The SideView filter carries only its column list into the call.
                using (DataSet ds = MisaZo.Logic.Shop.GetSideViewByProId(s))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            dr = ds.Tables[0].Rows[i];
                            // Each view becomes an li holding an image whose source is the encoded
                            // small view path.
                            builder.Append("<li><img src=\"" + Encode(dr["SmallViewPath"].ToString()) + "\" /></li>\r\n");
                        }
                    }
                }
            }
            else
            {
                System.Web.HttpContext.Current.Response.Redirect("Product.aspx");
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取帮助信息
        /// </summary>
        /// <returns></returns>
        public static string GetHelpItems()
        {
            // A local builder again hides the shared one. Help items never touch the thread-static
            // builder.
            StringBuilder builder = new StringBuilder();
            HelpItems help = new HelpItems();
            help.ColumnList = "[Title],[Content],[AddingTime]";
            help.PageIndex = 1;
            help.PageSize = 16;
            // typeId from the request is passed to the query. Only page 1, with at most sixteen
            // items, is fetched.
            help.typeID = Util.GetPageParamsAndToInt("typeId");
            using (DataSet ds = MisaZo.Logic.Shop.GetHelpItems(help))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<ul>\r\n");
                        // Rows are numbered from 1, so the row at index 0 shows 1 and the row at
                        // index 15 shows 16.
                        builder.Append("<li>" + (i + 1).ToString() + "</li>\r\n");
                        builder.Append("<li>" + Encode(dr["Title"].ToString()) + "</li>\r\n");
                        // AddingTime is written in its default string form, without encoding.
                        builder.Append("<li>" + dr["AddingTime"].ToString() + "</li>\r\n");
                        builder.Append("</ul>");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取商品名称
        /// </summary>
        /// <returns></returns>
        public static string GetProductName(int AutoId)
        {
            // Starts as an empty string, which is returned unchanged when no product matches the
            // id.
            string proName = string.Empty;
            Product product = new Product();
            // Only proName is requested, so the first cell of the first row holds the name.
            product.ColumnList = "[proName]";
            product.AutoId = AutoId;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProduct(product))
            {
                if (Util.CheckDataSet(ds))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        proName = ds.Tables[0].Rows[0][0].ToString();
                    }
                }
            }
            return proName;
        }

        /// <summary>
        /// 产品收藏
        /// </summary>
        public static string GetMemberCollection(out int RecordCount)
        {
            MemberCollection mc = new MemberCollection();
            // The member id read from the cookie filters the favourites. The same id is read again
            // for the count query.
            mc.MemberId = MisaZoCookie.ReadMemberId();
            mc.ColumnList = "[AutoId],[ProId],[MemberId],[AddingTime]";
            mc.PageSize = PageSize;
            // Uses the class PageSize of 10 per page, with the page number from Page and page 1 as
            // the fallback.
            mc.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.GetMemberCollection(mc))
            {
                // The shared builder is reset only after the favourites query has returned, still
                // before any row is appended.
                builder = new StringBuilder();
                if (Util.CheckDataSet(ds))
                {
                    DataTable dt = ds.Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // This local dr hides the shared field. It holds the favourite record,
                        // while drp holds the matching product row.
                        DataRow dr = dt.Rows[i];
                        // Runs one product lookup per favourite, using the ProId stored in the
                        // record, so a page of ten favourites makes ten extra queries. A favourite
                        // whose product set fails CheckDataSet produces no row.
                        using (DataSet pds = MisaZo.Logic.Shop.GetProduct(Util.ChangeStrToInt(dr["ProId"].ToString())))
                        {
                            if (Util.CheckDataSet(pds))
                            {
                                DataRow drp = pds.Tables[0].Rows[0];
                                builder.Append("<ul style=\"width: 737px\">\r\n");
                                builder.Append("<li class=\"col1\">" + Encode(drp["ProCode"].ToString()) + "</li>\r\n");
                                builder.Append("<li class=\"col2\">\r\n<img src=\"" + Encode(drp["SmallPicPath"].ToString()) + "\" style=\"height:30px;width:30px\" /></li>\r\n");
                                builder.Append("<li class=\"col3\" style=\"width: 223px\">\r\n<a title=\"" + Encode(drp["ProName"].ToString()) + "\" href=\"prodetail.aspx?proId=" + drp["AutoId"].ToString() + "\">\r\n" + Encode(Util.CutString(drp["ProName"].ToString(), 20)) + "</a>\r\n</li>\r\n");
                                // Market price, stock number and points donation are written
                                // exactly as the product row holds them.
                                builder.Append("<li class=\"col4\" style=\"width: 79px\">" + drp["MarketPrice"].ToString() + "</li>\r\n");
                                builder.Append("<li class=\"col5\" style=\"width: 70px\">" + drp["StockNumber"].ToString() + "</li>\r\n");
                                builder.Append("<li class=\"col7\" style=\"width: 71px\">" + drp["PointsDonation"].ToString() + "</li>\r\n");
                                // The delete link passes the favourite record's AutoId, not the
                                // product id, to the client DelPro function.
                                builder.Append("<li class=\"col8\" style=\"width: 75px\">\r\n<a href=\"javascript:DelPro('" + dr["AutoId"].ToString() + "')\">删除</a></li>\r\n");
                                builder.Append("</ul>\r\n");
                            }
                        }
                    }
                }
            }
            HtmlProduct html = new HtmlProduct();
            // Uses the SpecialProCount key on its own new page instance. That key name also
            // appears in GetSpecialProductList.
            if (html.ViewState["SpecialProCount"] == null)
            {
                // The count query keeps the same member filter and asks for page 1 with a page
                // size of 1.
                mc.ColumnList="count(*)";
                mc.PageSize=1;
                mc.PageIndex = 1;
                mc.MemberId=MisaZoCookie.ReadMemberId();
                using (DataSet ds = MisaZo.Logic.Shop.GetMemberCollection(mc))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            html.ViewState["SpecialProCount"] = ds.Tables[0].Rows.Count.ToString();
                        }
                    }
                }
            }
            // When no count was stored, the ToString call throws. The catch then sets RecordCount
            // to 1 instead of letting the exception reach the caller.
            try
            {
                RecordCount = Util.ChangeStrToInt(html.ViewState["SpecialProCount"].ToString());
            }
            catch
            {
                RecordCount = 1;
            }
            return builder.ToString();
        }
        /// <summary>
        /// 获取产品分类的Option选项
        /// </summary>
        /// <returns></returns>
        public static string GetCategorySelectOption()
        {
            // Returns the category option markup from the logic layer unchanged.
            return MisaZo.Logic.Shop.GetCategorySelectOption();
        }

        /// <summary>
        /// Returns the left-column category markup built by the logic layer, with no changes here.
        /// </summary>
        public static string GetCategoryPageLeft()
        {
            return MisaZo.Logic.Shop.GetCategoryPageLeft();
        }
    }
}
