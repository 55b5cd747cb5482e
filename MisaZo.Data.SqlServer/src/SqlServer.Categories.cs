/*
 * Handles the category and product data of the SqlServer provider: it reads and searches
 * MisaZo_Category rows, expands a category into the ids of its descendants, and adds, edits,
 * deletes, reads and searches products. Statements are built as text in the instance fields
 * builder and sqlBuilder and run through SqlHelper, with most values bound as SqlParameters. Two
 * recursive walks produce comma-separated id lists. GetSubcatIdByParentId queries published
 * categories level by level and feeds CheckExistsInProduct, while GetSubCatList walks one
 * preloaded category table through DiGuiSubIdList and feeds the ParentId IN filter of
 * SearchProduct. Product writes, deletes and several reads choose a per-language table by
 * appending a Languages value, reduced by SafeTableSuffix, to MisaZo_Product. Because builder and
 * sqlBuilder are shared fields, calls on one instance must not overlap.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Text;
using System.Security.Cryptography;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using MisaZo.Common;
using MisaZo.Entity;
namespace MisaZo.Data
{
    /// <summary>
    /// 数据层实现类
    /// </summary>
    public partial class SqlServer : IDataProvider
    {
        #region 公共方法

        /// <summary>
        /// 按父栏目编号获取栏目列表
        /// </summary>
        /// <param name="ParentId">父栏目编号</param>
        /// <returns>dataset栏目列表</returns>
        public DataSet GetCategory( int ParentId)
        {
            // A local StringBuilder is used here, while the other methods reuse the builder field.
            StringBuilder builder = new StringBuilder();
            builder.Append("select  * from MisaZo_Category where [IsPublished]=@IsPublished and [ParentId]=@ParentId and [Languages]=@Languages");
            // IsPublished is fixed to true, so only published rows come back. The language comes
            // from MisaZoCookie.ReadOperatorCurrLanguage, not from a parameter, so the same
            // ParentId can give different rows depending on that value at call time.
            SqlParameter[] prams = { 
                                     SqlHelper.MakeInParam("@IsPublished", SqlDbType.Bit, 2, true),
                                     SqlHelper.MakeInParam("@ParentId", SqlDbType.Int, 4, ParentId), 
                                     SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,MisaZoCookie.ReadOperatorCurrLanguage())
                                   };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }
        /// <summary>
        /// 根据父栏目编号获取父栏目名称
        /// </summary>
        /// <param name="c">栏目对象</param>
        /// <returns>string型父栏目名称</returns>
        public string GetCategoryName(Category c)
        {
            object obj = string.Empty;
            // builder is the instance field, not a local. Each method replaces it with a new
            // StringBuilder before appending.
            builder = new StringBuilder();
            // Looks up the row whose AutoId equals c.AutoId, so to get a parent's name the caller
            // must put the parent id into AutoId.
            builder.Append("Select CatName from MisaZo_Category Where [AutoId]=@AutoId");
            SqlParameter[] prams ={ 
                                     SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,c.AutoId)
                                   };
            obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), prams);
            // When no value comes back, the fixed text "无" is returned instead of an empty string.
            return obj == null ? "无" : obj.ToString();
        }
        /// <summary>
        /// 查询栏目
        /// </summary>
        /// <returns>返回栏目列表</returns>
        public DataTable SearchCategory()
        {
            builder = new StringBuilder();
            // Returns one row per distinct ParentId across all categories, with no language or
            // publish filter.
            builder.Append("select distinct ParentId from MisaZo_Category");
            DataSet ds = SqlHelper.RunSqlGetDataSet(builder.ToString());
            // Null, rather than an empty table, is returned when the DataSet holds no table, so
            // callers must check for null.
            if (ds.Tables.Count > 0) return ds.Tables[0];
            return null;
        }
        /// <summary>
        /// 搜索栏目
        /// </summary>
        /// <param name="c">栏目实体对象</param>
        /// <returns>返回栏目列表</returns>
        public DataSet SearchCategory(Category c)
        {
            builder = new StringBuilder();
            // The WHERE fragment and its parameters are built together: each condition appended to
            // builder adds exactly one matching SqlParameter here.
            ArrayList prams = new ArrayList();                      //参数列表
            SqlParameter[] newprams;
            // CatName is a substring match. Null skips the filter, but an empty string still adds
            // it, and '%'+''+'%' matches every non-null name.
            if (c.CatName != null)
            {
                builder.Append(" and [CatName] like '%'+@CatName+'%'");
                prams.Add(SqlHelper.MakeInParam("@CatName", SqlDbType.NVarChar, 50, c.CatName));
            }
            // AutoId 0 means no id filter.
            if (!c.AutoId.Equals(0))
            {
                builder.Append(" and [AutoId]=@AutoId");
                prams.Add(SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, c.AutoId));
            }
            if (c.IsPublished.HasValue)
            {
                builder.Append(" and [IsPublished]=@IsPublished");
                prams.Add(SqlHelper.MakeInParam("@IsPublished", SqlDbType.Bit, 2, c.IsPublished));
            }
            // ParentId uses -1 as its no-filter value, so 0 still filters. Example: CatName "tea",
            // AutoId 0, IsPublished null and ParentId 0 give " and [CatName] like '%'+@CatName+'%'
            // and [ParentId]=@ParentId" with two parameters.
            if (!c.ParentId.Equals(-1))
            {
                builder.Append(" and [ParentId]=@ParentId");
                prams.Add(SqlHelper.MakeInParam("@ParentId", SqlDbType.Int, 4, c.ParentId));
            }
            // ArrayList.ToArray(Type) returns an Array that must be cast to SqlParameter[]. An
            // empty list gives an empty array, and the query then runs unfiltered.
            newprams = (SqlParameter[])prams.ToArray(typeof(SqlParameter));

            sqlBuilder = new StringBuilder();
            // SqlHelper.SqlBuilder receives the table, column list, AND fragment, page size, page
            // index and sort column and returns the full statement text. The parameters built
            // above are bound to that text unchanged.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Category", c.ColumnList, builder.ToString(), c.PageSize, c.PageIndex, "[SortingValue]"));

            // builder is emptied after its text has been copied into the statement.
            builder = new StringBuilder();
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), newprams);            //返回栏目列表
        }
        /// <summary>
        /// 递归查询栏目下面子栏目列表type=1,必须是有子栏目的栏目
        /// </summary>
        /// <param name="c">栏目对象</param>
        /// <param name="retStr">递归字符串</param>
        /// <returns></returns>
        public string GetSubcatIdByParentId(Category c, string retStr)
        {
            // Walks the tree depth first, issuing one GetCategory query per visited node, so it
            // only sees published categories in the current cookie language. Each child id is
            // appended to retStr, and then the child's subtree result is prefixed with that id
            // again, so ids repeat. Trace: category 1 with one childless child 2 and retStr "":
            // retStr becomes "2", the call for 2 returns "2,2", and the result is "2,2,2".
            int catid = 0;
            int selfId = c.AutoId;
            // The Select repeats the ParentId condition already applied by the query. Tables[0]
            // must exist in the returned DataSet.
            DataRow[] drs = GetCategory(c.AutoId).Tables[0].Select("ParentId=" + c.AutoId);
            if (drs.Length > 0)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    // Util.ChangeStrToInt turns the AutoId column text into the int used both in
                    // the list and as the next parent.
                    catid = Util.ChangeStrToInt(drs[i]["AutoId"].ToString());
                    // The first id is written without a leading comma.
                    if (retStr.Trim().Length == 0)
                    {
                        retStr = catid.ToString();
                    }
                    else
                    {
                        retStr = retStr + "," + catid.ToString();
                    }
                    // c.AutoId is set to each child id in turn for the recursive call and then
                    // restored, so when the call returns the passed object holds the id it started with.
                    c.AutoId = catid;
                    // The recursive call receives the list built so far and returns it extended.
                    // That whole string, prefixed with the child id, replaces retStr, and the next
                    // sibling appends to this combined value.
                    retStr = catid.ToString() + "," + GetSubcatIdByParentId(c, retStr);
                    c.AutoId = selfId;
                }
            }
            else
            {
                // Leaf case: the node's own id is appended after a comma, so an empty retStr gives
                // a result such as ",5".
                retStr = retStr + "," + c.AutoId.ToString();
            }
            return retStr;

        }
        public string GetSubCatList(int parentId)
        {
            // Produces parentId followed by every descendant id from the table returned by
            // GetAllCategory, with parentId always first. Trace: parent 1 with children 2 and 3,
            // and 4 under 2: DiGuiSubIdList returns "2,3,4,", the builder holds "1,2,3,4,", and
            // "1,2,3,4" is returned.
            string returntext = parentId.ToString() + ",";
            StringBuilder strreturn = new StringBuilder();
            strreturn.Append(returntext);
            // The DataSet is disposed when the using block ends.
            using (DataSet ds = GetAllCategory())
            {
                // If Util.CheckDataSet does not accept the set, only the parent id and its comma
                // remain, and the result is just the parent id.
                if (Util.CheckDataSet(ds))
                {
                    strreturn.Append(DiGuiSubIdList(parentId, ds, strreturn.ToString()).ToString());
                }
            }
            // String.Split always returns at least one element, so this branch is always taken and
            // the trailing comma left by the appends is cut off.
            if (strreturn.ToString().Trim().Split(new char[] { ',' }).Length > 0)
            {
                return strreturn.ToString().Substring(0, strreturn.ToString().Length - 1);
            }
            return strreturn.ToString();

        }
        /// <summary>
        /// 递归帮助类
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="ds"></param>
        /// <param name="existingidlist"></param>
        /// <returns></returns>
        public string DiGuiSubIdList(int parentId, DataSet ds, string existingidlist)
        {
            // Returns the ids below parentId with a comma after each. It lists all direct children
            // first, then, for each child in the same order, that child's own descendant list; a
            // node with no children contributes an empty string. The ParentId links must form a
            // tree, since each child is expanded again until a level has no children.
            StringBuilder subNodesIdList = new StringBuilder();


            // Rows are found in the one preloaded table with DataTable.Select, so no query is
            // issued per level.
            DataRow[] subNodes = ds.Tables[0].Select("ParentId=" + parentId.ToString());
            int row;
            if (subNodes.Length > 0)
            {
                for (row = 0; row < subNodes.Length; row++)
                {
                    subNodesIdList.Append(subNodes[row]["autoid"].ToString());
                    subNodesIdList.Append(",");
                }
                for (row = 0; row < subNodes.Length; row++)
                {
                    // The autoid text is converted back to an int to become the next parentId. The
                    // third argument carries the list built so far at this level.
                    subNodesIdList.Append(DiGuiSubIdList(Util.ChangeStrToInt(subNodes[row]["autoid"].ToString()), ds, subNodesIdList.ToString()));
                }
            }
            ds.Dispose();
            return subNodesIdList.ToString();
        }
        /// <summary>
        /// 判断是否存在所有的子栏目
        /// </summary>
        /// <param name="c">栏目实体对象</param>
        /// <returns>true，假</returns>
        public bool CheckExistsInProduct(Category c)
        {
            //递归获取所有子栏目
            string oldretStr = string.Empty;
            // Collects the ids below c through the query-based walk. For a category with no
            // published children in the current language, this is "," plus its own id.
            string parentidlist = GetSubcatIdByParentId(c, oldretStr);
            int existIndex = 0;

            //执行SQL语句
            if ((parentidlist.Replace(",", "").Trim() == "" || parentidlist.Replace(",", "").Trim().Equals(c.AutoId.ToString())))
            {
                // This branch runs when the list, with commas removed, is empty or equals c's own
                // id, which happens when the walk found no children. Only products directly under
                // c.AutoId are then counted, in the base misazo_product table with no language
                // suffix.
                builder = new StringBuilder();
                builder.Append("select count([autoid]) from misazo_product where [ParentId]=@parentid");
                SqlParameter[] prams ={ 
                                         SqlHelper.MakeInParam("@parentid",SqlDbType.Int,4,c.AutoId)
                                      };
                object obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), prams);
                // COUNT returns an int, so the cast holds when a value comes back. A null result
                // counts as zero.
                existIndex = obj == null ? 0 : (int)obj;
            }
            else
            {
                builder = new StringBuilder();
                // Otherwise the IN list is the walk's output plus c's own id, and repeated ids do
                // not change the count. Example: category 1 with list "2,2,2" produces a statement
                // ending "in (2,2,2,1)", and any count above zero makes the method return true.
                builder.Append("select count([autoid]) from misazo_product where [ParentId] in (");
                builder.Append(parentidlist);
                builder.Append(",");
                builder.Append(c.AutoId.ToString());
                builder.Append(")");
                object obj = SqlHelper.RunSqlGetFirstCellValue(builder.ToString());
                existIndex = obj == null ? 0 : (int)obj;
            }

            //设置返回值类型
            if (existIndex > 0) return true;
            return false;
        }

        /// <summary>
        /// 保存产品信息
        /// </summary>
        /// <param name="p">产品实体对象</param>
        /// <returns>执行SQL命令影响的行数</returns>
        public int AddProduct(Product p)
        {
            builder = new StringBuilder();
            // The table name is MisaZo_Product followed by the language suffix after filtering,
            // so each language writes to its own table. An empty or null language writes to the
            // base table.
            builder.Append("insert into MisaZo_Product" + SafeTableSuffix(p.Languages) + "([ProCode],[ProName],[ParentId],[BrandId],[ProviderId],[StockNumber],[Unit],[CostPrice],[MarketPrice],");
            builder.Append("[SpecialPrice],[Discount],[PointsCost],[PointsDonation],[KeyWords],[SpecialBeginTime],[SpecialEndTime],[Description],[IsVirtual],[IsNew],[IsRecommended],");
            builder.Append("[IsHot],[IsSpecial],[IsRolling],[IsPublished],[BigPicPath],[SmallPicPath],[CostomAttribute],[SortingValue],[ClickNum],[SellNum],[BrowseRights],");
            // The column list and the values list run in the same order. Adding a field means
            // adding it to both lists and to the parameter array below.
            builder.Append("[RelatingProducts],[AddingTime],[Remarks],[InDefaultPage],[Languages],[IsGift],[Weight])values(@ProCode,@ProName,@ParentId,@BrandId,@ProviderId,@StockNumber,@Unit,@CostPrice,@MarketPrice,");
            builder.Append("@SpecialPrice,@Discount,@PointsCost,@PointsDonation,@KeyWords,@SpecialBeginTime,@SpecialEndTime,@Description,@IsVirtual,@IsNew,@IsRecommended,");
            builder.Append("@IsHot,@IsSpecial,@IsRolling,@IsPublished,@BigPicPath,@SmallPicPath,@CostomAttribute,@SortingValue,@ClickNum,@SellNum,@BrowseRights,");
            builder.Append("@RelatingProducts,@AddingTime,@Remarks,@InDefaultPage,@Languages,@IsGift,@Weight)");
            // Each parameter name must match a placeholder in the values list, and its SqlDbType
            // and size set how the value is sent. AddingTime is not taken from p but set to
            // DateTime.Now, and SmallDateTime keeps it only to the minute.
            SqlParameter[] prams ={ 
                                     SqlHelper.MakeInParam("@ProCode",SqlDbType.NVarChar,50,p.ProCode),
                                     SqlHelper.MakeInParam("@ProName",SqlDbType.NVarChar,50,p.ProName),
                                     SqlHelper.MakeInParam("@ParentId",SqlDbType.Int,4,p.ParentId),
                                     SqlHelper.MakeInParam("@BrandId",SqlDbType.Int,4,p.BrandId),
                                     SqlHelper.MakeInParam("@ProviderId",SqlDbType.Int,4,p.ProviderId),
                                     SqlHelper.MakeInParam("@StockNumber",SqlDbType.Decimal,9,p.StockNumber),
                                     SqlHelper.MakeInParam("@Unit",SqlDbType.NVarChar,50,p.Unit),
                                     SqlHelper.MakeInParam("@CostPrice",SqlDbType.Money,8,p.CostPrice),
                                     SqlHelper.MakeInParam("@MarketPrice",SqlDbType.Money,8,p.MarketPrice),
                                     SqlHelper.MakeInParam("@SpecialPrice",SqlDbType.Money,8,p.SpecialPrice),
                                     SqlHelper.MakeInParam("@Discount",SqlDbType.Decimal,9,p.Discount),
                                     SqlHelper.MakeInParam("@PointsCost",SqlDbType.Int,4,p.PointsCost),
                                     SqlHelper.MakeInParam("@PointsDonation",SqlDbType.Int,4,p.PointsDonation),
                                     SqlHelper.MakeInParam("@KeyWords",SqlDbType.NVarChar,100,p.KeyWords),
                                     SqlHelper.MakeInParam("@SpecialBeginTime",SqlDbType.SmallDateTime,4,p.SpecialBeginTime),
                                     SqlHelper.MakeInParam("@SpecialEndTime",SqlDbType.SmallDateTime,4,p.SpecialEndTime),
                                     SqlHelper.MakeInParam("@Description",SqlDbType.NText,80000,p.Description),
                                     SqlHelper.MakeInParam("@IsVirtual",SqlDbType.Bit,2,p.IsVirtual),
                                     SqlHelper.MakeInParam("@IsNew",SqlDbType.Bit,2,p.IsNew),
                                     SqlHelper.MakeInParam("@IsRecommended",SqlDbType.Bit,2,p.IsRecommended),
                                     SqlHelper.MakeInParam("@IsHot",SqlDbType.Bit,2,p.IsHot),
                                     SqlHelper.MakeInParam("@IsSpecial",SqlDbType.Bit,2,p.IsSpecial),
                                     SqlHelper.MakeInParam("@IsRolling",SqlDbType.Bit,2,p.IsRolling),
                                     SqlHelper.MakeInParam("@IsPublished",SqlDbType.Bit,2,p.IsPublished),
                                     SqlHelper.MakeInParam("@BigPicPath",SqlDbType.NVarChar,100,p.BigPicPath),
                                     SqlHelper.MakeInParam("@SmallPicPath",SqlDbType.NVarChar,100,p.SmallPicPath),
                                     SqlHelper.MakeInParam("@CostomAttribute",SqlDbType.NVarChar,500,p.CostomAttribute),
                                     SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,p.SortingValue),
                                     SqlHelper.MakeInParam("@ClickNum",SqlDbType.Int,4,p.ClickNum),
                                     SqlHelper.MakeInParam("@SellNum",SqlDbType.Decimal,9,p.SellNum),
                                     SqlHelper.MakeInParam("@BrowseRights",SqlDbType.NVarChar,100,p.BrowseRights),
                                     SqlHelper.MakeInParam("@RelatingProducts",SqlDbType.NVarChar,50,p.RelatingProducts),
                                     SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                     SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,100,p.Remarks),
                                     SqlHelper.MakeInParam("@InDefaultPage",SqlDbType.Bit,2,p.InDefaultPage),
                                     SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,p.Languages),
                                     SqlHelper.MakeInParam("@IsGift",SqlDbType.Bit,2,p.IsGift),
                                     SqlHelper.MakeInParam("@Weight",SqlDbType.Decimal,8,p.Weight)
                                   };

            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);                   //返回执行SQL命令影响的行数
        }
        /// <summary>
        /// 修改产品信息
        /// </summary>
        /// <param name="p">产品实体对象</param>
        /// <returns>执行SQL影响行数</returns>
        public int EditProduct(Product p)
        {
            // The table is chosen from p.Languages exactly as in AddProduct, so a product must be
            // edited with the same language it was added with to reach its table.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Product");
            builder.Append(SafeTableSuffix(p.Languages));
            builder.Append(" set ");
            builder.Append("[ProCode] = @ProCode,[ProName] = @ProName,[ParentId] = @ParentId,[BrandId] = @BrandId,");
            builder.Append("[ProviderId] = @ProviderId,[StockNumber] = @StockNumber,[Unit] = @Unit,[CostPrice] = @CostPrice,");
            builder.Append("[MarketPrice] = @MarketPrice,[SpecialPrice] = @SpecialPrice,[Discount] = @Discount,[PointsCost] = @PointsCost,");
            builder.Append("[PointsDonation] = @PointsDonation,[KeyWords] = @KeyWords,[SpecialBeginTime] = @SpecialBeginTime,");
            builder.Append("[SpecialEndTime] = @SpecialEndTime,[Description] = @Description,[IsVirtual] = @IsVirtual,[IsNew] = @IsNew,");
            builder.Append("[IsRecommended] = @IsRecommended,[IsHot] = @IsHot,[IsSpecial] = @IsSpecial,[IsRolling] = @IsRolling,");
            builder.Append("[IsPublished] = @IsPublished,[BigPicPath] = @BigPicPath,[SmallPicPath] = @SmallPicPath,");
            builder.Append("[CostomAttribute] = @CostomAttribute,[SortingValue] = @SortingValue,[ClickNum] = @ClickNum,[SellNum] = @SellNum,");
            builder.Append("[BrowseRights] = @BrowseRights,[RelatingProducts] = @RelatingProducts,");
            // AddingTime and Languages are not in the SET list, so the creation time and stored
            // language stay as inserted. AlteringTime is stamped with the current time instead.
            builder.Append("[AlteringTime] = @AlteringTime,[Remarks] = @Remarks,[InDefaultPage] = @InDefaultPage,[IsGift]=@IsGift,[Weight]=@Weight where [AutoId]=@AutoId");
            SqlParameter[] prams ={ 
                                     SqlHelper.MakeInParam("@ProCode",SqlDbType.NVarChar,50,p.ProCode),
                                     SqlHelper.MakeInParam("@ProName",SqlDbType.NVarChar,50,p.ProName),
                                     SqlHelper.MakeInParam("@ParentId",SqlDbType.Int,4,p.ParentId),
                                     SqlHelper.MakeInParam("@BrandId",SqlDbType.Int,4,p.BrandId),
                                     SqlHelper.MakeInParam("@ProviderId",SqlDbType.Int,4,p.ProviderId),
                                     SqlHelper.MakeInParam("@StockNumber",SqlDbType.Decimal,9,p.StockNumber),
                                     SqlHelper.MakeInParam("@Unit",SqlDbType.NVarChar,50,p.Unit),
                                     SqlHelper.MakeInParam("@CostPrice",SqlDbType.Money,8,p.CostPrice),
                                     SqlHelper.MakeInParam("@MarketPrice",SqlDbType.Money,8,p.MarketPrice),
                                     SqlHelper.MakeInParam("@SpecialPrice",SqlDbType.Money,8,p.SpecialPrice),
                                     SqlHelper.MakeInParam("@Discount",SqlDbType.Decimal,9,p.Discount),
                                     SqlHelper.MakeInParam("@PointsCost",SqlDbType.Int,4,p.PointsCost),
                                     SqlHelper.MakeInParam("@PointsDonation",SqlDbType.Int,4,p.PointsDonation),
                                     SqlHelper.MakeInParam("@KeyWords",SqlDbType.NVarChar,100,p.KeyWords),
                                     SqlHelper.MakeInParam("@SpecialBeginTime",SqlDbType.SmallDateTime,4,p.SpecialBeginTime),
                                     SqlHelper.MakeInParam("@SpecialEndTime",SqlDbType.SmallDateTime,4,p.SpecialEndTime),
                                     SqlHelper.MakeInParam("@Description",SqlDbType.NText,80000,p.Description),
                                     SqlHelper.MakeInParam("@IsVirtual",SqlDbType.Bit,2,p.IsVirtual),
                                     SqlHelper.MakeInParam("@IsNew",SqlDbType.Bit,2,p.IsNew),
                                     SqlHelper.MakeInParam("@IsRecommended",SqlDbType.Bit,2,p.IsRecommended),
                                     SqlHelper.MakeInParam("@IsHot",SqlDbType.Bit,2,p.IsHot),
                                     SqlHelper.MakeInParam("@IsSpecial",SqlDbType.Bit,2,p.IsSpecial),
                                     SqlHelper.MakeInParam("@IsRolling",SqlDbType.Bit,2,p.IsRolling),
                                     SqlHelper.MakeInParam("@IsPublished",SqlDbType.Bit,2,p.IsPublished),
                                     SqlHelper.MakeInParam("@BigPicPath",SqlDbType.NVarChar,100,p.BigPicPath),
                                     SqlHelper.MakeInParam("@SmallPicPath",SqlDbType.NVarChar,100,p.SmallPicPath),
                                     SqlHelper.MakeInParam("@CostomAttribute",SqlDbType.NVarChar,500,p.CostomAttribute),
                                     SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,p.SortingValue),
                                     SqlHelper.MakeInParam("@ClickNum",SqlDbType.Int,4,p.ClickNum),
                                     SqlHelper.MakeInParam("@SellNum",SqlDbType.Decimal,9,p.SellNum),
                                     SqlHelper.MakeInParam("@BrowseRights",SqlDbType.NVarChar,100,p.BrowseRights),
                                     SqlHelper.MakeInParam("@RelatingProducts",SqlDbType.NVarChar,50,p.RelatingProducts),
                                     SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                     SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,100,p.Remarks),
                                     SqlHelper.MakeInParam("@InDefaultPage",SqlDbType.Bit,2,p.InDefaultPage),
                                     SqlHelper.MakeInParam("@IsGift",SqlDbType.Bit,2,p.IsGift),
                                     SqlHelper.MakeInParam("@Weight",SqlDbType.Decimal,8,p.Weight),
                                     SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,p.AutoId)
                                   };
            // Returns 0 when no row in the chosen table has p.AutoId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }
        /// <summary>
        /// 获取栏目下点击量最高列表
        /// </summary>
        /// <param name="rowNum">首行选取行数</param>
        /// <param name="catIdList">栏目编号列表</param>
        /// <param name="c">栏目对象</param>
        /// <returns></returns>
        public DataSet GetBestClickByCatList(int rowNum, string catIdList, Category c)
        {
            // rowNum is an int and goes straight into TOP, so 0 gives an empty result.
            builder = new StringBuilder();
            builder.Append("Select top ");
            builder.Append(rowNum.ToString());
            builder.Append(" * from MisaZo_Product");
            // The table suffix comes from the category's Languages, not from a product.
            builder.Append(SafeTableSuffix(c.Languages));
            builder.Append(" where [ParentId] in ( ");
            // catIdList is reduced to digits, commas and spaces before it goes into the IN list;
            // for example, "3,7a" becomes "3,7". At least one id must remain, because an empty IN
            // list is not valid SQL Server syntax.
            builder.Append(Regex.Replace(catIdList ?? string.Empty, "[^0-9, ]", ""));
            // Only published products are listed, most-clicked first.
            builder.Append(" ) and [ispublished]=1 order by [clicknum] desc");
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 获取产品关联产品
        /// </summary>
        /// <param name="p">产品实体对象</param>
        /// <returns>dataset对象</returns>
        public DataSet GetRelatingProducts(Product p)
        {
            // Finds products bought together with p. The innermost EXISTS picks orders that
            // contain p.AutoId, the middle query lists those orders, and the outer subquery
            // returns every product id in them except p itself. Order details are read without a
            // language suffix, while product rows come from the suffixed table.
            builder = new StringBuilder();
            // DISTINCT applies to the four selected columns. With no ORDER BY, which six rows TOP
            // returns is left to the server.
            builder.Append("select  distinct top 6 [MarketPrice],[proname],[autoid],[SmallPicPath] from misazo_product");
            builder.Append(SafeTableSuffix(p.Languages));
            builder.Append(" where [AutoId]<>@ProId and [AutoId] in ");
            builder.Append("(select [proid] from misazo_orderdetails where [OrderAutoId] in (select o.[OrderAutoId] from misazo_orderdetails o where exists (select d.[autoid] from misazo_orderdetails d where d.[OrderAutoId]=o.[OrderAutoId] and d.[proid]=@ProID)))");
            SqlParameter[] prams ={ 
                                     SqlHelper.MakeInParam("@ProId",SqlDbType.Int,4,p.AutoId)
                                   };

            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }
        /// <summary>
        /// 通过AutoId删除产品信息
        /// </summary>
        /// <param name="p">产品实体对象</param>
        /// <returns>执行SQL影响行数</returns>
        public int DelProduct(Product p)
        {
            builder = new StringBuilder();
            // Deletes from the language table chosen by p.Languages, and returns 0 if no row there
            // has p.AutoId.
            builder.Append("delete from MisaZo_Product");
            builder.Append(SafeTableSuffix(p.Languages));
            builder.Append(" where [AutoId]=@AutoId");
            SqlParameter[] prams ={ 
                                     SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,p.AutoId)
                                   };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }
        /// <summary>
        /// 获取产品信息
        /// </summary>
        /// <param name="AutoId">产品编号</param>
        /// <returns>dataset产品</returns>
        public DataSet GetProduct(int AutoId)
        {
            builder = new StringBuilder();
            // Reads the base MisaZo_Product table with no language suffix. An unknown id gives an
            // empty table.
            builder.Append("select * from MisaZo_Product");
            builder.Append(" where [AutoId]=@AutoId");
            SqlParameter[] prams ={ 
                                     SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                   };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }
        /// <summary>
        /// 获取产品信息
        /// </summary>
        /// <param name="p">产品实体对象</param>
        /// <returns>dataset产品列表</returns>
        public DataSet GetProduct(Product p)
        {
            builder = new StringBuilder();
            // Pages through non-gift products only: IsGift is bound to false rather than taken
            // from p. Rows are ordered by [SortingValue] using p.ColumnList, p.PageSize and
            // p.PageIndex.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Product", p.ColumnList, " and [IsGift]=@IsGift", p.PageSize, p.PageIndex, "[SortingValue]"));
            SqlParameter[] prams ={ 
                                     SqlHelper.MakeInParam("@IsGift",SqlDbType.Bit,2,false)
                                   };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 获取属性信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetAttributedProduct()
        {
            // LEN ignores trailing spaces and yields NULL for NULL, so rows whose attribute text
            // is NULL, empty or only spaces are left out. No language suffix is applied.
            return SqlHelper.RunSqlGetDataSet("select [ProName],[CostomAttribute] from misazo_product where len([costomattribute])>0");
        }
        /// <summary>
        /// 获取产品名称
        /// </summary>
        /// <param name="autoId">产品ID</param>
        /// <returns>产品信息</returns>
        public string GetProductName(int autoId)
        {
            builder = new StringBuilder();
            builder.Append("select [proname] from misazo_product where [autoid]=@autoid");
            SqlParameter[] prams ={ 
                                     SqlHelper.MakeInParam("@autoid",SqlDbType.Int,4,autoId)
                                   };
            // A missing product gives an empty string, unlike GetCategoryName, which returns a
            // fixed text.
            object obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), prams);
            return obj == null ? string.Empty : obj.ToString();
        }
        /// <summary>
        /// 搜索产品
        /// </summary>
        /// <param name="p">产品实体对象</param>
        /// <param name="parentCatId">父栏目ID</param>
        /// <returns></returns>
        public DataSet SearchProduct(Product p, int parentCatId)
        {
            // Follows the same pattern as SearchCategory(Category): each optional filter adds an
            // AND fragment to builder and its parameter to prams. The finished fragment is then
            // wrapped by SqlHelper.SqlBuilder with paging and sorting taken from p, and the text
            // filters are substring matches.
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            ArrayList prams = new ArrayList();                      //参数列表
            SqlParameter[] newprams;
            // Zero and "" mean no filter for the id and text fields, and null means no filter for
            // the nullable flags.
            if (!p.AutoId.Equals(0))
            {
                builder.Append(" and [AutoId]=@AutoId");
                prams.Add(SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, p.AutoId));
            }
            if (p.ProCode != "")
            {
                builder.Append(" and [ProCode] like '%'+@ProCode+'%'");
                prams.Add(SqlHelper.MakeInParam("@ProCode", SqlDbType.NVarChar, 50, p.ProCode));
            }
            // A negative parentCatId skips the category filter. A value of 0 or more expands to
            // that category plus all its descendants through GetSubCatList.
            if (parentCatId>=0)
            {
                string returntext=GetSubCatList(parentCatId); 
                    // The list goes into the SQL text rather than a parameter. It is built from
                    // the autoid values of category rows, for example "(1,2,3,4)".
                    returntext="("+ returntext +")";

                    builder.Append(" and [ParentId] in " + returntext);
            }
            if (!p.BrandId.Equals(0))
            {
                builder.Append(" and [BrandId]=@BrandId");
                prams.Add(SqlHelper.MakeInParam("@BrandId", SqlDbType.Int, 4, p.BrandId));
            }
            if (p.ProName != "")
            {
                builder.Append(" and [ProName] like '%'+@ProName+'%'");
                prams.Add(SqlHelper.MakeInParam("@ProName", SqlDbType.NVarChar, 50, p.ProName));
            }
            if (p.Description != "")
            {
                builder.Append(" and [Description] like '%'+@Description+'%'");
                prams.Add(SqlHelper.MakeInParam("@Description", SqlDbType.NVarChar, 50, p.Description));
            }
            if (p.IsPublished.HasValue)
            {
                builder.Append(" and [IsPublished]=@IsPublished");
                prams.Add(SqlHelper.MakeInParam("@IsPublished", SqlDbType.Bit, 2, p.IsPublished));
            }
            if (p.IsGift.HasValue)
            {
                builder.Append(" and [IsGift]=@IsGift");
                prams.Add(SqlHelper.MakeInParam("@IsGift", SqlDbType.Bit, 2, p.IsGift));
            }
            if (p.IsHot.HasValue)
            {
                builder.Append(" and [IsHot]=@IsHot");
                prams.Add(SqlHelper.MakeInParam("@IsHot", SqlDbType.Bit, 2, p.IsHot));
            }
            if (p.IsRecommended.HasValue)
            {
                builder.Append(" and [IsRecommended]=@IsRecommended");
                prams.Add(SqlHelper.MakeInParam("@IsRecommended", SqlDbType.Bit, 2, p.IsRecommended));
            }
            if (p.IsSpecial.HasValue)
            {
                builder.Append(" and [IsSpecial]=@IsSpecial");
                prams.Add(SqlHelper.MakeInParam("@IsSpecial", SqlDbType.Bit, 2, p.IsSpecial));
            }
            if (p.IsNew.HasValue)
            {
                builder.Append(" and [IsNew]=@IsNew");
                prams.Add(SqlHelper.MakeInParam("@IsNew", SqlDbType.Bit, 2, p.IsNew));
            }
            if (!p.AddingTime.Equals(DateTime.MinValue))
            {
                // Matches the 24 hours starting at p.AddingTime, so a value at midnight selects
                // that whole day, while a value with a time part starts the window at that time.
                // DateTime.MinValue disables the filter.
                builder.Append(" and [AddingTime]>=@AddingTime and [AddingTime]<dateadd(day,1,@AddingTime)");
                prams.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 8, p.AddingTime));
            }
            // IsAsc picks the SqlBuilder overload: true or false passes the direction explicitly,
            // and null uses the overload without one. p.SortingName is the sort column in every
            // case.
            if (p.IsAsc != null)
            {
                if (p.IsAsc.Equals(true))
                {

                    sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName, true));
                }
                else
                {

                    sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName, false));
                }
            }
            else
            {

                sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName));
            }
            // The parameters are converted only after all filters are added, so their order
            // follows the order of the fragments.
            newprams = (SqlParameter[])prams.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), newprams);
        }
        #endregion

        /// <summary>
        /// 过滤表名后缀，只保留字母、数字和下划线
        /// </summary>
        /// <param name="suffix">语言后缀</param>
        /// <returns>安全的表名后缀</returns>
        private static string SafeTableSuffix(string suffix)
        {
            // Removes every character except ASCII letters, digits and underscore, so the suffix
            // can only extend the table name. Example: "en-US" becomes "enUS".
            return Regex.Replace(suffix ?? string.Empty, "[^A-Za-z0-9_]", "");
        }
    }
}
