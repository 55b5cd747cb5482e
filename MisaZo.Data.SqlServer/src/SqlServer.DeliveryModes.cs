/*
 * Runs the SQL Server reads and writes for coupon logs, currencies, delivery areas, delivery modes
 * and the system configuration record. Each method puts its SQL text in the shared builder member,
 * or in sqlBuilder for paged queries, and binds values with SqlHelper.MakeInParam. It then hands
 * text and parameters to a SqlHelper runner, which returns an affected row count, a DataSet or a
 * single cell. The search methods add a condition only for fields that hold a real value. They
 * pass the resulting " and ..." chain, with table, column list, page size, page index and order
 * column, to SqlHelper.SqlBuilder. Because builder is shared, every method replaces it with a new
 * StringBuilder before appending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MisaZo.Common;
using MisaZo.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class SqlServer : IDataProvider
    {
        #region 优惠券Log

        public DataSet SearchCouponLog(CouponLog cl)
        {
            // Each condition appended to builder gets its parameter added here in the same step,
            // so every placeholder in the text has exactly one bound value; if one were added
            // without the other, SQL Server would reject the query at run time.
            List<SqlParameter> ListP = new List<SqlParameter>();
            // builder is a class member shared by the methods here, so it is replaced before use;
            // otherwise text left from an earlier call would be carried into this query.
            builder = new StringBuilder();
            // An AutoId of 0 means "no id filter", so this search can never select a row by the id
            // 0.
            if (cl.AutoId != 0)
            {
                builder.Append(" and [AutoId]=@AutoId");
                ListP.Add(SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, cl.AutoId));
            }
            // decimal.MinValue, not 0, marks an unset amount, so a search for a consumption sum of
            // exactly 0 still adds a condition.
            if (cl.ConsumeSum != decimal.MinValue)
            {
                builder.Append(" and [ConsumeSum]=@ConsumeSum");
                ListP.Add(SqlHelper.MakeInParam("@ConsumeSum", SqlDbType.Money, 8, cl.ConsumeSum));
            }
            // AddingTime is compared with "=", so only rows whose stored time equals the given
            // value match; there is no range search here.
            if (cl.AddingTime != DateTime.MinValue)
            {
                builder.Append(" and [AddingTime]=@AddingTime");
                ListP.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 8, cl.AddingTime));
            }
            if (cl.CouponId != 0)
            {
                builder.Append(" and [CouponId]=@CouponId");
                ListP.Add(SqlHelper.MakeInParam("@CouponId", SqlDbType.Int, 4, cl.CouponId));
            }
            // An empty OrderId means no filter on OrderId, not a search for rows with an empty id.
            if (!string.IsNullOrEmpty(cl.OrderId))
            {
                builder.Append(" and [OrderId]=@OrderId");
                ListP.Add(SqlHelper.MakeInParam("@OrderId", SqlDbType.NVarChar, 50, cl.OrderId));
            }
            if (!string.IsNullOrEmpty(cl.MemberId))
            {
                builder.Append(" and [MemberId]=@MemberId");
                ListP.Add(SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, cl.MemberId));
            }
            sqlBuilder = new StringBuilder();
            // With no field set, the condition passed on is the empty string; the column list,
            // page size and page index come from cl, and the order column is fixed as [AutoId].
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_CouponLog", cl.ColumnList, builder.ToString(), cl.PageSize, cl.PageIndex, "[AutoId]"));
            SqlParameter[] paramsList = ListP.ToArray();
            // Only fixed column conditions are concatenated into builder; the user-supplied values
            // travel as parameters.
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), paramsList);
        }

        #endregion

        #region 货币类别
        /// <summary>
        /// 根据需要写入相应的sql语句
        /// </summary>
        public int AddCurrency(Currency c) 
        {
            // Inserts one MisaZo_Currency row from c and returns the row count the helper reports.
            // AddingTime is taken from c, so the caller must set it. EditCurrency never touches
            // [Languages], so the language written here is kept through edits.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Currency" +
                         "([CurrencyName],[CurrencyMark],[ExchangeRate],[SortingValue],[Description],[BackRemarks],[AddingTime],[Languages])" +
                "values(@CurrencyName,@CurrencyMark,@ExchangeRate,@SortingValue,@Description,@BackRemarks,@AddingTime,@Languages)");
            // SqlClient binds parameters by name, so the order of this array does not need to
            // follow the column list, but each @name in the text needs an entry here.
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@CurrencyName", SqlDbType.NVarChar, 50, c.CurrencyName),
                                           SqlHelper.MakeInParam("@CurrencyMark", SqlDbType.NVarChar, 50, c.CurrencyMark),
                                           SqlHelper.MakeInParam("@ExchangeRate", SqlDbType.Decimal, 9, c.ExchangeRate),
                                           SqlHelper.MakeInParam("@SortingValue", SqlDbType.Int, 4, c.SortingValue),
                                           SqlHelper.MakeInParam("@Description", SqlDbType.NVarChar, 100, c.Description),
                                           SqlHelper.MakeInParam("@BackRemarks", SqlDbType.NVarChar, 200, c.BackRemarks),
                                           SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 4, c.AddingTime),
                                           SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, c.Languages)
                                       };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
        }

        /// <summary>
        /// Overwrites every listed column of the row whose [AutoId] equals c.AutoId and returns the
        /// reported row count. Because all these columns are written, c must carry current values
        /// for the fields the caller does not mean to change. AlteringTime comes from c rather than
        /// the clock, unlike EditDeliveryMode, and [AddingTime] and [Languages] keep their inserted
        /// values.
        /// </summary>
        public int EditCurrency(Currency c)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_Currency Set " +
                "[CurrencyName]=@CurrencyName,[CurrencyMark]=@CurrencyMark,[ExchangeRate]=@ExchangeRate,[SortingValue]=@SortingValue,[Description]=@Description,[BackRemarks]=@BackRemarks,[AlteringTime]=@AlteringTime " +
                "where [AutoId]=@AutoId");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@CurrencyName", SqlDbType.NVarChar, 50, c.CurrencyName),
                                           SqlHelper.MakeInParam("@CurrencyMark", SqlDbType.NVarChar, 50, c.CurrencyMark),
                                           SqlHelper.MakeInParam("@ExchangeRate", SqlDbType.Decimal, 9, c.ExchangeRate),
                                           SqlHelper.MakeInParam("@SortingValue", SqlDbType.Int, 4, c.SortingValue),
                                           SqlHelper.MakeInParam("@Description", SqlDbType.NVarChar, 100, c.Description),
                                           SqlHelper.MakeInParam("@BackRemarks", SqlDbType.NVarChar, 200, c.BackRemarks),
                                           SqlHelper.MakeInParam("@AlteringTime", SqlDbType.SmallDateTime, 4, c.AlteringTime),
                                           SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, c.AutoId)
                                       };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
        }


        /// <summary>
        /// Only c.AutoId is read; every other field of c has no effect on which row is deleted.
        /// </summary>
        public int DelCurrency(Currency c)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Currency where [AutoId]=@AutoId");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, c.AutoId)
                                       };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
        }

        /// <summary>
        /// Fetches all columns of one currency by id, with no paging or column list, unlike the
        /// overload that takes a Currency.
        /// </summary>
        public DataSet GetCurrency(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Currency where [AutoId]=@AutoId");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId)
                                       };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sqlParams);
        }

        public DataSet GetCurrency(Currency c)
        {
            // Passes null as the condition, so this method adds no filter; c's ColumnList,
            // PageSize and PageIndex choose the columns and the page, ordered by [SortingValue].
            return SqlHelper.RunSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_Currency", c.ColumnList, null, c.PageSize, c.PageIndex, "[SortingValue]"));
        }

        /// <summary>
        /// Substring search on currency name and description, returning one page ordered by
        /// [SortingValue]. Each field adds its condition only when it is not "", and both
        /// conditions must hold when both are given.
        /// </summary>
        public DataSet SearchCurrency(Currency c)
        {
            builder = new StringBuilder();
            List<SqlParameter> ListP = new List<SqlParameter>();
            if (c.CurrencyName != "")
            {
                // The '%' wildcards are joined to the bound value inside SQL, so the value stays a
                // parameter. Any % or _ inside it still act as LIKE wildcards. Example:
                // CurrencyName "Dol" gives the pattern '%Dol%', which matches "US Dollar".
                builder.Append(" and [CurrencyName] like '%'+@CurrenyName+'%'");
                // The placeholder is spelled @CurrenyName both here and in the text above, and the
                // two must stay identical for the value to bind.
                ListP.Add(SqlHelper.MakeInParam("@CurrenyName", SqlDbType.NVarChar, 50, c.CurrencyName));
            }
            if (c.Description != "")
            {
                builder.Append(" and [Description] like '%'+@Description+'%'");
                ListP.Add(SqlHelper.MakeInParam("@Description", SqlDbType.NVarChar, 50, c.Description));
            }
            // When neither field is set, both the parameter array and the condition string are
            // empty.
            SqlParameter[] paramsList = ListP.ToArray();
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Currency", c.ColumnList, builder.ToString(), c.PageSize, c.PageIndex, "[SortingValue]"));
            // The paged SQL is built in sqlBuilder rather than builder, because builder still
            // holds the condition fragment that was just passed in.
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), paramsList);
        }


        #endregion

        #region 配送地区
        /// <summary>
        /// 根据需要写入相应的sql语句
        /// </summary>

        public int AddDeliveryArea(DeliveryArea da)
        {
            // Inserts one delivery area with its name, visibility flag, sort order and language,
            // and returns the reported row count; this insert supplies no [AutoId].
            builder = new StringBuilder();
            builder.Append("insert into [MisaZo_DeliveryArea]" +
                "([AreaName],[ShowStatus],[SortingValue],[Languages])" +
                "values(@AreaName,@ShowStatus,@SortingValue,@Languages)");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@AreaName", SqlDbType.NVarChar, 50, da.AreaName),
                                           SqlHelper.MakeInParam("@ShowStatus", SqlDbType.Bit, 2, da.ShowStatus),
                                           SqlHelper.MakeInParam("@SortingValue", SqlDbType.Int, 4, da.SortingValue),
                                           SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, da.Languages)
                                       };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
        }

        /// <summary>
        /// Updates the name, visibility and sort order of the area whose [AutoId] equals da.AutoId;
        /// [Languages] keeps its inserted value.
        /// </summary>
        public int EditDeliveryArea(DeliveryArea da)
        {
            builder = new StringBuilder();
            builder.Append("update [MisaZo_DeliveryArea] set " +
                "[AreaName] = @AreaName,[ShowStatus] = @ShowStatus,[SortingValue] = @SortingValue " +
                "where [AutoId]=@AutoId");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@AreaName", SqlDbType.NVarChar, 50, da.AreaName),
                                           SqlHelper.MakeInParam("@ShowStatus", SqlDbType.Bit, 2, da.ShowStatus),
                                           SqlHelper.MakeInParam("@SortingValue", SqlDbType.Int, 4, da.SortingValue),
                                           SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, da.AutoId)
                                       };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
        }

        /// <summary>
        /// Deletes by da.AutoId alone.
        /// </summary>
        public int DelDeliveryArea(DeliveryArea da)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_DeliveryArea where [AutoId]=@AutoId");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, da.AutoId)
                                       };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
        }

        public DataSet GetDeliveryArea(int AutoId,bool? ShowStatus)
        {
             builder = new StringBuilder();
             List<SqlParameter> ListP = new List<SqlParameter>();
             // "where 1=1" is always true, so each optional condition can start with " and "
             // whether or not an earlier one was appended, and the bare query returns all rows.
             builder.Append("select * from MisaZo_DeliveryArea where 1=1");
             if (AutoId != 0)
             {
                 builder.Append(" and [AutoId]=@AutoId");
                 ListP.Add(SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId));
             }
             if (ShowStatus != null)
             {
                 builder.Append(" and [ShowStatus] = @ShowStatus");
                 ListP.Add(SqlHelper.MakeInParam("@ShowStatus", SqlDbType.Bit, 2, ShowStatus));
             }
             SqlParameter[] paramsList = ListP.ToArray();
             // The array may be empty, which is the case GetDeliveryArea(0, null) takes.
             return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), paramsList);
        }

        /// <summary>
        /// Returns one page of areas with no filter, in [SortingValue] order, using the columns
        /// named in da.ColumnList.
        /// </summary>
        public DataSet GetDeliveryArea(DeliveryArea da)
        {
             builder =new StringBuilder();
             builder.Append(SqlHelper.SqlBuilder("MisaZo_DeliveryArea", da.ColumnList, null, da.PageSize, da.PageIndex, "[SortingValue]"));
             return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        public DataSet SearchDeliveryArea(DeliveryArea da)
        {
            // The result comes only from this fixed query: every area with showstatus=1, ordered
            // by sortingvalue, with no paging or column list.
            return SqlHelper.RunSqlGetDataSet("select * from misazo_deliveryarea where showstatus=1 order by sortingvalue");

        }

        /// <summary>
        /// Returns the name of the area with the given id, or "未知" when the lookup yields null. The
        /// parameter is built with the SqlParameter constructor, and its Value is set on the
        /// following line.
        /// </summary>
        public string GetDeliveryAreaName(int autoId)
        {
            builder = new StringBuilder();
            builder.Append("select [areaname] from misazo_deliveryarea where autoid=@autoid");
            SqlParameter[] sqlParams = {
                                           new SqlParameter("@autoid",SqlDbType.Int,4)
                                       };
            sqlParams[0].Value = autoId;
            // Only the first column of the first row is used; the query selects just [areaname],
            // so that cell is the name.
            object _areaName = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), sqlParams);
            // Only a null result falls back to "未知"; any other value, including an empty name, is
            // returned through ToString. GetDeliveryModeNameByAutoId returns string.Empty in the
            // same situation instead.
            return _areaName == null ? "未知" : _areaName.ToString();
        }
        #endregion

        #region 配送方式
        /// <summary>
        /// 根据需要写入相应的sql语句
        /// </summary>

        public int AddDeliveryMode(DeliveryMode dm)
        {
            // Inserts one delivery mode and returns the reported row count. [AddingTime] is
            // stamped with DateTime.Now at the moment of the call, so dm.AddingTime has no effect.
            // The weight, fee and free-threshold values are stored exactly as given, with no
            // checks.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_DeliveryMode" +
                "([DeliveryModeName],[SortingValue],[Description],[BackRemarks],[AddingTime],[AvailableAreas],[IsOpen],[DeliveryPic],[Languages],[StartingWeight],[PlusFeeWeight],[DefaultFee],[DefaultPlusFee],[AreaChargeConfig],[NoChargeConsumingNum])" +
                "values(@DeliveryModeName,@SortingValue,@Description,@BackRemarks,@AddingTime,@AvailableAreas,@IsOpen,@DeliveryPic,@Languages,@StartingWeight,@PlusFeeWeight,@DefaultFee,@DefaultPlusFee,@AreaChargeConfig,@NoChargeConsumingNum)");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@DeliveryModeName", SqlDbType.NVarChar, 50, dm.DeliveryModeName),
                                           SqlHelper.MakeInParam("@SortingValue", SqlDbType.Int, 4, dm.SortingValue),
                                           SqlHelper.MakeInParam("@Description", SqlDbType.NVarChar, 100, dm.Description),
                                           SqlHelper.MakeInParam("@BackRemarks", SqlDbType.NVarChar, 200, dm.BackRemarks),
                                           SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 4, DateTime.Now),
                                           SqlHelper.MakeInParam("@AvailableAreas", SqlDbType.NVarChar, 1000, dm.AvailableAreas),
                                           SqlHelper.MakeInParam("@IsOpen", SqlDbType.Bit, 2, dm.IsOpen),
                                           SqlHelper.MakeInParam("@DeliveryPic", SqlDbType.NVarChar, 100, dm.DeliveryPic),
                                           SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, dm.Languages),
                                           //由于部分数据表TEXT类型为NTEXT所以对应SQL类型应为NTEXT
                                           SqlHelper.MakeInParam("@StartingWeight", SqlDbType.Decimal,8, dm.StartingWeight),
                                           SqlHelper.MakeInParam("@PlusFeeWeight", SqlDbType.Decimal, 8, dm.PlusFeeWeight),
                                           SqlHelper.MakeInParam("@DefaultFee", SqlDbType.Money, 8, dm.DefaultFee),
                                           SqlHelper.MakeInParam("@DefaultPlusFee", SqlDbType.Money, 8, dm.DefaultPlusFee),
                                           SqlHelper.MakeInParam("@AreaChargeConfig", SqlDbType.NText,80000, dm.AreaChargeConfig),
                                           SqlHelper.MakeInParam("@NoChargeConsumingNum", SqlDbType.Money, 8, dm.NoChargeConsumingNum)
                                       };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
        }

        /// <summary>
        /// Overwrites every listed column of the mode whose [AutoId] equals dm.AutoId and stamps
        /// [AlteringTime] with DateTime.Now. [Languages] is not in the SET list and keeps its
        /// inserted value. Because every other listed column is written, dm must be fully loaded
        /// before editing, or default values will replace stored ones.
        /// </summary>
        public int EditDeliveryMode(DeliveryMode dm)
        {
            builder = new StringBuilder();
            //无AddingTime
            builder.Append("update MisaZo_DeliveryMode Set " +
                "[DeliveryModeName]=@DeliveryModeName,[SortingValue]=@SortingValue,[Description]=@Description,[BackRemarks]=@BackRemarks,[AlteringTime]=@AlteringTime,[AvailableAreas]=@AvailableAreas,[IsOpen]=@IsOpen,[DeliveryPic]=@DeliveryPic,[StartingWeight]=@StartingWeight,[PlusFeeWeight]=@PlusFeeWeight,[DefaultFee]=@DefaultFee,[DefaultPlusFee]=@DefaultPlusFee,[AreaChargeConfig]=@AreaChargeConfig,[NoChargeConsumingNum]=@NoChargeConsumingNum " +
                "where [AutoId]=@AutoId");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@DeliveryModeName", SqlDbType.NVarChar, 50, dm.DeliveryModeName),
                                           SqlHelper.MakeInParam("@SortingValue", SqlDbType.Int, 4, dm.SortingValue),
                                           SqlHelper.MakeInParam("@Description", SqlDbType.NVarChar, 100, dm.Description),
                                           SqlHelper.MakeInParam("@BackRemarks", SqlDbType.NVarChar, 200, dm.BackRemarks),
                                           SqlHelper.MakeInParam("@AlteringTime", SqlDbType.SmallDateTime, 4, DateTime.Now),
                                           SqlHelper.MakeInParam("@AvailableAreas", SqlDbType.NVarChar, 1000, dm.AvailableAreas),
                                           SqlHelper.MakeInParam("@IsOpen", SqlDbType.Bit, 2, dm.IsOpen),
                                           SqlHelper.MakeInParam("@DeliveryPic", SqlDbType.NVarChar, 100, dm.DeliveryPic),
                                           SqlHelper.MakeInParam("@StartingWeight", SqlDbType.Decimal, 8, dm.StartingWeight),
                                           SqlHelper.MakeInParam("@PlusFeeWeight", SqlDbType.Decimal, 8, dm.PlusFeeWeight),
                                           SqlHelper.MakeInParam("@DefaultFee", SqlDbType.Money, 8, dm.DefaultFee),
                                           SqlHelper.MakeInParam("@DefaultPlusFee", SqlDbType.Money, 8, dm.DefaultPlusFee),
                                           SqlHelper.MakeInParam("@AreaChargeConfig",SqlDbType.NText, 80000, dm.AreaChargeConfig),
                                           SqlHelper.MakeInParam("@NoChargeConsumingNum", SqlDbType.Money, 8, dm.NoChargeConsumingNum),
                                           SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, dm.AutoId)
                                       };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
        }

        /// <summary>
        /// Deletes by dm.AutoId alone; the other fields are not read.
        /// </summary>
        public int DelDeliveryMode(DeliveryMode dm)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_DeliveryMode where [AutoId]=@AutoId");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, dm.AutoId)
                                       };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
        }

        /// <summary>
        /// Fetches all columns of one delivery mode by id, without paging.
        /// </summary>
        public DataSet GetDeliveryMode(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_DeliveryMode where [AutoId]=@AutoId");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId)
                                       };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sqlParams);
        }

        /// <summary>
        /// Returns one page of modes with no filter, in [SortingValue] order, using dm.ColumnList
        /// for the columns.
        /// </summary>
        public DataSet GetDeliveryMode(DeliveryMode dm)
        {
            builder = new StringBuilder();
            builder.Append(SqlHelper.SqlBuilder("MisaZo_DeliveryMode", dm.ColumnList, null, dm.PageSize, dm.PageIndex, "[SortingValue]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        public DataSet SearchDeliveryMode(DeliveryMode dm)
        {
            return null;
        }

        /// <summary>
        /// 通过配送方式ID获取配送方式名称
        /// </summary>
        public string GetDeliveryModeNameByAutoId(DeliveryMode dm)
        {
            // Only dm.AutoId is read; the query selects the single [DeliveryModeName] column of
            // that row.
            builder = new StringBuilder();
            builder.Append("Select [DeliveryModeName] from MisaZo_DeliveryMode where [AutoId]=@AutoId");
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, dm.AutoId)
                                       };
            object _name = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), sqlParams);
            // A null result gives string.Empty, not the "未知" that GetDeliveryAreaName uses, so
            // callers should test for an empty string.
            return _name == null ? string.Empty : _name.ToString();
        }

        #endregion

        #region 系统控制器

        /// <summary>
        /// 添加系统控制器
        /// </summary>
        /// <param name="cc">系统控制器</param>
        /// <returns>添加成功？</returns>
        public int AddConfigController(ConfigController cc)
        {
            // Inserts one configuration row of 32 columns and returns the helper's row count as an
            // int. The column list and the values list are built over several Append calls in the
            // same order, so each setting's column and its @placeholder sit at the same position.
            // Adding a setting means extending both lists at matching positions and adding its
            // parameter below. Example: a column placed after [VoteSystemOpen] must have its
            // placeholder after @VoteSystemOpen, or the values shift into the wrong columns.
            builder = new StringBuilder();
            builder.Append("Insert Into MisaZo_ConfigController(");
            builder.Append("[CloseReason],[CommentOpen],[CouponOpen],[DepositsConversionOpen],[FriendsLinkOpen],[InvoiceOpen],[IsAutoUpdating],[IsMagazineSubscribeOpen],");
            builder.Append("[IsMustVerify],[IsNeedEnroll],[IsPromotionOpen],[IsRecommendOpen],[IsShowShopNotice],[IsSiteOpen],[Languages],[LoginMistakeLimitsOpen],");
            builder.Append("[MemberUpgradePattern],[MessageLeavingOpen],[PointConversionOpen],[PromotionPointNum],[ReceivingAddCeiling],[ReceivingTime],[RecommendedPointNum],");
            builder.Append("[SubscribeConfirm],[TransferToShopPageOpen],[UIRightClickOpen],[UnsubscribeConfirmOpen],[UnsubscribeType],[UserPaymentOpen],[UserPaymentTime],");
            // The column list closes and " values(" opens in this same Append, which marks the
            // point where the two parallel halves meet.
            builder.Append("[UserUpgradeOpen],[VoteSystemOpen]) values(");
            builder.Append("@CloseReason,@CommentOpen,@CouponOpen,@DepositsConversionOpen,@FriendsLinkOpen,@InvoiceOpen,@IsAutoUpdating,@IsMagazineSubscribeOpen,");
            builder.Append("@IsMustVerify,@IsNeedEnroll,@IsPromotionOpen,@IsRecommendOpen,@IsShowShopNotice,@IsSiteOpen,@Languages,@LoginMistakeLimitsOpen,");
            builder.Append("@MemberUpgradePattern,@MessageLeavingOpen,@PointConversionOpen,@PromotionPointNum,@ReceivingAddCeiling,@ReceivingTime,@RecommendedPointNum,");
            builder.Append("@SubscribeConfirm,@TransferToShopPageOpen,@UIRightClickOpen,@UnsubscribeConfirmOpen,@UnsubscribeType,@UserPaymentOpen,@UserPaymentTime,");
            builder.Append("@UserUpgradeOpen,@VoteSystemOpen)");
         
            // Of the 32 parameters, CloseReason (up to 500 characters) and Languages are strings.
            // PromotionPointNum, ReceivingAddCeiling, RecommendedPointNum and UserPaymentTime are
            // Int, and the remaining 26 are bound as Bit. They bind by name, so their order here
            // is free as long as each placeholder has an entry.
            SqlParameter[] sqlParams = {
                                           SqlHelper.MakeInParam("@CloseReason", SqlDbType.NVarChar, 500, cc.CloseReason),
                                           SqlHelper.MakeInParam("@CommentOpen", SqlDbType.Bit, 2, cc.CommentOpen),
                                           SqlHelper.MakeInParam("@CouponOpen", SqlDbType.Bit, 2, cc.CouponOpen),
                                           SqlHelper.MakeInParam("@DepositsConversionOpen", SqlDbType.Bit, 2, cc.DepositsConversionOpen),
                                           SqlHelper.MakeInParam("@FriendsLinkOpen", SqlDbType.Bit, 2, cc.FriendsLinkOpen),
                                           SqlHelper.MakeInParam("@InvoiceOpen", SqlDbType.Bit, 2, cc.InvoiceOpen),
                                           SqlHelper.MakeInParam("@IsAutoUpdating", SqlDbType.Bit, 2, cc.IsAutoUpdating),
                                           SqlHelper.MakeInParam("@IsMagazineSubscribeOpen", SqlDbType.Bit, 2, cc.IsMagazineSubscribeOpen),
                                           SqlHelper.MakeInParam("@IsMustVerify", SqlDbType.Bit, 2, cc.IsMustVerify),
                                           SqlHelper.MakeInParam("@IsNeedEnroll", SqlDbType.Bit, 2, cc.IsNeedEnroll),
                                           SqlHelper.MakeInParam("@IsPromotionOpen", SqlDbType.Bit, 2, cc.IsPromotionOpen),
                                           SqlHelper.MakeInParam("@IsRecommendOpen", SqlDbType.Bit, 2, cc.IsRecommendOpen),
                                           SqlHelper.MakeInParam("@IsShowShopNotice", SqlDbType.Bit, 2, cc.IsShowShopNotice),
                                           SqlHelper.MakeInParam("@IsSiteOpen", SqlDbType.Bit, 2, cc.IsSiteOpen),
                                           SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, cc.Languages),
                                           SqlHelper.MakeInParam("@LoginMistakelimitsOpen", SqlDbType.Bit, 2, cc.LoginMistakeLimitsOpen),
                                           SqlHelper.MakeInParam("@MemberUpgradePattern", SqlDbType.Bit, 2, cc.MemberUpgradePattern),
                                           SqlHelper.MakeInParam("@MessageleavingOpen", SqlDbType.Bit, 2, cc.MessageLeavingOpen),
                                           SqlHelper.MakeInParam("@PointConversionOpen", SqlDbType.Bit, 2, cc.PointConversionOpen),
                                           SqlHelper.MakeInParam("@PromotionPointNum", SqlDbType.Int, 4, cc.PromotionPointNum),
                                           SqlHelper.MakeInParam("@ReceivingAddCeiling", SqlDbType.Int, 4, cc.ReceivingAddCeiling),
                                           SqlHelper.MakeInParam("@ReceivingTime", SqlDbType.Bit, 2, cc.ReceivingTime),
                                           SqlHelper.MakeInParam("@RecommendedPointNum", SqlDbType.Int, 4, cc.RecommendedPointNum),
                                           SqlHelper.MakeInParam("@SubscribeConfirm", SqlDbType.Bit, 2, cc.SubscribeConfirm),
                                           SqlHelper.MakeInParam("@TransferToShopPageOpen", SqlDbType.Bit, 2, cc.TransferToShopPageOpen),
                                           SqlHelper.MakeInParam("@UIRightClickOpen", SqlDbType.Bit, 2, cc.UIRightClickOpen),
                                           SqlHelper.MakeInParam("@UnsubscribeConfirmOpen", SqlDbType.Bit, 2, cc.UnsubscribeConfirmOpen),
                                           SqlHelper.MakeInParam("@UnsubscribeType", SqlDbType.Bit, 2, cc.UnsubscribeType),
                                           SqlHelper.MakeInParam("@UserPaymentOpen", SqlDbType.Bit, 2, cc.UserPaymentOpen),
                                           SqlHelper.MakeInParam("@UserPaymentTime", SqlDbType.Int, 4, cc.UserPaymentTime),
                                           SqlHelper.MakeInParam("@UserUpgradeOpen", SqlDbType.Bit, 2, cc.UserUpgradeOpen),
                                           SqlHelper.MakeInParam("@VoteSystemOpen", SqlDbType.Bit, 2, cc.VoteSystemOpen)
                                       };
            // The count comes straight from the helper; this method does not turn it into a
            // success flag.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);

        }
        #endregion
    }
}
