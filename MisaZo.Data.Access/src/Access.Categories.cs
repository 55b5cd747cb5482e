/*
 * Reads and writes category and product rows in an Access database through OleDb, for the Access
 * implementation of IDataProvider. Each method builds its SQL text in a StringBuilder, usually the
 * shared builder field, and passes the text and its parameters to AccessHelper. AccessHelper then
 * returns an affected-row count, a DataSet or a single cell. Product statements can target a
 * per-language table: the product's Languages value is reduced to letters, digits and underscores
 * and appended to the table name. GetSubCatList walks the ParentId links, using the rows loaded by
 * GetAllCategory and the recursive DiGuiSubIdList, to produce a comma-separated id list of a
 * category and all its descendants.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using System.Collections.Generic;

namespace MisaZo.Data
{
    /// <summary>
    /// access数据库提供类
    /// </summary>
    public partial class Access : IDataProvider
    {
        #region 类目相关操作方法【添加类目、修改类目、删除类目、得到类目列表】

        /// <summary>
        /// 新增类目
        /// </summary>
        /// <param name="c">类目对象</param>
        /// <returns>受影响行数</returns>
        public int AddCategory(Category c)
        {
            // The builder field belongs to the class instance and is replaced at the start of each
            // method, so two calls on one instance at the same time would share it.
            builder = new StringBuilder();
            // AutoId is not in the column list, so the database assigns it; AlteringTime is also
            // left out and is set only by EditCategory.
            builder.Append("insert into MisaZo_Category([CatName],[ParentId],[AddingTime],[SortingValue],");
            builder.Append("[Remarks],[IsPubLished],[SelfAttribute],[Languages])values(@CatName,@ParentId,@AddingTime,@SortingValue,");
            builder.Append("@Remarks,@IsPubLished,@SelfAttribute,@Languages)");
            // OleDb binds parameters by their position in the collection, not by name, so this
            // array must keep the same order as the placeholders in the SQL text.
            OleDbParameter[] paramCollection = {
				AccessHelper.MakeInParam("@CatName", OleDbType.VarChar, 50, c.CatName),
				AccessHelper.MakeInParam("@ParentId", OleDbType.Integer, 4, c.ParentId),
				AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 4, DateTime.Now),
				AccessHelper.MakeInParam("@SortingValue", OleDbType.Integer, 4, c.SortingValue),
				AccessHelper.MakeInParam("@Remarks", OleDbType.VarChar, 200, c.Remarks),
				AccessHelper.MakeInParam("@IsPubLished", OleDbType.Boolean, 2, c.IsPublished),
				AccessHelper.MakeInParam("@SelfAttribute", OleDbType.VarChar, 500,c.SelfAttribute),
                AccessHelper.MakeInParam("@Languages", OleDbType.VarChar, 20,c.Languages)
			};
            // A successful insert normally reports 1 affected row.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 编辑类目
        /// </summary>
        /// <param name="c">类目对象</param>
        /// <returns>受影响行数</returns>
        public int EditCategory(Category c)
        {
            builder = new StringBuilder();
            // Languages and AddingTime are not in the SET list, so editing a category never moves
            // it to another language or changes its creation time.
            builder.Append("update MisaZo_Category Set [CatName]=@CatName,[ParentId]=@ParentId,[AlteringTime]=@AlteringTime,");
            builder.Append("[SortingValue]=@SortingValue,[Remarks]=@Remarks,[IsPubLished]=@IsPubLished,");
            builder.Append("[SelfAttribute]=@SelfAttribute where [AutoId]=@AutoId");
            // The @AutoId value comes last because the WHERE placeholder comes after every SET
            // placeholder in the statement.
            OleDbParameter[] paramCollection = {
				AccessHelper.MakeInParam("@CatName", OleDbType.VarChar, 50,c.CatName),
				AccessHelper.MakeInParam("@ParentId", OleDbType.Integer, 4,c.ParentId),
				AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,DateTime.Now),
				AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,c.SortingValue),
				AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,c.Remarks),
				AccessHelper.MakeInParam("@IsPubLished",OleDbType.Boolean,2,c.IsPublished),
				AccessHelper.MakeInParam("@SelfAttribute",OleDbType.VarChar,500,c.SelfAttribute),
				AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,c.AutoId)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 删除类目
        /// </summary>
        /// <param name="c">类目对象</param>
        /// <returns>受影响行数</returns>
        public int DelCategory(Category c)
        {
            builder = new StringBuilder();
            // Only the row with this AutoId is removed; products and child categories that point
            // to it through ParentId are left as they are. CheckExistsInProduct can be called
            // first to find linked products.
            builder.Append("delete from MisaZo_Category where [AutoId]=@AutoId");
            // Only c.AutoId is read from the category object, so a Category with just its id set
            // is enough.
            OleDbParameter[] paramCollection = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, c.AutoId) };
            // Returns 0 when no row has that AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 获取类目列表
        /// </summary>
        /// <param name="c">类目对象</param>
        /// <returns>结果集</returns>
        public DataSet GetCategory(Category c)
        {
            builder = new StringBuilder();
            // Passing null as the condition gives an unfiltered page of MisaZo_Category.
            // ColumnList, PageSize and PageIndex from the category object choose the columns and
            // the page, and rows are ordered by SortingValue.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Category", c.ColumnList, null, c.PageSize, c.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 取得所有类目
        /// </summary>
        /// <returns>结果集</returns>
        public DataSet GetAllCategory()
        {
            // Only the id and parent id are loaded, which is all that GetSubCatList and
            // DiGuiSubIdList need to rebuild the category tree in memory.
            return AccessHelper.RunSqlGetDataSet("select [autoid],[ParentId] from misazo_category");
        }

        /// <summary>
        /// 商品单击次数
        /// </summary>
        /// <param name="proId">商品ID</param>
        /// <returns>受影响行数</returns>
        public int AddClickNum(int proId)
        {
            builder = new StringBuilder();
            // The counter is increased inside a single UPDATE, so the current value is never read
            // into the application first.
            builder.Append("update misazo_product set clicknum=clicknum+1 where autoid=@autoid");
            // proId is a product id, not a category id; the update goes to the base MisaZo_Product
            // table with no language suffix.
            OleDbParameter[] paramCollection ={ AccessHelper.MakeInParam("@autoid", OleDbType.Integer, 4, proId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 获取具备自定义类型的类目
        /// </summary>
        /// <returns>结果集</returns>
        public DataSet GetAttributedCategory()
        {
            // len(null) is null and the comparison then fails, so categories whose SelfAttribute
            // is null or empty are both excluded.
            return AccessHelper.RunSqlGetDataSet("select [CatName],[SelfAttribute] from misazo_category where len([SelfAttribute])>0");
        }

        /// <summary>
        /// 通过自增ID取得类目对象
        /// </summary>
        /// <param name="AutoId">自增ID</param>
        /// <returns>类目对象</returns>
        public DataSet GetCategoryByAutoId(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("Select * from MisaZo_Category Where [AutoId]=@AutoId");
            // The AutoId is sent as an integer parameter, and the caller reads the single matching
            // row, if any, from the first table of the result.
            OleDbParameter[] paramCollection ={ AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 通过父类目ID得到子类目
        /// </summary>
        /// <param name="ParentId">父ID</param>
        /// <returns>结果集</returns>
        public DataSet GetCategory(int ParentId)
        {
            // This overload declares a local builder that hides the shared field, so it does not
            // overwrite the field's content.
            StringBuilder builder = new StringBuilder();
            builder.Append("select * from MisaZo_Category where [IsPublished]=@IsPublished and ");
            builder.Append("[ParentId]=@ParentId and [Languages]=@Languages");
            // Only published child categories whose Languages value matches the language read from
            // the operator's cookie are returned. The same ParentId can therefore give different
            // rows for operators with different languages.
            OleDbParameter[] paramCollection = {
				AccessHelper.MakeInParam("@IsPublished",OleDbType.Boolean ,2,true),
				AccessHelper.MakeInParam("@ParentId",OleDbType.Integer,4,ParentId),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,MisaZoCookie.ReadOperatorCurrLanguage())
			};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 获取类目名
        /// </summary>
        /// <param name="c">类目对象</param>
        /// <returns>类目名</returns>
        public string GetCategoryName(Category c)
        {
            Object obj = string.Empty;
            builder = new StringBuilder();
            builder.Append("Select CatName from MisaZo_Category Where [AutoId]=@AutoId");
            OleDbParameter[] paramCollection ={ AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, c.AutoId) };
            // The first cell of the result is the CatName of the matching row.
            obj = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), paramCollection);
            // When the query yields no value, the fixed text "无" is returned in place of a name.
            if (null != obj)
                return obj.ToString();
            else
                return "无";
        }

        /// <summary>
        /// 搜索类目
        /// </summary>
        /// <returns>数据表</returns>
        public DataTable SearchCategory()
        {
            builder = new StringBuilder();
            // Returns each ParentId value once, which tells which categories have at least one
            // child, including the value used for top-level rows.
            builder.Append("select distinct ParentId from MisaZo_Category");
            DataSet ds = AccessHelper.RunSqlGetDataSet(builder.ToString());
            // Returns null, not an empty table, when the data set has no tables.
            return ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        /// <summary>
        /// 标准的类目搜索方法
        /// </summary>
        /// <param name="c">类目对象</param>
        /// <returns>结果集</returns>
        public DataSet SearchCategory(Category c)
        {
            // Here builder collects only WHERE fragments, each starting with " and ". The complete
            // statement is built later in sqlBuilder.
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            // A null CatName means no name filter. A non-null value is matched anywhere in the
            // name; for "shoe" the pattern becomes '%shoe%'.
            if (c.CatName != null)
            {
                builder.Append(" and [CatName] like '%'+@CatName+'%'");
                list.Add(AccessHelper.MakeInParam("@CatName", OleDbType.VarChar, 50, c.CatName));
            }
            // AutoId 0 is the default for int and means "no id filter", so a category whose id
            // really is 0 cannot be looked up this way.
            if (c.AutoId != default(int))
            {
                builder.Append(" and [AutoId]=@AutoId");
                list.Add(AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, c.AutoId));
            }
            // IsPublished is compared with null, so a null value means no filter, and true or
            // false selects published or unpublished rows.
            if (c.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=@IsPublished");
                list.Add(AccessHelper.MakeInParam("@IsPublished", OleDbType.Boolean, 2, c.IsPublished));
            }
            // -1 is the "no parent filter" marker. 0 is a real value here, so ParentId 0 filters
            // on parent 0.
            if (!c.ParentId.Equals(-1))
            {
                builder.Append(" and [ParentId]=@ParentId");
                list.Add(AccessHelper.MakeInParam("@ParentId", OleDbType.Integer, 4, c.ParentId));
            }
            // The parameters are added in the same order as their fragments were appended, which
            // keeps the positional OleDb binding right for any mix of filters.
            OleDbParameter[] paramCollection = (OleDbParameter[])list.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            // The joined fragments are passed to SqlBuilder as the extra condition, with the same
            // paging and SortingValue order that GetCategory(Category) uses.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Category", c.ColumnList, builder.ToString(), c.PageSize, c.PageIndex, "[SortingValue]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), paramCollection);
        }

        /// <summary>
        ///  返回子类目ID列表
        /// </summary>
        /// <param name="parentId">父类目ID</param>
        /// <returns>父类目及其子类目ID列表</returns>
        public string GetSubCatList(int parentId)
        {
            // The starting category is always first in the list, followed by a comma, so the
            // result includes the parent itself.
            string ExistingidList = parentId.ToString() + ",";
            StringBuilder CategoryIDList = new StringBuilder();
            CategoryIDList.Append(ExistingidList);
            using (DataSet ds = GetAllCategory())
            {
                // Descendants are appended only when Util.CheckDataSet accepts the loaded set;
                // otherwise the result holds just parentId.
                if (Util.CheckDataSet(ds))
                {
                    // DiGuiSubIdList returns ids that each end with a comma. For example, with
                    // parentId 3, children 5 and 7, and 9 a child of 5, the builder becomes "3," +
                    // "5,7,9,".
                    CategoryIDList.Append(DiGuiSubIdList(parentId, ds, CategoryIDList.ToString()));
                }
            } 
            // Split always returns at least one element, so the condition always holds and the
            // last character, the trailing comma, is removed: "3,5,7,9," becomes "3,5,7,9", and a
            // lone "3," becomes "3".
            return CategoryIDList.ToString().Trim().Split(',').Length > 0 ? CategoryIDList.ToString().Substring(0, CategoryIDList.ToString().Length - 1) : CategoryIDList.ToString();
        }

        /// <summary>
        /// 递归生成子ID值
        /// </summary>
        /// <param name="parentId">父类目id</param>
        /// <param name="ds">从数据库查出的所有数据集</param>
        /// <param name="existingidlist">现有的串</param>
        /// <returns>返回递归的串</returns>
        public string DiGuiSubIdList(int parentId, DataSet ds, string existingidlist)
        {

            StringBuilder CategoryIDList2 = new StringBuilder();
            // Selects the direct children of parentId from the in-memory table, using the ParentId
            // column filter expression of DataTable.Select.
            DataRow[] dr = ds.Tables[0].Select("ParentId=" + parentId.ToString());

            if (dr.Length > 0)
            {
                // All direct children are written first, then each child's subtree is appended in
                // turn. The order is breadth-first for one level and depth-first below it, for
                // example "5,7,9," rather than "5,9,7,".
                for (int i = 0; i < dr.Length; i++)
                {
                    CategoryIDList2.Append(dr[i]["autoid"].ToString());
                    CategoryIDList2.Append(",");
                }

                for (int i = 0; i < dr.Length; i++)
                {
                    // The recursion stops at a category with no child rows, which returns an empty
                    // string. This relies on the ParentId links containing no loops.
                    CategoryIDList2.Append(this.DiGuiSubIdList(Util.ChangeStrToInt(dr[i]["autoid"].ToString()), ds, CategoryIDList2.ToString()));
                }
            }
            ds.Dispose();
            // Every id in the returned string is followed by a comma, and a leaf category gives an
            // empty string.
            return CategoryIDList2.ToString();

        }

        /// <summary>
        /// Returns true when at least one product has this category, or one of its sub-categories,
        /// as its ParentId.
        /// </summary>
        public bool CheckExistsInProduct(Category c)
        {
            string ExistingidList = string.Empty;
            // The id list comes from GetSubcatIdByParentId. Only its digits and commas are checked
            // below, to decide whether the category has a subtree.
            string categoryList = GetSubcatIdByParentId(c, ExistingidList);
            int result;

            result = 0;
            //没有子树的直接查询
            if (categoryList.Replace(",", "").Trim().Length == 0 || categoryList.Replace(",", "").Trim().Equals(c.AutoId.ToString()))
            {
                builder = new StringBuilder();
                builder.Append("select count([autoid]) from misazo_product where [ParentId]=@parentid");
                OleDbParameter[] paramCollection = { AccessHelper.MakeInParam("@parentid", OleDbType.Integer, 4, c.AutoId) };
                object obj = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), paramCollection);
                // A null result counts as zero products; otherwise the COUNT value is cast to int.
                result = obj == null ? 0 : (int)obj;
            }
            else
            {
                //带子树的分类的先将其子树取出来一并查询
                builder = new StringBuilder();
                // Products are counted across every id in the subtree list with one IN query.
                builder.Append("select count([autoid]) from misazo_product where [ParentId] in (");
                builder.Append(categoryList);

                // The category's own id is added after the list, so products attached directly to
                // it are counted even if the list does not contain it.
                builder.Append("," + c.AutoId.ToString());
                builder.Append(")");
                object obj2 = AccessHelper.RunSqlGetFirstCellValue(builder.ToString());
                result = obj2 == null ? 0 : (int)obj2;
            }
            // Any count above zero means the category is still in use by products.
            if (result > 0)
                return true;
            else
                return false;
        }

        #endregion

        #region 商品相关操作方法【添加商品、修改商品、删除商品、得到商品】

        /// <summary>
        /// 新增商品
        /// </summary>
        /// <param name="p">商品对象</param>
        /// <returns>受影响行数</returns>
        public int AddProduct(Product p)
        {
            // Products are stored in per-language tables: with Languages "en", the target table is
            // MisaZo_ProductEn... as given, namely MisaZo_Product followed by the cleaned suffix
            // "en". An empty or null language targets MisaZo_Product itself.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Product");
            builder.Append(CleanTableSuffix(p.Languages));
            builder.Append("([ProCode],[ProName],[ParentId],[BrandId],[ProviderId],[StockNumber],[Unit],[CostPrice],[MarketPrice],");
            builder.Append("[SpecialPrice],[Discount],[PointsCost],[PointsDonation],[KeyWords],[SpecialBeginTime],[SpecialEndTime],[Description],[IsVirtual],[IsNew],[IsRecommended],");
            builder.Append("[IsHot],[IsSpecial],[IsRolling],[IsPublished],[BigPicPath],[SmallPicPath],[CostomAttribute],[SortingValue],[ClickNum],[SellNum],[BrowseRights],");
            builder.Append("[RelatingProducts],[AddingTime],[Remarks],[InDefaultPage],[Languages],[IsGift],[Weight])values(@ProCode,@ProName,@ParentId,@BrandId,@ProviderId,@StockNumber,@Unit,@CostPrice,@MarketPrice,");
            builder.Append("@SpecialPrice,@Discount,@PointsCost,@PointsDonation,@KeyWords,@SpecialBeginTime,@SpecialEndTime,@Description,@IsVirtual,@IsNew,@IsRecommended,");
            builder.Append("@IsHot,@IsSpecial,@IsRolling,@IsPublished,@BigPicPath,@SmallPicPath,@CustomAttribute,@SortingValue,@ClickNum,@SellNum,@BrowseRights,");
            builder.Append("@RelatingProducts,@AddingTime,@Remarks,@InDefaultPage,@Languages,@IsGift,@Weight)");
            // The parameter names do not have to match the SQL placeholders exactly, because OleDb
            // binds by position; the order below must match the column and value lists above.
            OleDbParameter[] paramCollection = {
                AccessHelper.MakeInParam("@ProCode", OleDbType.VarChar, 50, p.ProCode),
				AccessHelper.MakeInParam("@ProName",OleDbType.VarChar,50,p.ProName),
				AccessHelper.MakeInParam("@ParentId",OleDbType.Integer,4,p.ParentId),
				AccessHelper.MakeInParam("@BrandId",OleDbType.Integer,4,p.BrandId),
				AccessHelper.MakeInParam("@ProviderId",OleDbType.Integer,4,p.ProviderId),
				AccessHelper.MakeInParam("@StockNumber",OleDbType.Decimal,9,p.StockNumber),
				AccessHelper.MakeInParam("@Unit",OleDbType.VarChar,50,p.Unit),
				AccessHelper.MakeInParam("@CostPrice",OleDbType.Currency,8,p.CostPrice),
				AccessHelper.MakeInParam("@MarketPrice",OleDbType.Currency,8,p.MarketPrice),
				AccessHelper.MakeInParam("@SpecialPrice",OleDbType.Currency,8,p.SpecialPrice),
				AccessHelper.MakeInParam("@Discount",OleDbType.Decimal,9,p.Discount),
				AccessHelper.MakeInParam("@PointsCost",OleDbType.Integer,4,p.PointsCost),
				AccessHelper.MakeInParam("@PointsDonation",OleDbType.Integer,4,p.PointsDonation),
				AccessHelper.MakeInParam("@KeyWords",OleDbType.VarChar,100,p.KeyWords),
				AccessHelper.MakeInParam("@SpecialBeginTime",OleDbType.Date,4,p.SpecialBeginTime),
				AccessHelper.MakeInParam("@SpecialEndTime",OleDbType.Date,4,p.SpecialEndTime),
				AccessHelper.MakeInParam("@Description",OleDbType.LongVarChar,80000,p.Description),
				AccessHelper.MakeInParam("@IsVirtual",OleDbType.Boolean,2,p.IsVirtual),
				AccessHelper.MakeInParam("@IsNew",OleDbType.Boolean,2,p.IsNew),
				AccessHelper.MakeInParam("@IsRecommended",OleDbType.Boolean,2,p.IsRecommended),
				AccessHelper.MakeInParam("@IsHot",OleDbType.Boolean,2,p.IsHot),
				AccessHelper.MakeInParam("@IsSpecial",OleDbType.Boolean,2,p.IsSpecial),
				AccessHelper.MakeInParam("@IsRolling",OleDbType.Boolean,2,p.IsRolling),
				AccessHelper.MakeInParam("@IsPublished",OleDbType.Boolean,2,p.IsPublished),
				AccessHelper.MakeInParam("@BigPicPath",OleDbType.VarChar,100,p.BigPicPath),
				AccessHelper.MakeInParam("@SmallPicPath",OleDbType.VarChar,100,p.SmallPicPath),
				AccessHelper.MakeInParam("@CostomAttribute",OleDbType.VarChar,500,p.CostomAttribute),
				AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,p.SortingValue),
				AccessHelper.MakeInParam("@ClickNum",OleDbType.Integer,4,p.ClickNum),
				AccessHelper.MakeInParam("@SellNum",OleDbType.Decimal,9,p.SellNum),
				AccessHelper.MakeInParam("@BrowseRights",OleDbType.VarChar,100,p.BrowseRights),
				AccessHelper.MakeInParam("@RelatingProducts",OleDbType.VarChar,50,p.RelatingProducts),
				AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now),
				AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,100,p.Remarks),
				AccessHelper.MakeInParam("@InDefaultPage",OleDbType.Boolean,2,p.InDefaultPage),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,p.Languages),
                AccessHelper.MakeInParam("@IsGift",OleDbType.Boolean,2,p.IsGift),
                AccessHelper.MakeInParam("@Weight",OleDbType.Decimal,8,p.Weight)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 编辑商品
        /// </summary>
        /// <param name="p">商品对象</param>
        /// <returns>受影响行数</returns>
        public int EditProduct(Product p)
        {
            // The update goes to the same per-language table that AddProduct would choose for the
            // product's Languages value.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Product");
            builder.Append(CleanTableSuffix(p.Languages));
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
            // Languages and AddingTime are not updated, so a product keeps its language and
            // creation time. AutoId is the last placeholder and selects the row.
            builder.Append("[AlteringTime] = @AlteringTime,[Remarks] = @Remarks,[InDefaultPage] = @InDefaultPage,[IsGift]=@IsGift,[Weight]=@Weight where [AutoId]=@AutoId");
            OleDbParameter[] paramCollection = {
				AccessHelper.MakeInParam("@ProCode",OleDbType.VarChar,50,p.ProCode),
				AccessHelper.MakeInParam("@ProName",OleDbType.VarChar,50,p.ProName),
				AccessHelper.MakeInParam("@ParentId",OleDbType.Integer,4,p.ParentId),
				AccessHelper.MakeInParam("@BrandId",OleDbType.Integer,4,p.BrandId),
				AccessHelper.MakeInParam("@ProviderId",OleDbType.Integer,4,p.ProviderId),
				AccessHelper.MakeInParam("@StockNumber",OleDbType.Decimal,9,p.StockNumber),
				AccessHelper.MakeInParam("@Unit",OleDbType.VarChar,50,p.Unit),
				AccessHelper.MakeInParam("@CostPrice",OleDbType.Currency,8,p.CostPrice),
				AccessHelper.MakeInParam("@MarketPrice",OleDbType.Currency,8,p.MarketPrice),
				AccessHelper.MakeInParam("@SpecialPrice",OleDbType.Currency,8,p.SpecialPrice),
				AccessHelper.MakeInParam("@Discount",OleDbType.Decimal,9,p.Discount),
				AccessHelper.MakeInParam("@PointsCost",OleDbType.Integer,4,p.PointsCost),
				AccessHelper.MakeInParam("@PointsDonation",OleDbType.Integer,4,p.PointsDonation),
				AccessHelper.MakeInParam("@KeyWords",OleDbType.VarChar,100,p.KeyWords),
				AccessHelper.MakeInParam("@SpecialBeginTime",OleDbType.Date,4,p.SpecialBeginTime),
				AccessHelper.MakeInParam("@SpecialEndTime",OleDbType.Date,4,p.SpecialEndTime),
				AccessHelper.MakeInParam("@Description",OleDbType.LongVarChar,80000,p.Description),
				AccessHelper.MakeInParam("@IsVirtual",OleDbType.Boolean,2,p.IsVirtual),
				AccessHelper.MakeInParam("@IsNew",OleDbType.Boolean,2,p.IsNew),
				AccessHelper.MakeInParam("@IsRecommended",OleDbType.Boolean,2,p.IsRecommended),
				AccessHelper.MakeInParam("@IsHot",OleDbType.Boolean,2,p.IsHot),
				AccessHelper.MakeInParam("@IsSpecial",OleDbType.Boolean,2,p.IsSpecial),
				AccessHelper.MakeInParam("@IsRolling",OleDbType.Boolean,2,p.IsRolling),
				AccessHelper.MakeInParam("@IsPublished",OleDbType.Boolean,2,p.IsPublished),
				AccessHelper.MakeInParam("@BigPicPath",OleDbType.VarChar,100,p.BigPicPath),
				AccessHelper.MakeInParam("@SmallPicPath",OleDbType.VarChar,100,p.SmallPicPath),
				AccessHelper.MakeInParam("@CostomAttribute",OleDbType.VarChar,500,p.CostomAttribute),
				AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,p.SortingValue),
				AccessHelper.MakeInParam("@ClickNum",OleDbType.Integer,4,p.ClickNum),
				AccessHelper.MakeInParam("@SellNum",OleDbType.Decimal,9,p.SellNum),
				AccessHelper.MakeInParam("@BrowseRights",OleDbType.VarChar,100,p.BrowseRights),
				AccessHelper.MakeInParam("@RelatingProducts",OleDbType.VarChar,50,p.RelatingProducts),
				AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,DateTime.Now),
				AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,100,p.Remarks),
				AccessHelper.MakeInParam("@InDefaultPage",OleDbType.Boolean,2,p.InDefaultPage),
                AccessHelper.MakeInParam("@IsGift",OleDbType.Boolean,2,p.IsGift),
                AccessHelper.MakeInParam("@Weight",OleDbType.Decimal,8,p.Weight),
				AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,p.AutoId)
			};
            // Returns 0 if no row in that language table has the given AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 得到某类商品排序
        /// </summary>
        /// <returns>某类商品</returns>
        public DataSet GetBestClickByCatList(int rowNum, string catIdList, Category c)
        {
            // rowNum is an int, so only digits go into the TOP clause. A rowNum of 10 gives
            // "Select top 10 * from ...".
            builder = new StringBuilder();
            builder.Append("Select top ");
            builder.Append(rowNum.ToString());
            builder.Append(" * from MisaZo_Product");
            builder.Append(CleanTableSuffix(c.Languages));
            builder.Append(" where [ParentId] in ( ");
            // CleanIdList keeps only integer entries, so the IN list holds numbers alone, for
            // example "3,5,7" from the output of GetSubCatList.
            builder.Append(CleanIdList(catIdList));
            // Access stores a true Yes/No value as -1, so this keeps only published products. The
            // most-clicked products come first.
            builder.Append(" ) and [ispublished]=-1 order by [clicknum] desc");
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 得到与当前商品相关的商品
        /// </summary>
        /// <param name="p">商品对象</param>
        /// <returns>与当前商品相关的商品列表</returns>
        public DataSet GetRelatingProducts(Product p)
        {
            builder = new StringBuilder();
            // At most six distinct products are returned, each with just its price, name, id and
            // thumbnail path.
            builder.Append("select distinct top 6 [MarketPrice],[proname],[autoid],[SmallPicPath] from misazo_product");
            builder.Append(CleanTableSuffix(p.Languages));
            // The current product itself is excluded from its own related list.
            builder.Append(" where [AutoId]<>@AutoId and [AutoId] in ");
            // Lists products bought in the same orders as the current product.
            builder.Append("(select [proid] from misazo_orderdetails where [OrderAutoId] in (select [OrderAutoId] from misazo_orderdetails where [proid]=@ProID))");
            // The same id is supplied twice, once for the AutoId exclusion and once for the inner
            // order lookup, because the two placeholders are filled in order of appearance.
            OleDbParameter[] paramCollection ={ AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, p.AutoId), AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, p.AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="p">商品对象</param>
        /// <returns>受影响行数</returns>
        public int DelProduct(Product p)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Product");
            // Deleting targets the table chosen by the product's language; a product whose
            // Languages does not match its table is not found and 0 rows are affected.
            builder.Append(CleanTableSuffix(p.Languages));
            builder.Append(" where [AutoId]=@AutoId");
            OleDbParameter[] paramCollection ={ AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, p.AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 通过自增ID取得商品
        /// </summary>
        /// <param name="AutoId">自增ID</param>
        /// <returns>指定的商品</returns>
        public DataSet GetProduct(int AutoId)
        {
            builder = new StringBuilder();
            // This lookup always reads the base MisaZo_Product table, with no language suffix,
            // unlike the insert, update and delete methods.
            builder.Append("select * from MisaZo_Product");
            builder.Append(" where [AutoId]=@AutoId");
            OleDbParameter[] paramCollection ={ AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paramCollection);
        }

        /// <summary>
        /// 商品搜索方法
        /// </summary>
        /// <param name="p">商品对象</param>
        /// <returns>满足指定条件的商品列表</returns>
        public DataSet GetProduct(Product p)
        {
            builder = new StringBuilder();
            // Gift products are always excluded from this listing. Paging and column choice come
            // from the Product object, and rows are ordered by SortingValue.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Product", p.ColumnList, " and [IsGift]=@IsGift", p.PageSize, p.PageIndex, "[SortingValue]"));
            OleDbParameter[] paramCollection = { AccessHelper.MakeInParam("@IsGift", OleDbType.Boolean, 2, false) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paramCollection);
        }
        #endregion

        /// <summary>
        /// 只保留表名后缀中的字母、数字和下划线
        /// </summary>
        private static string CleanTableSuffix(string suffix)
        {
            // Null or empty gives an empty suffix, which means the base table name.
            if (string.IsNullOrEmpty(suffix))
                return string.Empty;
            StringBuilder cleaned = new StringBuilder();
            // Every character except letters, digits and underscore is dropped, so "en-US" becomes
            // "enUS". Because of this, a language value cannot add SQL text after the table name.
            foreach (char ch in suffix)
            {
                if (char.IsLetterOrDigit(ch) || ch == '_')
                    cleaned.Append(ch);
            }
            return cleaned.ToString();
        }

        /// <summary>
        /// 只保留ID串中的整数
        /// </summary>
        private static string CleanIdList(string idList)
        {
            // An empty input gives an empty list.
            if (string.IsNullOrEmpty(idList))
                return string.Empty;
            List<string> ids = new List<string>();
            // Each comma-separated part that parses as an int is kept in its canonical form, and
            // anything else is dropped: " 3, 05,x,7" becomes "3,5,7".
            foreach (string part in idList.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    ids.Add(id.ToString());
            }
            return string.Join(",", ids.ToArray());
        }
    }
}
