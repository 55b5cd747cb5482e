/*
 * Catalogue data access for attribute definitions, member-rank prices, attribute settings,
 * category children and batch publishing, each run as parameterized SQL through SqlHelper. List
 * methods hand SqlHelper.SqlBuilder a table, a column list, an optional filter fragment starting
 * with " and", page size, page index and sort name. Methods taking a comma-separated id list pass
 * it to IdList, which adds one integer parameter per id to an ArrayList that the caller then turns
 * into a SqlParameter array.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class SqlServer
    {
        #region 商品属性
        public int AddProAttribute(ProAttribute pa)
        {
            // Returns the affected-row count, normally 1; the new AutoId is not read back here,
            // unlike AddSettingsProAttribute.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_ProAttribute([CatId],[AttrName],[AttrType],[FrontChooseMode],[OptionalValue],[IsRequired],[OptionalPurchase],[SortingValue]) values(@CatId,@AttrName,@AttrType,@FrontChooseMode,@OptionalValue,@IsRequired,@OptionalPurchase,@SortingValue)");
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@CatId",SqlDbType.Int,4,pa.CatId),
                SqlHelper.MakeInParam("@AttrName",SqlDbType.NVarChar,50,pa.AttrName),
                SqlHelper.MakeInParam("@AttrType",SqlDbType.Int,4,pa.AttrType),
                SqlHelper.MakeInParam("@FrontChooseMode",SqlDbType.Int,4,pa.FrontChooseMode),
                SqlHelper.MakeInParam("@OptionalValue",SqlDbType.NVarChar,500,pa.OptionalValue),
                SqlHelper.MakeInParam("@IsRequired",SqlDbType.Bit,2,pa.IsRequired),
                SqlHelper.MakeInParam("@OptionalPurchase",SqlDbType.Bit,2,pa.OptionalPurchase),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,pa.SortingValue)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int EditProAttribute(ProAttribute pa)
        {
            builder = new StringBuilder();
            // Every column is overwritten from pa, so a partly filled pa replaces stored values
            // with its defaults; 0 comes back when AutoId matches no row.
            builder.Append("update MisaZo_ProAttribute set [CatId]=@CatId,[AttrName]=@AttrName,[AttrType]=@AttrType,[FrontChooseMode]=@FrontChooseMode,[OptionalValue]=@OptionalValue,[IsRequired]=@IsRequired,[OptionalPurchase]=@OptionalPurchase,[SortingValue]=@SortingValue where [AutoId]=@AutoId");
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@CatId",SqlDbType.Int,4,pa.CatId),
                SqlHelper.MakeInParam("@AttrName",SqlDbType.NVarChar,50,pa.AttrName),
                SqlHelper.MakeInParam("@AttrType",SqlDbType.Int,4,pa.AttrType),
                SqlHelper.MakeInParam("@FrontChooseMode",SqlDbType.Int,4,pa.FrontChooseMode),
                SqlHelper.MakeInParam("@OptionalValue",SqlDbType.NVarChar,500,pa.OptionalValue),
                SqlHelper.MakeInParam("@IsRequired",SqlDbType.Bit,2,pa.IsRequired),
                SqlHelper.MakeInParam("@OptionalPurchase",SqlDbType.Bit,2,pa.OptionalPurchase),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,pa.SortingValue),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,pa.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelProAttribute(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            // Returns the number of attributes deleted, 0 if none has that AutoId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_ProAttribute where [AutoId]=@AutoId", param);
        }
        public DataSet GetProAttribute(ProAttribute pa)
        {
            // A category given (the count of the list page) narrows to that category.
            SqlParameter[] param = { SqlHelper.MakeInParam("@CatId",SqlDbType.Int,4,pa.CatId) };
            // @CatId is sent even when CatId is 0 and no category fragment is added.
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_ProAttribute", pa.ColumnList, pa.CatId > 0 ? " and [CatId]=@CatId" : null, pa.PageSize, pa.PageIndex, pa.SortingName), param);
        }
        public DataSet GetProAttribute(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ProAttribute where [AutoId]=@AutoId", param);
        }
        public DataSet SearchProAttribute(ProAttribute pa)
        {
            // PageIndex 0: every attribute of the category, in sorting order.
            SqlParameter[] param = { SqlHelper.MakeInParam("@CatId",SqlDbType.Int,4,pa.CatId) };
            // Example: PageIndex 0 with PageSize 20 passes size 0 and index 0, while PageIndex 2
            // passes 20 and 2; a null or empty SortingName falls back to [SortingValue].
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_ProAttribute", pa.ColumnList, pa.CatId > 0 ? " and [CatId]=@CatId" : null, pa.PageIndex > 0 ? pa.PageSize : 0, pa.PageIndex, string.IsNullOrEmpty(pa.SortingName) ? "[SortingValue]" : pa.SortingName), param);
        }
        #endregion

        #region 会员等级价格
        public int AddMemberRankPrice(MemberRankPrice mrp)
        {
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@ProId",SqlDbType.Int,4,mrp.ProId),
                SqlHelper.MakeInParam("@RankId",SqlDbType.Int,4,mrp.RankId),
                SqlHelper.MakeInParam("@Price",SqlDbType.Decimal,8,mrp.Price)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_MemberRankPrice([ProId],[RankId],[Price]) values(@ProId,@RankId,@Price)", param);
        }
        public int UpdateMemberRankPrice(MemberRankPrice mrp)
        {
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@Price",SqlDbType.Decimal,8,mrp.Price),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,mrp.AutoId)
            };
            // Only the price changes; the row's product and rank stay as inserted.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_MemberRankPrice set [Price]=@Price where [AutoId]=@AutoId", param);
        }
        public DataSet SearchMemberRankPrice(MemberRankPrice mrp)
        {
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@ProId",SqlDbType.Int,4,mrp.ProId),
                SqlHelper.MakeInParam("@RankId",SqlDbType.Int,4,mrp.RankId)
            };
            // Both ProId and RankId must match, so the result holds one product's price rows at
            // one rank, with page size 0, page index 1 and no sort name.
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_MemberRankPrice", mrp.ColumnList, " and [ProId]=@ProId and [RankId]=@RankId", 0, 1, null), param);
        }
        public decimal GetRetailPrice(int proId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,proId) };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue("select [MarketPrice] from MisaZo_Product where [AutoId]=@AutoId", param);
            // Reads MarketPrice by product AutoId; a null cell, as when no product matches, gives
            // 0.
            return o == null ? 0 : Util.ChangeStrToDecimal(o.ToString());
        }
        public DataSet GetMemberRank()
        {
            // Takes no input, so no parameters; ranks come back by SortingValue, highest first.
            return SqlHelper.RunSqlGetDataSet("select * from MisaZo_MemberRank order by [SortingValue] desc");
        }
        #endregion

        #region 商品属性设置、分类、批量上下架
        public int AddSettingsProAttribute(SettingsProAttribute spa)
        {
            // Answers the new AutoId: the product keeps the list of its settings ids.
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@CatId",SqlDbType.Int,4,spa.CatId),
                SqlHelper.MakeInParam("@AttrId",SqlDbType.Int,4,spa.AttrId),
                SqlHelper.MakeInParam("@AttrSelectedValue",SqlDbType.NVarChar,500,spa.AttrSelectedValue)
            };
            // select scope_identity() in the same batch returns the identity made by this insert,
            // not one made by a trigger, as the first cell read here.
            object o = SqlHelper.RunParamedSqlGetFirstCellValue("insert into MisaZo_SettingsProAttribute([CatId],[AttrId],[AttrSelectedValue]) values(@CatId,@AttrId,@AttrSelectedValue);select scope_identity()", param);
            // Null becomes 0, so 0 means no id was read back.
            return o == null ? 0 : Util.ChangeStrToInt(o.ToString());
        }
        public DataSet GetSettingsProAttribute(string autoIdList)
        {
            ArrayList param = new ArrayList();
            // The ids never enter the SQL as text: IdList writes only parameter names into the in
            // list.
            string sql = "select * from MisaZo_SettingsProAttribute where [AutoId] in (" + IdList(autoIdList, param) + ")";
            return SqlHelper.RunParamedSqlGetDataSet(sql, (SqlParameter[])param.ToArray(typeof(SqlParameter)));
        }
        public DataSet GetCategoryLowerAndCountChild(int parentId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@ParentId",SqlDbType.Int,4,parentId) };
            // The correlated subquery counts each returned category's own children as SumChild, so
            // 0 marks a category without children.
            return SqlHelper.RunParamedSqlGetDataSet("select c.*,(select count(*) from MisaZo_Category s where s.[ParentId]=c.[AutoId]) as SumChild from MisaZo_Category c where c.[ParentId]=@ParentId order by c.[SortingValue] desc", param);
        }
        public DataSet GetRelatingProductsInAutoId(string autoIdList)
        {
            ArrayList param = new ArrayList();
            // No order by is given, so rows do not follow the order of the ids passed.
            string sql = "select * from MisaZo_Product where [AutoId] in (" + IdList(autoIdList, param) + ")";
            return SqlHelper.RunParamedSqlGetDataSet(sql, (SqlParameter[])param.ToArray(typeof(SqlParameter)));
        }
        public int BatchPublishedOrShelveProducts(string autoIdList, bool isPublished)
        {
            ArrayList param = new ArrayList();
            // @IsPublished is added first, so IdList numbers ids from @Id1: "4,9" builds
            // "0,@Id1,@Id2".
            param.Add(SqlHelper.MakeInParam("@IsPublished",SqlDbType.Bit,2,isPublished));
            string sql = "update MisaZo_Product set [IsPublished]=@IsPublished where [AutoId] in (" + IdList(autoIdList, param) + ")";
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(sql, (SqlParameter[])param.ToArray(typeof(SqlParameter)));
        }
        /// <summary>
        /// 逗号分隔的编号列表，只留整数，每个编号作一个参数加入param（"0" 使列表不为空）
        /// </summary>
        private static string IdList(string autoIdList, ArrayList param)
        {
            // Seeding with 0 keeps the in list valid when nothing parses: a null or empty list
            // gives "in (0)", which matches only a row whose AutoId is 0.
            StringBuilder ids = new StringBuilder("0");
            // Null is treated as an empty string, whose split yields one empty item that TryParse
            // rejects.
            foreach (string item in (autoIdList ?? "").Split(','))
            {
                int id;
                // Trim lets "3, 7" parse both ids; items such as "x" or "3.5" are skipped, and a
                // duplicate id gets its own parameter.
                if (int.TryParse(item.Trim(), out id))
                {
                    // param.Count is read before the Add below, so the name in the SQL and the
                    // parameter's name agree: an empty param and "3,x,7" give "0,@Id0,@Id1"
                    // holding 3 and 7.
                    ids.Append(",@Id" + param.Count);
                    param.Add(SqlHelper.MakeInParam("@Id" + param.Count, SqlDbType.Int, 4, id));
                }
            }
            return ids.ToString();
        }
        #endregion
    }
}
