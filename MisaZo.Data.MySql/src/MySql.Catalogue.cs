/*
 * Reads and writes the product catalogue: attribute definitions per category, per-rank member
 * prices, the attribute selections saved for products, child categories, and bulk publishing of
 * products. Every statement is parameterised through MySqlHelper; list queries pass
 * MySqlHelper.SqlBuilder a condition fragment beginning with " and " along with paging and sorting
 * values. Methods that take a comma-separated id string route it through IdList, which turns each
 * integer into its own named parameter inside an in (...) list, so only parsed integers reach the
 * SQL. Writes return affected row counts, except the settings insert, which returns the new id.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class MySql
    {
        #region 商品属性
        public int AddProAttribute(ProAttribute pa)
        {
            builder = new StringBuilder();
            // Columns and ?placeholders pair by position in this statement, while the parameters
            // below are matched by name, so their array order does not matter.
            builder.Append("insert into MisaZo_ProAttribute([CatId],[AttrName],[AttrType],[FrontChooseMode],[OptionalValue],[IsRequired],[OptionalPurchase],[SortingValue]) values(?CatId,?AttrName,?AttrType,?FrontChooseMode,?OptionalValue,?IsRequired,?OptionalPurchase,?SortingValue)");
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?CatId",MySqlDbType.Int32,4,pa.CatId),
                MySqlHelper.MakeInParam("?AttrName",MySqlDbType.VarChar,50,pa.AttrName),
                MySqlHelper.MakeInParam("?AttrType",MySqlDbType.Int32,4,pa.AttrType),
                MySqlHelper.MakeInParam("?FrontChooseMode",MySqlDbType.Int32,4,pa.FrontChooseMode),
                MySqlHelper.MakeInParam("?OptionalValue",MySqlDbType.VarChar,500,pa.OptionalValue),
                MySqlHelper.MakeInParam("?IsRequired",MySqlDbType.Bit,2,pa.IsRequired),
                MySqlHelper.MakeInParam("?OptionalPurchase",MySqlDbType.Bit,2,pa.OptionalPurchase),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,pa.SortingValue)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int EditProAttribute(ProAttribute pa)
        {
            builder = new StringBuilder();
            // AutoId picks the row; every other column is overwritten from pa, so any field left
            // unset on pa is written as it stands.
            builder.Append("update MisaZo_ProAttribute set [CatId]=?CatId,[AttrName]=?AttrName,[AttrType]=?AttrType,[FrontChooseMode]=?FrontChooseMode,[OptionalValue]=?OptionalValue,[IsRequired]=?IsRequired,[OptionalPurchase]=?OptionalPurchase,[SortingValue]=?SortingValue where [AutoId]=?AutoId");
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?CatId",MySqlDbType.Int32,4,pa.CatId),
                MySqlHelper.MakeInParam("?AttrName",MySqlDbType.VarChar,50,pa.AttrName),
                MySqlHelper.MakeInParam("?AttrType",MySqlDbType.Int32,4,pa.AttrType),
                MySqlHelper.MakeInParam("?FrontChooseMode",MySqlDbType.Int32,4,pa.FrontChooseMode),
                MySqlHelper.MakeInParam("?OptionalValue",MySqlDbType.VarChar,500,pa.OptionalValue),
                MySqlHelper.MakeInParam("?IsRequired",MySqlDbType.Bit,2,pa.IsRequired),
                MySqlHelper.MakeInParam("?OptionalPurchase",MySqlDbType.Bit,2,pa.OptionalPurchase),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,pa.SortingValue),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,pa.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelProAttribute(int AutoId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId) };
            // Deletes by id only; returns 0 when the id does not exist.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_ProAttribute where [AutoId]=?AutoId", param);
        }
        public DataSet GetProAttribute(ProAttribute pa)
        {
            // A category given (the count of the list page) narrows to that category.
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?CatId",MySqlDbType.Int32,4,pa.CatId) };
            // The ?CatId parameter is always passed, even when the condition is null and the SQL
            // never refers to it; for example, CatId 0 lists the attributes of every category.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ProAttribute", pa.ColumnList, pa.CatId > 0 ? " and [CatId]=?CatId" : null, pa.PageSize, pa.PageIndex, pa.SortingName), param);
        }
        public DataSet GetProAttribute(int AutoId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ProAttribute where [AutoId]=?AutoId", param);
        }
        public DataSet SearchProAttribute(ProAttribute pa)
        {
            // PageIndex 0: every attribute of the category, in sorting order.
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?CatId",MySqlDbType.Int32,4,pa.CatId) };
            // Falls back to [SortingValue] when SortingName is null or empty; for example,
            // PageIndex 2 with PageSize 10 passes 10, while PageIndex 0 passes page size 0.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ProAttribute", pa.ColumnList, pa.CatId > 0 ? " and [CatId]=?CatId" : null, pa.PageIndex > 0 ? pa.PageSize : 0, pa.PageIndex, string.IsNullOrEmpty(pa.SortingName) ? "[SortingValue]" : pa.SortingName), param);
        }
        #endregion

        #region 会员等级价格
        public int AddMemberRankPrice(MemberRankPrice mrp)
        {
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?ProId",MySqlDbType.Int32,4,mrp.ProId),
                MySqlHelper.MakeInParam("?RankId",MySqlDbType.Int32,4,mrp.RankId),
                MySqlHelper.MakeInParam("?Price",MySqlDbType.Decimal,8,mrp.Price)
            };
            // Nothing here checks for an existing row with the same ProId and RankId;
            // SearchMemberRankPrice is the lookup for that pair.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_MemberRankPrice([ProId],[RankId],[Price]) values(?ProId,?RankId,?Price)", param);
        }
        public int UpdateMemberRankPrice(MemberRankPrice mrp)
        {
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?Price",MySqlDbType.Decimal,8,mrp.Price),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,mrp.AutoId)
            };
            // Changes only the price; the row's product and rank stay as stored.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_MemberRankPrice set [Price]=?Price where [AutoId]=?AutoId", param);
        }
        public DataSet SearchMemberRankPrice(MemberRankPrice mrp)
        {
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?ProId",MySqlDbType.Int32,4,mrp.ProId),
                MySqlHelper.MakeInParam("?RankId",MySqlDbType.Int32,4,mrp.RankId)
            };
            // Matches on ProId and RankId together, with page size 0, page index 1 and no sort
            // name.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_MemberRankPrice", mrp.ColumnList, " and [ProId]=?ProId and [RankId]=?RankId", 0, 1, null), param);
        }
        public decimal GetRetailPrice(int proId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,proId) };
            // The product's MarketPrice column is what this method returns as the retail price.
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue("select [MarketPrice] from MisaZo_Product where [AutoId]=?AutoId", param);
            // A null result gives 0; otherwise the cell text is converted by
            // Util.ChangeStrToDecimal.
            return o == null ? 0 : Util.ChangeStrToDecimal(o.ToString());
        }
        #endregion

        #region 商品属性设置、分类、批量上下架
        public int AddSettingsProAttribute(SettingsProAttribute spa)
        {
            // Answers the new AutoId: the product keeps the list of its settings ids.
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?CatId",MySqlDbType.Int32,4,spa.CatId),
                MySqlHelper.MakeInParam("?AttrId",MySqlDbType.Int32,4,spa.AttrId),
                MySqlHelper.MakeInParam("?AttrSelectedValue",MySqlDbType.VarChar,500,spa.AttrSelectedValue)
            };
            // The insert and select last_insert_id() run as one command, so the first cell read
            // back is the id generated by this insert on the same connection.
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue("insert into MisaZo_SettingsProAttribute([CatId],[AttrId],[AttrSelectedValue]) values(?CatId,?AttrId,?AttrSelectedValue);select last_insert_id()", param);
            // A null result gives 0.
            return o == null ? 0 : Util.ChangeStrToInt(o.ToString());
        }
        public DataSet GetSettingsProAttribute(string autoIdList)
        {
            ArrayList param = new ArrayList();
            // IdList adds one ?IdN parameter per integer to param and returns the text placed
            // inside the in list.
            string sql = "select * from MisaZo_SettingsProAttribute where [AutoId] in (" + IdList(autoIdList, param) + ")";
            return MySqlHelper.RunParamedSqlGetDataSet(sql, (MySqlParameter[])param.ToArray(typeof(MySqlParameter)));
        }
        public DataSet GetCategoryLowerAndCountChild(int parentId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?ParentId",MySqlDbType.Int32,4,parentId) };
            // The correlated subquery counts each returned category's own children as SumChild;
            // for example, a child with three subcategories gets 3 and a leaf gets 0. The highest
            // SortingValue comes first.
            return MySqlHelper.RunParamedSqlGetDataSet("select c.*,(select count(*) from MisaZo_Category s where s.[ParentId]=c.[AutoId]) as SumChild from MisaZo_Category c where c.[ParentId]=?ParentId order by c.[SortingValue] desc", param);
        }
        public DataSet GetRelatingProductsInAutoId(string autoIdList)
        {
            ArrayList param = new ArrayList();
            // Uses the same in-list pattern as GetSettingsProAttribute, here over product ids.
            string sql = "select * from MisaZo_Product where [AutoId] in (" + IdList(autoIdList, param) + ")";
            return MySqlHelper.RunParamedSqlGetDataSet(sql, (MySqlParameter[])param.ToArray(typeof(MySqlParameter)));
        }
        public int BatchPublishedOrShelveProducts(string autoIdList, bool isPublished)
        {
            ArrayList param = new ArrayList();
            // ?IsPublished goes into param before IdList runs, so param.Count starts at 1 and the
            // ids are named ?Id1, ?Id2 and so on, not ?Id0.
            param.Add(MySqlHelper.MakeInParam("?IsPublished",MySqlDbType.Bit,2,isPublished));
            string sql = "update MisaZo_Product set [IsPublished]=?IsPublished where [AutoId] in (" + IdList(autoIdList, param) + ")";
            // Returns how many product rows the update affected; tokens that were not integers
            // were dropped and never reach the SQL.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(sql, (MySqlParameter[])param.ToArray(typeof(MySqlParameter)));
        }
        /// <summary>
        /// 逗号分隔的编号列表，只留整数，每个编号作一个参数加入param（"0" 使列表不为空）
        /// </summary>
        private static string IdList(string autoIdList, ArrayList param)
        {
            // Seeding with "0" means every id appended after it can carry a leading comma.
            StringBuilder ids = new StringBuilder("0");
            // A null list is treated as empty, and an empty or id-free string yields just "0".
            foreach (string item in (autoIdList ?? "").Split(','))
            {
                int id;
                // Trim allows spaces around commas; tokens like "a" or "1.5" fail TryParse and are
                // skipped.
                if (int.TryParse(item.Trim(), out id))
                {
                    // The name is built from param.Count before the Add below, so the text and the
                    // parameter share one name; for example, "5, x,7" with an empty param gives
                    // "0,?Id0,?Id1" with Id0=5 and Id1=7.
                    ids.Append(",?Id" + param.Count);
                    param.Add(MySqlHelper.MakeInParam("?Id" + param.Count, MySqlDbType.Int32, 4, id));
                }
            }
            return ids.ToString();
        }
        #endregion
    }
}
