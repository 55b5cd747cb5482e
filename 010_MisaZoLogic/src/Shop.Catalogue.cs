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
            string nav = "";
            // ParentId 0 is the top; the count stops a broken chain from looping.
            for (int i = 0; catId > 0 && i < 100; i++)
            {
                using (DataSet ds = provider.GetCategoryByAutoId(catId))
                {
                    if (!Util.CheckDataSet(ds))
                    {
                        break;
                    }
                    DataRow dr = ds.Tables[0].Rows[0];
                    string name = isLink ? "<a href=\"ProductList.aspx?catID=" + catId + "\">" + dr["CatName"].ToString() + "</a>" : dr["CatName"].ToString();
                    nav = nav == "" ? name : name + separator + nav;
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

        public static int DelProduct(string autoId)
        {
            return provider.DelProduct(new Product(Util.ChangeStrToInt(autoId)));
        }
    }
}
