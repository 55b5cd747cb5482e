/*
 * Reads and writes products, product side views and orders in an Access database through OleDb,
 * using AccessHelper to run the SQL. The methods that build SQL first assign a new StringBuilder
 * to the shared builder (and sqlBuilder) fields, then append fixed text or optional conditions.
 * Values go in as OleDbParameter arrays. OleDb binds these by position, not by name, so each array
 * must list parameters in the order their placeholders appear in the SQL. Product searches pass a
 * condition string and paging values from the Product object to AccessHelper.SqlBuilder. Side-view
 * writes append a checked language suffix to the table name, and a new order takes its initial
 * status from the lowest-sorted order status.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Collections;
using MisaZo.Data;
using MisaZo.Entity;
using MisaZo.Common;
namespace MisaZo.Data
{
	public partial class Access : IDataProvider
    {
        //获取已经设置过的属性
        public DataSet GetAttributedProduct()
        {
            // Returns only the name and custom-attribute columns, and only for products whose
            // custom-attribute text has a length above zero.
            return AccessHelper.RunSqlGetDataSet("select [ProName],[CostomAttribute] from misazo_product where len([costomattribute])>0");
        }
        
        public string GetProductName(int autoId)
        {
            // builder is a field shared by the methods here, so each method assigns a new instance
            // before appending. Calls on one instance must not overlap, or one call's SQL would
            // mix with another's.
            builder = new StringBuilder();
            builder.Append("select [proname] from misazo_product where [autoid]=@autoid");
            OleDbParameter[] parms = new OleDbParameter[] { AccessHelper.MakeInParam("@autoid", OleDbType.Integer, 4, autoId)};
            // The first column of the first row is the product name. When the query gives null,
            // for example because no product has that id, the caller gets an empty string instead
            // of null.
            object returnValue = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            if (returnValue != null)
            {
                return returnValue.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        //获取订单阶段最小的autoid
        public int GetMinSortingValueAutoId() 
        {
            // The subquery finds the lowest sortingvalue, and the outer query returns the autoid
            // of the status holding it. If several statuses share that lowest value, only the
            // first cell returned is used.
            object returnValue = AccessHelper.RunSqlGetFirstCellValue("select [autoid] from misazo_orderstatus where [sortingvalue]=(select min(sortingvalue) from misazo_orderstatus)");
            if (returnValue != null)
            {
                return Util.ChangeStrToInt(returnValue.ToString());
            }
            else 
            {
                // A 0 here means no status row was found. AddOrderInfo stores this value as a new
                // order's OrderStatusId without checking it.
                return 0;
            }
        }
        //通过父类获取子类
        public string GetSubcatIdByParentId(Category c, string retStr)
        {

            // retStr carries the text built so far into each recursive call. parentCatId keeps the
            // caller's id so it can be put back into c after each child is visited.
            int subcatId = 0;
            int parentCatId = c.AutoId;
            // The filter text is built from an int, so it is always a numeric comparison. Only
            // rows of GetCategory's first table whose ParentId equals the current id count as
            // children.
            DataRow[] drs = GetCategory(c.AutoId).Tables[0].Select("ParentId=" + c.AutoId);
            if (drs.Length > 0)
            {
                //在当前树形结构中
                for (int i = 0; i < drs.Length; i++)
                {
                    subcatId = Util.ChangeStrToInt(drs[i]["AutoId"].ToString());
                    // The first id is added without a leading comma. Later ids are added after a
                    // comma.
                    if (retStr.Trim().Length == 0)
                    {
                        retStr = subcatId.ToString();
                    }
                    else
                    {
                        retStr = retStr + "," + subcatId.ToString();
                    }
                    // c.AutoId is set to the child's id for the recursion and restored afterwards,
                    // so after the call it holds the id passed in.
                    c.AutoId = subcatId;
                    // The recursion descends until a category has no child rows. The category data
                    // must contain no cycle, or this never ends. Trace for category 1 whose only
                    // child is 2, where 2 has no children, starting with retStr empty: retStr
                    // becomes "2"; the inner call returns "2,2"; retStr becomes "2,2,2".
                    retStr = subcatId.ToString() + "," + GetSubcatIdByParentId(c, retStr);
                    c.AutoId = parentCatId;
                }
            }
            else 
            {
                //最底层
               retStr= retStr + "," + c.AutoId.ToString();
            }
            return retStr;
        }
        //商品管理:搜索商品
        public DataSet SearchProduct(Product p)
        {
            // builder collects the WHERE fragments, and sqlBuilder receives the full paged query
            // that SqlBuilder makes from them.
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
           
            // Parameters are gathered in the same order as their fragments are appended, because
            // OleDb matches them to placeholders by position.
            ArrayList al = new ArrayList();
            // A value of 0, an empty string or a null flag means the field is not filtered. Each
            // fragment starts with " and " so any number of fragments can be joined.
            if (!p.AutoId.Equals(0))
            {
                builder.Append(" and [AutoId]=@AutoId"); 
                al.Add(AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, p.AutoId));
            }           
            // Only an exactly empty string skips the filter. A null ProCode still adds the
            // condition and a parameter.
            if (p.ProCode != "")
            {
                // The wildcards are added around the parameter inside the SQL, so the value is
                // matched anywhere in ProCode and the caller passes plain text.
                builder.Append(" and [ProCode] like '%'+@ProCode+'%'"); 
                   al.Add(AccessHelper.MakeInParam("@ProCode", OleDbType.VarChar, 50, p.ProCode));
            }
            if (!p.ParentId.Equals(0))
            {
                builder.Append(" and [ParentId]=@ParentId");
                al.Add(AccessHelper.MakeInParam("@ParentId", OleDbType.Integer, 4, p.ParentId));
            }
            if (!p.BrandId.Equals(0))
            {
                builder.Append(" and [BrandId]=@BrandId");
                al.Add(AccessHelper.MakeInParam("@BrandId", OleDbType.Integer, 4, p.BrandId));
            }
            if (p.ProName != "")
            {
                builder.Append(" and [ProName] like '%'+@ProName+'%'");
                al.Add(AccessHelper.MakeInParam("@ProName", OleDbType.VarChar, 50, p.ProName));
            }
            if (p.Description != "")
            {
                builder.Append(" and [Description] like '%'+@Description+'%'");
                al.Add(AccessHelper.MakeInParam("@Description", OleDbType.VarChar, 50, p.Description));
            }
            // The Is* flags are tested against null, so false is a real filter and matches
            // products where the flag is off.
            if (p.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=@IsPublished");
                al.Add(AccessHelper.MakeInParam("@IsPublished", OleDbType.Boolean, 2, p.IsPublished));
            }
            if (p.IsGift != null)
            {
                builder.Append(" and [IsGift]=@IsGift");
                al.Add(AccessHelper.MakeInParam("@IsGift", OleDbType.Boolean, 2, p.IsGift));
            }
            if (p.IsHot != null)
            {
                builder.Append(" and [IsHot]=@IsHot");
                al.Add(AccessHelper.MakeInParam("@IsHot", OleDbType.Boolean, 2, p.IsHot));
            }
            if (p.IsRecommended != null)
            {
                builder.Append(" and [IsRecommended]=@IsRecommended");
                al.Add(AccessHelper.MakeInParam("@IsRecommended", OleDbType.Boolean, 2, p.IsRecommended));
            }
            if (p.IsSpecial != null)
            {
                builder.Append(" and [IsSpecial]=@IsSpecial");
                al.Add(AccessHelper.MakeInParam("@IsSpecial", OleDbType.Boolean, 2, p.IsSpecial));
            }
            if (p.IsNew != null)
            {
                builder.Append(" and [IsNew]=@IsNew");
                al.Add(AccessHelper.MakeInParam("@IsNew", OleDbType.Boolean, 2, p.IsNew));
            }
            // DateTime.MinValue is the "not set" marker. Any other value selects a one-day window
            // starting at that exact time: midnight selects that whole day, while noon selects
            // noon to noon of the next day.
            if (!p.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime]>=@AddingTime and [AddingTime]<@AddingTimeEnd");
                // The start parameter is added before the end parameter to match the order of
                // @AddingTime and @AddingTimeEnd in the fragment.
                al.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, p.AddingTime));
                al.Add(AccessHelper.MakeInParam("@AddingTimeEnd", OleDbType.Date, 8, p.AddingTime.AddDays(1)));
            }
            //排序方式
            if (p.IsAsc != null)
            {
                // A set IsAsc passes an explicit direction to SqlBuilder. A null IsAsc uses the
                // overload without a direction argument.
                if (p.IsAsc.Equals(true))
                {
                    sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName, true));
                }
                else
                {
                    sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName, false));
                }
            }
            else 
            {
                sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName));
            }
            // The ArrayList is turned into a typed array. The order of the parameters is kept, and
            // it matches the placeholder order in the condition text.
            OleDbParameter[] parms = (OleDbParameter[])al.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parms);
        }

        /// <summary>
        /// 获取商品信息,带上两个分类的条件
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parentCatId">大分类</param>
        /// <returns></returns>
        public DataSet SearchProduct(Product p,int parentCatId)
        {
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();

            ArrayList al = new ArrayList();
            // This overload filters on a category subtree instead of p.ParentId, which it ignores.
            // Its other filters follow the same order and parameter rules as the first
            // SearchProduct.
            if (!p.AutoId.Equals(0))
            {
                builder.Append(" and [AutoId]=@AutoId");
                al.Add(AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, p.AutoId));
            }
            // A negative parentCatId turns the category filter off. Zero still filters, which
            // differs from the product fields, where 0 means none.
            if (parentCatId >= 0)
            {
                // The id list from GetSubCatList goes straight into the SQL text as an IN list,
                // with no parameter. The list must not be empty, or "in ()" is produced.
                string strSubCatList = "(" + GetSubCatList(parentCatId) + ")";
                // This fragment adds no OleDb parameter, so putting it before the ProCode
                // condition does not change the positional order of the parameters that follow.
                builder.Append(" and [ParentId] in " + strSubCatList);
            }
            if (p.ProCode != "")
            {
                builder.Append(" and [ProCode] like '%'+@ProCode+'%'");
                al.Add(AccessHelper.MakeInParam("@ProCode", OleDbType.VarChar, 50, p.ProCode));
            }
           
            if (!p.BrandId.Equals(0))
            {
                builder.Append(" and [BrandId]=@BrandId");
                al.Add(AccessHelper.MakeInParam("@BrandId", OleDbType.Integer, 4, p.BrandId));
            }
            if (p.ProName != "")
            {
                builder.Append(" and [ProName] like '%'+@ProName+'%'");
                al.Add(AccessHelper.MakeInParam("@ProName", OleDbType.VarChar, 50, p.ProName));
            }
            if (p.Description != "")
            {
                builder.Append(" and [Description] like '%'+@Description+'%'");
                al.Add(AccessHelper.MakeInParam("@Description", OleDbType.VarChar, 50, p.Description));
            }
            if (p.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=@IsPublished");
                al.Add(AccessHelper.MakeInParam("@IsPublished", OleDbType.Boolean, 2, p.IsPublished));
            }
            if (p.IsGift != null)
            {
                builder.Append(" and [IsGift]=@IsGift");
                al.Add(AccessHelper.MakeInParam("@IsGift", OleDbType.Boolean, 2, p.IsGift));
            }
            if (p.IsHot != null)
            {
                builder.Append(" and [IsHot]=@IsHot");
                al.Add(AccessHelper.MakeInParam("@IsHot", OleDbType.Boolean, 2, p.IsHot));
            }
            if (p.IsRecommended != null)
            {
                builder.Append(" and [IsRecommended]=@IsRecommended");
                al.Add(AccessHelper.MakeInParam("@IsRecommended", OleDbType.Boolean, 2, p.IsRecommended));
            }
            if (p.IsSpecial != null)
            {
                builder.Append(" and [IsSpecial]=@IsSpecial");
                al.Add(AccessHelper.MakeInParam("@IsSpecial", OleDbType.Boolean, 2, p.IsSpecial));
            }
            if (p.IsNew != null)
            {
                builder.Append(" and [IsNew]=@IsNew");
                al.Add(AccessHelper.MakeInParam("@IsNew", OleDbType.Boolean, 2, p.IsNew));
            }
            // This uses the same one-day window as the other overload: from AddingTime up to, but
            // not including, AddingTime plus one day.
            if (!p.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime]>=@AddingTime and [AddingTime]<@AddingTimeEnd");
                al.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, p.AddingTime));
                al.Add(AccessHelper.MakeInParam("@AddingTimeEnd", OleDbType.Date, 8, p.AddingTime.AddDays(1)));
            }
            //排序方式
            if (p.IsAsc != null)
            {
                if (p.IsAsc.Equals(true))
                {
                    sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName, true));
                }
                else
                {
                    sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName, false));
                }
            }
            else
            {
                sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName));
            }
            OleDbParameter[] parms = (OleDbParameter[])al.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parms);
        }

        /// <summary>
        /// This is appended directly to a table name, so only letters, digits and underscore are
        /// allowed and anything else throws. Null or empty gives the base table, for example
        /// "MisaZo_SideView". The suffix "en" would give "MisaZo_SideViewen".
        /// </summary>
        private static string TableSuffix(string languages)
        {
            // The checked result is placed directly into the table name, because a table name
            // cannot be passed as an OleDb parameter.
            if (string.IsNullOrEmpty(languages))
            {
                return string.Empty;
            }
            foreach (char ch in languages)
            {
                // char.IsLetterOrDigit also accepts letters and digits from other alphabets, not
                // only ASCII.
                if (!char.IsLetterOrDigit(ch) && ch != '_')
                {
                    throw new ArgumentException("Invalid table suffix.", "languages");
                }
            }
            return languages;
        }
        public DataSet GetGiftedProduct(Product p)
        {
            builder = new StringBuilder();
            // The fixed condition has no parameters, so the query is run with RunSqlGetDataSet.
            // Rows are paged by the Product's PageSize and PageIndex and sorted by SortingValue
            // using the overload without a direction argument.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Product", p.ColumnList, "[IsGift]<>0 and [IsGift] is not null", p.PageSize, p.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        public int AddSideView(SideView sv)
        {
            builder = new StringBuilder();
            // Which table is written depends on sv.Languages. A suffix that TableSuffix rejects
            // throws before any SQL runs.
            builder.Append("insert into MisaZo_SideView");
            //@Languages
            builder.Append(TableSuffix(sv.Languages));
            // AddingTime is set from the current clock, not from the SideView. The five parameters
            // below follow the same order as this column list.
            builder.Append(" ([ProId],[LargeViewPath],[SmallViewPath],[AddingTime],[SortingValue])values(@ProId,@LargeViewPath,@SmallViewPath,@AddingTime,@SortingValue)");
            OleDbParameter[] parms = new OleDbParameter[] { 
                AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, sv.ProId),
                AccessHelper.MakeInParam("@LargeViewPath", OleDbType.VarChar, 100, sv.LargeViewPath),
                AccessHelper.MakeInParam("@SmallViewPath", OleDbType.VarChar, 100, sv.SmallViewPath),
                AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 4, DateTime.Now),
                AccessHelper.MakeInParam("@SortingValue", OleDbType.Integer, 4, sv.SortingValue)
                  };
            // Returns the affected-row count from the helper, which should be 1 after a successful
            // insert.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        public int EditSideView(SideView sv)
        {
            builder = new StringBuilder();
            // The language suffix is applied here, as in the add and delete paths.
            builder.Append("update MisaZo_SideView");
            //@Languages
            builder.Append(TableSuffix(sv.Languages));
            // AlteringTime is set to the current time on every edit. @AutoId comes last because
            // the WHERE clause is last, and OleDb binds by position.
            builder.Append(" set [ProId]=@ProId,[LargeViewPath]=@LargeViewPath,[SmallViewPath]=@SmallViewPath,[AlteringTime]=@AlteringTime,[SortingValue]=@SortingValue where [AutoId]=@AutoId");
            OleDbParameter[] parms = new OleDbParameter[] { 
                AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, sv.ProId),
                AccessHelper.MakeInParam("@LargeViewPath", OleDbType.VarChar, 100, sv.LargeViewPath),
                AccessHelper.MakeInParam("@SmallViewPath", OleDbType.VarChar, 100, sv.SmallViewPath),
                AccessHelper.MakeInParam("@AlteringTime", OleDbType.Date, 4, DateTime.Now),
                AccessHelper.MakeInParam("@SortingValue", OleDbType.Integer, 4, sv.SortingValue),
                AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, sv.AutoId)
                  };
            // A result of 0 means no row with that AutoId exists in the suffixed table.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        public int DelSideView(SideView sv)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SideView");
            //@Languages
            builder.Append(TableSuffix(sv.Languages));
            // The delete targets the language table chosen by the suffix. The same AutoId in a
            // different language table is left unchanged.
            builder.Append(" where [AutoId]=@AutoId");
            OleDbParameter[] parms = new OleDbParameter[] { 
                AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, sv.AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        public DataSet GetSideView(int AutoId)
        {
            builder = new StringBuilder();
            // Unlike the other side-view methods, this one never adds the language suffix, so it
            // always reads the base table.
            builder.Append("select * from MisaZo_SideView");
            builder.Append(" where [AutoId]=@AutoId");
            OleDbParameter[] parms = new OleDbParameter[] { 
                AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// 检查这个主项商品是否存在大图了
        /// </summary>
        /// <param name="sv"></param>
        /// <returns></returns>
        public DataSet GetSideViewByProId(SideView sv)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SideView");
            // Looks up rows in the language table for this ProId. The caller checks the row count
            // of the result to see whether a large image already exists.
            builder.Append(TableSuffix(sv.Languages));
            builder.Append(" where [ProId]=@ProId");
            OleDbParameter[] parms = new OleDbParameter[] { 
                AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, sv.ProId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        public DataSet GetSideView(SideView sv)
        {
            builder = new StringBuilder();
            // A null condition is passed, so SqlBuilder pages every row of the base side-view
            // table in SortingValue order. No language suffix is used here.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_SideView", sv.ColumnList, null, sv.PageSize, sv.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        public DataSet SearchSideView(SideView sv)
        {
            return null;
        }
        //新增订单
        public int AddOrderInfo(OrderInfo oi)
        {
            builder = new StringBuilder();
            // The 26 columns here and the 26 placeholders must stay in the same order as the
            // parameter array below. Adding a column means inserting its parameter at the matching
            // position.
            builder.Append("insert into MisaZo_OrderInfo([OrderId],[PICode],[MemberId],[TotalCost],[ReceiveSum],[MemberRemarks],[PayModeId],[ShipingModeId],[OrderStatusId]");
            builder.Append(",[ConsigneeName],[Address],[ZipCode],[Telephone],[CellPhone],[Fax],[Email],[AddingTime],[PaidFlag],[Languages],[IsPayByCard],[DeliveryManId],[RelatingCoupons],[PointsDonation],[DeliveryFee],[GoodsFee],[IsNeedBill])values(@OrderId,@PICode,@MemberId,@TotalCost,");
            builder.Append("@ReceiveSum,@MemberRemarks,@PayModeId,@ShipingModeId,@OrderStatusId,@ConsigneeName,@Address,@ZipCode,@Telephone,@CellPhone,");
            builder.Append("@Fax,@Email,@AddingTime,@PaidFlag,@Languages,@IsPayByCard,@DeliveryManId,@RelatingCoupons,@PointsDonation,@DeliveryFee,@GoodsFee,@IsNeedBill)");
            // Building this array calls GetMinSortingValueAutoId, so one extra query runs before
            // the insert itself.
            OleDbParameter[] parms = new OleDbParameter[] { 
                AccessHelper.MakeInParam("@OrderId", OleDbType.VarChar, 50, oi.OrderId),
                AccessHelper.MakeInParam("@PICode", OleDbType.VarChar, 50, oi.PICode),
                AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, oi.MemberId),
                AccessHelper.MakeInParam("@TotalCost", OleDbType.Currency, 8, oi.TotalCost),
                AccessHelper.MakeInParam("@ReceiveSum", OleDbType.Currency, 8, oi.ReceiveSum),
                AccessHelper.MakeInParam("@MemberRemarks", OleDbType.VarChar, 200, oi.MemberRemarks),
                AccessHelper.MakeInParam("@PayModeId", OleDbType.Integer, 4, oi.PayModeId),
                AccessHelper.MakeInParam("@ShipingModeId", OleDbType.Integer, 4, oi.ShipingModeId),
                AccessHelper.MakeInParam("@OrderStatusId", OleDbType.Integer, 4, GetMinSortingValueAutoId()),//新订单的阶段设为排序最小的阶段
                AccessHelper.MakeInParam("@ConsigneeName", OleDbType.VarChar, 50, oi.ConsigneeName),
                AccessHelper.MakeInParam("@Address", OleDbType.VarChar, 100, oi.Address),
                AccessHelper.MakeInParam("@ZipCode", OleDbType.VarChar, 20, oi.ZipCode),
                AccessHelper.MakeInParam("@Telephone", OleDbType.VarChar, 20, oi.Telephone),
                AccessHelper.MakeInParam("@CellPhone", OleDbType.VarChar, 20, oi.CellPhone),
                AccessHelper.MakeInParam("@Fax", OleDbType.VarChar, 20, oi.Fax),
                AccessHelper.MakeInParam("@Email", OleDbType.VarChar, 50, oi.Email),
                AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 4, oi.AddingTime),
                AccessHelper.MakeInParam("@PaidFlag", OleDbType.Boolean, 2, oi.PaidFlag),
                AccessHelper.MakeInParam("@Languages", OleDbType.VarChar,20,oi.Languages),
                AccessHelper.MakeInParam("@IsPayByCard", OleDbType.Boolean, 2, oi.IsPayByCard),
                AccessHelper.MakeInParam("@DeliveryManId", OleDbType.Integer, 4, 0),//开始无配送员
                AccessHelper.MakeInParam("@RelatingCoupons", OleDbType.VarChar,200,oi.RelatingCoupons),
                AccessHelper.MakeInParam("@PointsDonation", OleDbType.Integer,4,oi.PointsDonation),
                AccessHelper.MakeInParam("@DeliveryFee", OleDbType.Currency,8,oi.DeliveryFee),
                AccessHelper.MakeInParam("@GoodsFee", OleDbType.Currency,8,oi.GoodsFee),
                AccessHelper.MakeInParam("@IsNeedBill",OleDbType.Boolean,2,oi.IsNeedBill)
                  };
            // Returns the affected-row count. The new row's generated AutoId is not returned, so
            // callers find the order by OrderId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 如果有抵用券则要处理订单处理资料表中总金额这项
        /// </summary>
        /// <param name="couponOdd"></param>
        /// <param name="couponNo"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public int HandleOrderByCoupon(decimal couponOdd,string couponNo,string orderId)
        {
            builder = new StringBuilder();
            // The coupon value is subtracted from the stored total in the database. For example, a
            // total of 100 with a couponOdd of 20 becomes 80. The coupon number is added to the
            // end of RelatingCoupons with no separator. Each call subtracts again, so running it
            // twice for one coupon reduces the total twice.
            builder.Append("update misazo_orderinfo set [totalcost]=[totalcost]-@couponvalue ,[RelatingCoupons]=[RelatingCoupons]+@couponno where [OrderId]=@OrderId");
            // The parameter names differ in case from the placeholders, for example @orderid and
            // @OrderId. This is harmless because binding follows the array order, which matches
            // the SQL.
            OleDbParameter[] parms = new OleDbParameter[] { 
                AccessHelper.MakeInParam("@couponvalue", OleDbType.Decimal, 8, couponOdd),
                AccessHelper.MakeInParam("@couponno", OleDbType.VarChar,50,couponNo),
                AccessHelper.MakeInParam("@orderid", OleDbType.VarChar, 100, orderId) };
            // A result of 0 means no order has that OrderId, and nothing was changed.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        //用于改变购物车信息的修改
        public int EditOrderWhenShopping(OrderInfo oi)
        {
            // This changes the caller's OrderInfo before saving it. PayModeId 0 sets IsPayByCard
            // to true, and any other mode, such as 3, sets it to false.
            oi.IsPayByCard = oi.PayModeId == 0 ? true : false;
            builder = new StringBuilder();
            builder.Append("Update MisaZo_OrderInfo set [ConsigneeName]=@ConsigneeName,[Email]=@Email,");
            builder.Append("[Telephone]=@Telephone,[Address]=@Address,[ZipCode]=@ZipCode,[PayModeId]=@PayModeId,[IsPayByCard]=@IsPayByCard,");
            // Only the fields a shopper can change during checkout are written, and the row is
            // matched by OrderId. Status, payment and delivery-tracking fields are left unchanged.
            builder.Append("[ShipingModeId]=@ShipingModeId,[MemberRemarks]=@MemberRemarks,[TaiTou]=@TaiTou,[TotalCost]=@TotalCost,[PointsDonation]=@PointsDonation,[DeliveryFee]=@DeliveryFee,[GoodsFee]=@GoodsFee,[IsNeedBill]=@IsNeedBill where [OrderId]=@OrderId");
            // The parameters follow the order of the SET list, with @OrderId last for the WHERE
            // clause.
            OleDbParameter[] parms = new OleDbParameter[] { 
                AccessHelper.MakeInParam("@ConsigneeName", OleDbType.VarChar, 50, oi.ConsigneeName),
                AccessHelper.MakeInParam("@Email", OleDbType.VarChar, 50, oi.Email),
                AccessHelper.MakeInParam("@Telephone", OleDbType.VarChar, 50, oi.Telephone),
                AccessHelper.MakeInParam("@Address", OleDbType.VarChar, 200, oi.Address),
                AccessHelper.MakeInParam("@ZipCode", OleDbType.VarChar, 10, oi.ZipCode),
                AccessHelper.MakeInParam("@PayModeId", OleDbType.Integer, 4, oi.PayModeId),
                AccessHelper.MakeInParam("@IsPayByCard", OleDbType.Boolean, 2, oi.IsPayByCard),
                AccessHelper.MakeInParam("@ShipingModeId", OleDbType.Integer, 4, oi.ShipingModeId),
                AccessHelper.MakeInParam("@MemberRemarks", OleDbType.VarChar, 200, oi.MemberRemarks),
                AccessHelper.MakeInParam("@TaiTou",OleDbType.VarChar,50,oi.TaiTou),
                AccessHelper.MakeInParam("@TotalCost",OleDbType.Currency,8 ,oi.TotalCost),
                AccessHelper.MakeInParam("@PointsDonation",OleDbType.Integer, 4, oi.PointsDonation),
                AccessHelper.MakeInParam("@DeliveryFee", OleDbType.Currency, 8, oi.DeliveryFee),
                AccessHelper.MakeInParam("@GoodsFee",OleDbType.Currency,8,oi.GoodsFee),
                AccessHelper.MakeInParam("@IsNeedBill",OleDbType.Boolean,2,oi.IsNeedBill),
                AccessHelper.MakeInParam("@OrderId", OleDbType.VarChar, 50, oi.OrderId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        //更改订单信息
        public int EditOrderInfo(OrderInfo oi)
        {
            builder = new StringBuilder();
            // This back-office update matches the row by AutoId, not OrderId. It overwrites
            // status, cancellation, payment, delivery and amount fields together, so the caller
            // must fill all of them, not just the ones it means to change.
            builder.Append("update MisaZo_OrderInfo set [TotalCost]=@TotalCost,[OrderStatusId]=@OrderStatusId,[IsCanceled]=@IsCanceled,[BackRemarks]=@BackRemarks,[PaidFlag]=@PaidFlag,[DeliveryTime]=@DeliveryTime,[DeliveryManId]=@DeliveryManId,[ExpressBillCode]=@ExpressBillCode,[ReceiveSum]=@ReceiveSum where AutoId=@AutoId");

            OleDbParameter[] parms = new OleDbParameter[] { 
            AccessHelper.MakeInParam("@TotalCost",OleDbType.Currency,8 ,oi.TotalCost),
            AccessHelper.MakeInParam("@OrderStatusId", OleDbType.Integer, 4, oi.OrderStatusId),
            AccessHelper.MakeInParam("@IsCanceled",OleDbType.Boolean,2,oi.IsCanceled),
            AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,50,oi.BackRemarks),
            AccessHelper.MakeInParam("@PaidFlag",OleDbType.Boolean,2,oi.PaidFlag),
            AccessHelper.MakeInParam("@DeliveryTime",OleDbType.Date,4,oi.DeliveryTime),
            AccessHelper.MakeInParam("@DeliveryManId",OleDbType.Integer,4,oi.DeliveryManId),
            AccessHelper.MakeInParam("@ExpressBillCode",OleDbType.VarChar,50,oi.ExpressBillCode),
            AccessHelper.MakeInParam("@ReceiveSum",OleDbType.Currency,8,oi.ReceiveSum),
            AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,oi.AutoId)
            };
          
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
	}
}
