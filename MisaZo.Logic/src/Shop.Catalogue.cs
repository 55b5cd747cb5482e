/*
 * Catalogue operations for the back office: product attributes, member-rank prices, attribute
 * settings, batch publishing or shelving, product-code checks, side views and product deletion.
 * Nearly every method passes its argument straight to the shared provider and returns its result.
 * Ids that arrive as strings are parsed with Util.ChangeStrToInt first. GetCategoryNavigation is
 * the one method with logic of its own: it climbs the category chain through repeated provider
 * lookups and builds a breadcrumb string.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Logic
{
    public partial class Shop
    {
        #region 商品属性
        public static int AddProAttribute(ProAttribute pa)
        {
            return provider.AddProAttribute(pa);
        }

        public static int EditProAttribute(ProAttribute pa)
        {
            return provider.EditProAttribute(pa);
        }

        public static int DelProAttribute(int AutoId)
        {
            return provider.DelProAttribute(AutoId);
        }

        public static DataSet GetProAttribute(ProAttribute pa)
        {
            return provider.GetProAttribute(pa);
        }

        public static DataSet GetProAttribute(int AutoId)
        {
            return provider.GetProAttribute(AutoId);
        }

        public static DataSet SearchProAttribute(ProAttribute pa)
        {
            return provider.SearchProAttribute(pa);
        }

        /// <summary>
        /// 分类导航：从顶级分类到 catId 的名称，以 separator 连接；isLink 时每个名称链接到该分类的商品列表
        /// </summary>
        public static string GetCategoryNavigation(int catId, string separator, bool isLink)
        {
            // The breadcrumb is built from the leaf upward, so each parent's name goes in front of
            // the text gathered so far.
            string nav = "";
            // ParentId 0 is the top; the count stops a broken chain from looping.
            for (int i = 0; catId > 0 && i < 100; i++)
            {
                using (DataSet ds = provider.GetCategoryByAutoId(catId))
                {
                    // A category that cannot be found ends the walk and keeps the names already
                    // gathered, so an unknown starting catId returns an empty string.
                    if (!Util.CheckDataSet(ds))
                    {
                        break;
                    }
                    DataRow dr = ds.Tables[0].Rows[0];
                    // The link uses catId before it is replaced by ParentId below, so each name
                    // links to its own category.
                    string name = isLink ? "<a href=\"ProductList.aspx?catID=" + catId + "\">" + dr["CatName"].ToString() + "</a>" : dr["CatName"].ToString();
                    // Example: leaf B under top-level A, with separator " > ". The first pass
                    // gives "B", the second gives "A > B", and the parent of A is 0, which ends
                    // the loop.
                    nav = nav == "" ? name : name + separator + nav;
                    // The walk moves up to the parent, and any value of 0 or less stops the loop.
                    catId = Util.ChangeStrToInt(dr["ParentId"].ToString());
                }
            }
            return nav;
        }
        #endregion

        #region 会员等级价格
        public static void AddMemberRankPrice(MemberRankPrice mrp)
        {
            provider.AddMemberRankPrice(mrp);
        }

        public static void UpdateMemberRankPrice(MemberRankPrice mrp)
        {
            provider.UpdateMemberRankPrice(mrp);
        }

        public static DataSet SearchMemberRankPrice(MemberRankPrice mrp)
        {
            return provider.SearchMemberRankPrice(mrp);
        }

        /// <summary>
        /// 商品零售价（MarketPrice）
        /// </summary>
        public static decimal GetRetailPrice(int proId)
        {
            return provider.GetRetailPrice(proId);
        }

        public static DataSet GetMemberRank()
        {
            return provider.GetMemberRank();
        }
        #endregion

        #region 商品属性设置、分类、批量上下架、侧面图
        public static int AddSettingsProAttribute(SettingsProAttribute spa)
        {
            return provider.AddSettingsProAttribute(spa);
        }

        public static DataSet GetSettingsProAttribute(string autoIdList)
        {
            return provider.GetSettingsProAttribute(autoIdList);
        }

        public static DataSet GetCategoryLowerAndCountChild(int parentId)
        {
            return provider.GetCategoryLowerAndCountChild(parentId);
        }

        public static DataSet GetRelatingProductsInAutoId(string autoIdList)
        {
            return provider.GetRelatingProductsInAutoId(autoIdList);
        }

        public static int BatchPublishedOrShelveProducts(string autoIdList, bool isPublished)
        {
            return provider.BatchPublishedOrShelveProducts(autoIdList, isPublished);
        }

        /// <summary>
        /// 商品编号是否已被使用
        /// </summary>
        public static bool CheckProCodeIsRepeat(string proCode)
        {
            // Any positive count from CheckExists on the ProCode column of MisaZo_Product counts
            // as a repeat, and a product's own row is not excluded.
            return provider.CheckExists("MisaZo_Product", "ProCode", proCode) > 0;
        }

        /// <summary>
        /// 商品（proId）的侧面图
        /// </summary>
        public static DataSet GetSideView(string proId)
        {
            // Only ProId is set on the SideView, which serves as the lookup key, and it is parsed
            // from the string argument first.
            SideView sv = new SideView();
            sv.ProId = Util.ChangeStrToInt(proId);
            return provider.GetSideViewByProId(sv);
        }
        #endregion

        public static int DelProduct(string autoId)
        {
            // The product to delete is identified only by the parsed id, wrapped in a Product
            // through its id constructor.
            return provider.DelProduct(new Product(Util.ChangeStrToInt(autoId)));
        }
    }
}
