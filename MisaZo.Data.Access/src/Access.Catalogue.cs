/*
 * Reads and writes catalogue data in the Access database: product attributes per category, prices
 * per member rank, the attribute values chosen for products, the category tree with child counts,
 * and the published flag of many products at once. Every statement goes through AccessHelper with
 * OleDb parameters. These bind by position, so each array lists its values in the order their
 * placeholders appear in the SQL. Paged lists hand a table name, a column list, an optional ' and
 * ...' condition, a page size, a page index and a sort column to AccessHelper.SqlBuilder. Methods
 * that take a comma-separated id string pass it to IdList, which turns it into an IN list of
 * integer parameters added to the method's own parameter list.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Data.OleDb;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class Access
    {
        #region 商品属性
        /// <summary>
        /// Inserts one attribute row from every field of pa except AutoId and returns the
        /// affected-row count.
        /// </summary>
        public int AddProAttribute(ProAttribute pa)
        {
            // The class-wide builder member is replaced here rather than appended to, so text left
            // by an earlier call never ends up in this statement.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_ProAttribute([CatId],[AttrName],[AttrType],[FrontChooseMode],[OptionalValue],[IsRequired],[OptionalPurchase],[SortingValue]) values(@CatId,@AttrName,@AttrType,@FrontChooseMode,@OptionalValue,@IsRequired,@OptionalPurchase,@SortingValue)");
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@CatId",OleDbType.Integer,4,pa.CatId),
                AccessHelper.MakeInParam("@AttrName",OleDbType.VarChar,50,pa.AttrName),
                AccessHelper.MakeInParam("@AttrType",OleDbType.Integer,4,pa.AttrType),
                AccessHelper.MakeInParam("@FrontChooseMode",OleDbType.Integer,4,pa.FrontChooseMode),
                AccessHelper.MakeInParam("@OptionalValue",OleDbType.VarChar,500,pa.OptionalValue),
                AccessHelper.MakeInParam("@IsRequired",OleDbType.Boolean,2,pa.IsRequired),
                AccessHelper.MakeInParam("@OptionalPurchase",OleDbType.Boolean,2,pa.OptionalPurchase),
                AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,pa.SortingValue)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int EditProAttribute(ProAttribute pa)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_ProAttribute set [CatId]=@CatId,[AttrName]=@AttrName,[AttrType]=@AttrType,[FrontChooseMode]=@FrontChooseMode,[OptionalValue]=@OptionalValue,[IsRequired]=@IsRequired,[OptionalPurchase]=@OptionalPurchase,[SortingValue]=@SortingValue where [AutoId]=@AutoId");
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@CatId",OleDbType.Integer,4,pa.CatId),
                AccessHelper.MakeInParam("@AttrName",OleDbType.VarChar,50,pa.AttrName),
                AccessHelper.MakeInParam("@AttrType",OleDbType.Integer,4,pa.AttrType),
                AccessHelper.MakeInParam("@FrontChooseMode",OleDbType.Integer,4,pa.FrontChooseMode),
                AccessHelper.MakeInParam("@OptionalValue",OleDbType.VarChar,500,pa.OptionalValue),
                AccessHelper.MakeInParam("@IsRequired",OleDbType.Boolean,2,pa.IsRequired),
                AccessHelper.MakeInParam("@OptionalPurchase",OleDbType.Boolean,2,pa.OptionalPurchase),
                AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,pa.SortingValue),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pa.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// Removes one attribute by key and returns 0 when no row has that AutoId.
        /// </summary>
        public int DelProAttribute(int AutoId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_ProAttribute where [AutoId]=@AutoId", param);
        }
        public DataSet GetProAttribute(ProAttribute pa)
        {
            // A category given (the count of the list page) narrows to that category.
            OleDbParameter[] param = { AccessHelper.MakeInParam("@CatId",OleDbType.Integer,4,pa.CatId) };
            // With CatId 0 or less the condition is null and attributes of every category are
            // paged. pa.SortingName is passed through as given.
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_ProAttribute", pa.ColumnList, pa.CatId > 0 ? " and [CatId]=@CatId" : null, pa.PageSize, pa.PageIndex, pa.SortingName), param);
        }
        public DataSet GetProAttribute(int AutoId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_ProAttribute where [AutoId]=@AutoId", param);
        }
        public DataSet SearchProAttribute(ProAttribute pa)
        {
            // PageIndex 0: every attribute of the category, in sorting order.
            OleDbParameter[] param = { AccessHelper.MakeInParam("@CatId",OleDbType.Integer,4,pa.CatId) };
            // Example: PageIndex 2 with PageSize 10 passes 10 and 2, while PageIndex 0 passes a
            // page size of 0 whatever PageSize holds. A caller's SortingName takes precedence over
            // the [SortingValue] default.
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_ProAttribute", pa.ColumnList, pa.CatId > 0 ? " and [CatId]=@CatId" : null, pa.PageIndex > 0 ? pa.PageSize : 0, pa.PageIndex, string.IsNullOrEmpty(pa.SortingName) ? "[SortingValue]" : pa.SortingName), param);
        }
        #endregion

        #region 会员等级价格
        /// <summary>
        /// Adds one price for a product at a member rank. Nothing here checks for an existing row
        /// with the same ProId and RankId; SearchMemberRankPrice queries exactly that pair.
        /// </summary>
        public int AddMemberRankPrice(MemberRankPrice mrp)
        {
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@ProId",OleDbType.Integer,4,mrp.ProId),
                AccessHelper.MakeInParam("@RankId",OleDbType.Integer,4,mrp.RankId),
                AccessHelper.MakeInParam("@Price",OleDbType.Decimal,8,mrp.Price)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_MemberRankPrice([ProId],[RankId],[Price]) values(@ProId,@RankId,@Price)", param);
        }
        /// <summary>
        /// Changes only the price; the row's product and rank stay as stored.
        /// </summary>
        public int UpdateMemberRankPrice(MemberRankPrice mrp)
        {
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@Price",OleDbType.Decimal,8,mrp.Price),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,mrp.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_MemberRankPrice set [Price]=@Price where [AutoId]=@AutoId", param);
        }
        public DataSet SearchMemberRankPrice(MemberRankPrice mrp)
        {
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@ProId",OleDbType.Integer,4,mrp.ProId),
                AccessHelper.MakeInParam("@RankId",OleDbType.Integer,4,mrp.RankId)
            };
            // Both ids must match. Page size 0 is the same value SearchProAttribute passes for its
            // unpaged list, and no sort column is given.
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_MemberRankPrice", mrp.ColumnList, " and [ProId]=@ProId and [RankId]=@RankId", 0, 1, null), param);
        }
        /// <summary>
        /// Returns the product's [MarketPrice], converted from its string form through
        /// Util.ChangeStrToDecimal. A null first cell yields 0.
        /// </summary>
        public decimal GetRetailPrice(int proId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,proId) };
            object o = AccessHelper.RunParamedSqlGetFirstCellValue("select [MarketPrice] from MisaZo_Product where [AutoId]=@AutoId", param);
            return o == null ? 0 : Util.ChangeStrToDecimal(o.ToString());
        }
        public DataSet GetMemberRank()
        {
            // All ranks, with the highest SortingValue first.
            return AccessHelper.RunSqlGetDataSet("select * from MisaZo_MemberRank order by [SortingValue] desc");
        }
        #endregion

        #region 商品属性设置、分类、批量上下架
        public int AddSettingsProAttribute(SettingsProAttribute spa)
        {
            // Answers the new AutoId: the product keeps the list of its settings ids.
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@CatId",OleDbType.Integer,4,spa.CatId),
                AccessHelper.MakeInParam("@AttrId",OleDbType.Integer,4,spa.AttrId),
                AccessHelper.MakeInParam("@AttrSelectedValue",OleDbType.VarChar,500,spa.AttrSelectedValue)
            };
            // Jet runs one statement per command: the new row is the highest AutoId.
            AccessHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_SettingsProAttribute([CatId],[AttrId],[AttrSelectedValue]) values(@CatId,@AttrId,@AttrSelectedValue)", param);
            object o = AccessHelper.RunSqlGetFirstCellValue("select max([AutoId]) from MisaZo_SettingsProAttribute");
            // A null result from the max query is returned as 0; otherwise the value's text is
            // parsed by Util.ChangeStrToInt.
            return o == null ? 0 : Util.ChangeStrToInt(o.ToString());
        }
        public DataSet GetSettingsProAttribute(string autoIdList)
        {
            ArrayList param = new ArrayList();
            // IdList fills param with one integer parameter per valid id while it builds the IN
            // text, so the SQL and the array are created in step.
            string sql = "select * from MisaZo_SettingsProAttribute where [AutoId] in (" + IdList(autoIdList, param) + ")";
            return AccessHelper.RunParamedSqlGetDataSet(sql, (OleDbParameter[])param.ToArray(typeof(OleDbParameter)));
        }
        public DataSet GetCategoryLowerAndCountChild(int parentId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@ParentId",OleDbType.Integer,4,parentId) };
            // The correlated subquery counts the rows whose ParentId is each listed category's
            // AutoId. A child with two sub-categories of its own reports SumChild 2, and a leaf
            // reports 0. Siblings come with the highest SortingValue first.
            return AccessHelper.RunParamedSqlGetDataSet("select c.*,(select count(*) from MisaZo_Category s where s.[ParentId]=c.[AutoId]) as SumChild from MisaZo_Category c where c.[ParentId]=@ParentId order by c.[SortingValue] desc", param);
        }
        public DataSet GetRelatingProductsInAutoId(string autoIdList)
        {
            ArrayList param = new ArrayList();
            // Loads full product rows for the listed ids; items that are not integers are dropped
            // by IdList.
            string sql = "select * from MisaZo_Product where [AutoId] in (" + IdList(autoIdList, param) + ")";
            return AccessHelper.RunParamedSqlGetDataSet(sql, (OleDbParameter[])param.ToArray(typeof(OleDbParameter)));
        }
        public int BatchPublishedOrShelveProducts(string autoIdList, bool isPublished)
        {
            ArrayList param = new ArrayList();
            // @IsPublished is added before IdList runs because its placeholder comes before the IN
            // list. IdList then numbers ids from param.Count, so the first id becomes @Id1.
            param.Add(AccessHelper.MakeInParam("@IsPublished",OleDbType.Boolean,2,isPublished));
            string sql = "update MisaZo_Product set [IsPublished]=@IsPublished where [AutoId] in (" + IdList(autoIdList, param) + ")";
            // Returns how many products changed. A list with no valid id leaves the IN list as
            // just 0.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(sql, (OleDbParameter[])param.ToArray(typeof(OleDbParameter)));
        }
        /// <summary>
        /// 逗号分隔的编号列表，只留整数，每个编号作一个参数加入param（"0" 使列表不为空）
        /// </summary>
        private static string IdList(string autoIdList, ArrayList param)
        {
            StringBuilder ids = new StringBuilder("0");
            // A null list is treated as empty. Splitting "" yields one empty item that fails to
            // parse, so the result is just "0".
            foreach (string item in (autoIdList ?? "").Split(','))
            {
                int id;
                // Spaces around each item are trimmed, and items such as "x" or "1.5" are skipped
                // without error.
                if (int.TryParse(item.Trim(), out id))
                {
                    // The placeholder and the parameter both read param.Count before the Add, so
                    // they get the same name. Example: "3, x,7" with an empty param gives
                    // "0,@Id0,@Id1" and two parameters holding 3 and 7.
                    ids.Append(",@Id" + param.Count);
                    param.Add(AccessHelper.MakeInParam("@Id" + param.Count, OleDbType.Integer, 4, id));
                }
            }
            return ids.ToString();
        }
        #endregion
    }
}
