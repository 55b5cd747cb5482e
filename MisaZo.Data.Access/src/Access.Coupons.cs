/*
 * Stores and reads coupon, coupon-usage log, currency, delivery area and delivery mode records in
 * Access tables through OLE DB. Nearly every method follows one pattern: it resets the shared
 * builder field, writes SQL with @ placeholders, builds an OleDbParameter array from the entity's
 * properties with AccessHelper.MakeInParam, and hands both to an AccessHelper runner that either
 * executes the statement or fills a DataSet. Search methods add optional " and ..." clauses one at
 * a time, each with a matching parameter in a list, then pass the clause text to
 * AccessHelper.SqlBuilder along with the column list, page size, page index and sort column. OLE
 * DB binds Access parameters by position, so each parameter array must follow the order in which
 * its placeholders appear in the SQL.
 */
#region  名字空间引用

using System;
using System.Data.OleDb;
using System.Data;
using System.Text;
using System.Collections;
using System.Web;

using MisaZo.Common;

using MisaZo.Entity;
#endregion

namespace MisaZo.Data
{    
    /// <summary>
    /// 访问Acess数据字段, 本程序集依赖OLEDB程序集,数据层和业务层均要引用本程序集
    /// 类型:参数化的按桥条件进行查询
    /// </summary>
    public partial class Access : IDataProvider
    {
        #region 电子优惠券表

        /// <summary>
        /// 增加一条电子优惠券表数据
        /// </summary>
        /// <param name="c">电子优惠券表实体类</param>
        /// <returns>执行结果</returns>
        public int AddCoupon(Coupon c)
        {
            // Each method replaces the shared builder field with a fresh StringBuilder before
            // appending, so no text from an earlier call leaks into this statement.
            builder = new StringBuilder();
            // AutoId is not written here; the edit, delete and lookup methods below find rows by
            // it.
            builder.Append("insert into MisaZo_Coupon([SerialNum],[IsUsed],[StartTime],[EndTime],[UserId],[FaceValue],[Balance],[Remarks],[Languages])");
            builder.Append("values(@SerialNum,@IsUsed,@StartTime,@EndTime,@UserId,@FaceValue,@Balance,@Remarks,@Languages)");
            // The nine entries follow the nine placeholders one for one. Binding is by position,
            // so the fifth entry fills @UserId even though its own name is spelled "@userId".
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@SerialNum",OleDbType.VarChar,50,c.SerialNum),
					AccessHelper.MakeInParam("@IsUsed",OleDbType.Boolean,2,c.IsUsed),
					AccessHelper.MakeInParam("@StartTime",OleDbType.Date,4,c.StartTime),
					AccessHelper.MakeInParam("@EndTime",OleDbType.Date,4,c.EndTime),
					AccessHelper.MakeInParam("@userId",OleDbType.VarChar,50,c.UserId),
					AccessHelper.MakeInParam("@FaceValue",OleDbType.Currency,8,c.FaceValue),
					AccessHelper.MakeInParam("@Balance",OleDbType.Currency,8,c.Balance),
					AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,c.Remarks),
					AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,c.Languages)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 更改一条电子优惠券表数据
        /// </summary>
        /// <param name="c">电子优惠券表实体类</param>
        /// <returns>执行结果</returns>
        public int EditCoupon(Coupon c)
        {
            builder = new StringBuilder();
            // Every editable field is overwritten except SerialNum and Languages, which keep their
            // inserted values. The row is chosen by AutoId, so c.AutoId must hold an existing key
            // for anything to change.
            builder.Append("update MisaZo_Coupon Set [IsUsed]=@IsUsed,[StartTime]=@StartTime,[EndTime]=@EndTime,[UserId]=@UserId,");
            builder.Append("[FaceValue]=@FaceValue,[Balance]=@Balance,[Remarks]=@Remarks ");
            builder.Append("where [AutoId]=@AutoId");
            // The seven Set values come first and AutoId comes last, matching the where clause at
            // the end of the SQL. Moving AutoId earlier would bind it to the wrong placeholder.
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@IsUsed",OleDbType.Boolean,2,c.IsUsed),
					AccessHelper.MakeInParam("@StartTime",OleDbType.Date,4,c.StartTime),
					AccessHelper.MakeInParam("@EndTime",OleDbType.Date,4,c.EndTime),
					AccessHelper.MakeInParam("@userId",OleDbType.VarChar,50,c.UserId),
					AccessHelper.MakeInParam("@FaceValue",OleDbType.Currency,8,c.FaceValue),
					AccessHelper.MakeInParam("@Balance",OleDbType.Currency,8,c.Balance),
					AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,c.Remarks),
					AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,c.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 更改一条电子优惠券表数据的余额值
        /// </summary>
        /// <param name="c">电子优惠券表实体类</param>
        /// <returns>执行结果</returns>
        public int EditCouponBalance(Coupon c)
        {
            builder = new StringBuilder();
            // Only Balance changes, and the row is found by AutoId. SetCouponInfo differs: it also
            // marks the coupon used and finds the row by serial number and owner.
            builder.Append("update MisaZo_Coupon Set [Balance]=@Balance where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@Balance",OleDbType.Currency,8,c.Balance),
					AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,c.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 删除一条电子优惠券数据
        /// </summary>
        /// <param name="c">电子优惠券表实体类</param>
        /// <returns>执行结果</returns>
        public int DelCoupon(Coupon c)
        {
            builder = new StringBuilder();
            // The coupon is removed by key. Nothing here touches MisaZo_CouponLog rows whose
            // CouponId refers to it.
            builder.Append("delete from MisaZo_Coupon where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
                                     AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,c.AutoId)
                                 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 根据主键ID查询一条电子优惠券数据
        /// </summary>
        /// <param name="AutoId">电子优惠券编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetCoupon(int AutoId)
        {
            builder = new StringBuilder();
            // Returns every column of the coupon with this key. An unknown key gives a result with
            // no rows.
            builder.Append("select * from MisaZo_Coupon where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 返回当前系列的所有未被删除的电子优惠券索引字段
        /// </summary>
        /// <param name="c">电子优惠券表实体类</param>
        /// <returns>DataSet</returns>
        public DataSet GetCoupon(Coupon c)
        {
            builder = new StringBuilder();
            // A null condition asks SqlBuilder for an unfiltered page of MisaZo_Coupon, limited to
            // c.ColumnList and ordered by AutoId. c.PageSize and c.PageIndex pick the page.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Coupon", c.ColumnList, null, c.PageSize, c.PageIndex, "[AutoId]"));
            // The SQL has no placeholders, so the parameterless runner is enough.
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 搜索符合条件的所有未被删除的电子优惠券索引字段
        /// </summary>
        /// <param name="c">电子优惠券表实体类</param>
        /// <returns>DataSet</returns>
        public DataSet SearchCoupon(Coupon c)
        {
            // Parameters are added to the list in the same order as their clauses are appended to
            // builder. This keeps positional binding correct for any subset of filters.
            ArrayList list = new ArrayList();

            //参数集合
            builder = new StringBuilder();

            //判断优惠券号码
            if (!string.IsNullOrEmpty(c.SerialNum.ToString()))
            {
                // Exact match on serial number. Each clause starts with " and ", so any
                // combination of clauses can be chained and passed on as one fragment.
                builder.Append(" and SerialNum = @SerialNum");
                list.Add(AccessHelper.MakeInParam("@SerialNum", OleDbType.VarChar, 50, c.SerialNum));
            }
            //判断面额
            if (!c.FaceValue.Equals(decimal.MinValue))
            {
                // decimal.MinValue is the entity's "not set" marker for FaceValue. Any other
                // amount, zero included, becomes an exact-match filter.
                builder.Append(" and FaceValue=@FaceValue");
                list.Add(AccessHelper.MakeInParam("@FaceValue", OleDbType.Currency, 8, c.FaceValue));
            }
            //判断使用起始日期
            if (!c.StartTime.Equals(DateTime.MinValue))
            {
                // Together the two date filters form a window. A coupon is kept only if its
                // StartTime is on or after the given start and its EndTime is on or before the
                // given end, so its whole validity period must lie inside the range.
                // DateTime.MinValue leaves either side open.
                builder.Append(" and StartTime >=@StartTime");
                list.Add(AccessHelper.MakeInParam("@StartTime", OleDbType.Date, 8, c.StartTime));
            }
            //判断使用截至日
            if (!c.EndTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and EndTime <=@EndTime");
                list.Add(AccessHelper.MakeInParam("@EndTime", OleDbType.Date, 8, c.EndTime));
            }
            //判断用户名称
            if (!string.IsNullOrEmpty(c.UserId.ToString()))
            {
                // Substring match: the SQL wraps the parameter in % on both sides, so a UserId of
                // "ab" finds "ab", "xab" and "abz". The search text is passed as a parameter
                // value, not written into the statement.
                builder.Append(" and UserId like '%'+@UserId+'%'");
                list.Add(AccessHelper.MakeInParam("@UserId", OleDbType.VarChar, 50, c.UserId));
            }
            //判断是否使用
            if (c.IsUsed != null)
            {
                 // Only a non-null IsUsed adds a filter. True and false each narrow the result,
                 // while null returns used and unused coupons alike.
                 builder.Append(" and IsUsed=@IsUsed");
                 list.Add(AccessHelper.MakeInParam("@IsUsed", OleDbType.Boolean, 2, c.IsUsed));
            }
            // sqlBuilder, a second shared field, holds the complete statement, while builder keeps
            // only the condition fragment. For example, FaceValue 50 and IsUsed false with every
            // other field unset give the fragment " and FaceValue=@FaceValue and IsUsed=@IsUsed"
            // and a two-entry parameter array in that same order.
            sqlBuilder = new StringBuilder();

            //生成Sql语句
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Coupon", c.ColumnList, builder.ToString(), c.PageSize, c.PageIndex, "[AutoId]"));
            //参数数组
            OleDbParameter[] prams = (OleDbParameter[])list.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), prams);
        }

        /// <summary>
        /// 使用优惠券,将其设为已使用并更新余额
        /// </summary>
        /// <param name="c">电子优惠券表实体类</param>
        /// <returns>执行结果</returns>
        public int SetCouponInfo(Coupon c)
        {
            builder = new StringBuilder();
            // Writing -1 stores True in an Access Yes/No column, so this marks the coupon used and
            // sets its new balance in one statement. The row must match both SerialNum and UserId,
            // so a serial number owned by another user changes nothing.
            builder.Append("Update MisaZo_Coupon Set [IsUsed]=-1,[Balance]=@Balance where [SerialNum]=@SerialNum and [UserId]=@UserId");
            // The order is Balance, SerialNum, UserId, matching the placeholders from left to
            // right in the statement.
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@Balance",OleDbType.Decimal,8,c.Balance),                                
					AccessHelper.MakeInParam("@SerialNum",OleDbType.VarChar,50,c.SerialNum),
					AccessHelper.MakeInParam("@UserId",OleDbType.VarChar,50,c.UserId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 根据优惠券号码，返回当前系列的所有未被删除的优惠券索引字段
        /// </summary>
        /// <param name="c">电子优惠券表实体类</param>
        /// <returns>DataSet</returns>
        public DataSet GetCouponBySerialNum(Coupon c)
        {
            builder = new StringBuilder();
            // The fixed fragment starts with "and" like the search clauses, so SqlBuilder receives
            // it the same way. Its single parameter fills @SerialNum, and columns, paging and
            // AutoId ordering come from the entity as in GetCoupon.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Coupon", c.ColumnList, "and [SerialNum]=@SerialNum", c.PageSize, c.PageIndex, "[AutoId]"));
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@SerialNum",OleDbType.VarChar,50,c.SerialNum)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        #endregion

        #region 优惠券详细记录表

        /// <summary>
        /// 增加一条优惠券详细记录表数据
        /// </summary>
        /// <param name="cl">优惠券详细记录表实体类</param>
        /// <returns>执行结果</returns>
        public int AddCouponLog(CouponLog cl)
        {
            builder = new StringBuilder();
            // CouponId ties each log row to a coupon, and OrderId and MemberId record the order
            // and member that used it. AutoId is left for the table to fill.
            builder.Append("insert into MisaZo_CouponLog([CouponId],[OrderId],[MemberId],[ConsumeSum],[AddingTime])");
            builder.Append("values(@CouponId,@OrderId,@MemberId,@ConsumeSum,@AddingTime)");
            // AddingTime is taken from DateTime.Now at the moment of the call, not from
            // cl.AddingTime, so the row records when it was written.
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@CouponId",OleDbType.Integer,4,cl.CouponId),
					AccessHelper.MakeInParam("@OrderId",OleDbType.VarChar,50,cl.OrderId),
					AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,cl.MemberId),
					AccessHelper.MakeInParam("@ConsumeSum",OleDbType.Currency,8,cl.ConsumeSum),
					AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,8,DateTime.Now)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 删除一条优惠券详细数据
        /// </summary>
        /// <param name="cl">优惠券详细记录表实体类</param>
        /// <returns>执行结果</returns>
        public int DelCouponLog(CouponLog cl)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_CouponLog where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
                                     AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,cl.AutoId)
                                 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 返回当前系列的所有未被删除的优惠券详细索引字段,按自动编号排序
        /// </summary>
        /// <param name="cl">优惠券详细记录表实体类</param>
        /// <returns>DataSet</returns>
        public DataSet GetCouponLog(CouponLog cl)
        {
            builder = new StringBuilder();
            // The same unfiltered paging call as GetCoupon, run over the log table and sorted by
            // AutoId.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_CouponLog", cl.ColumnList, null, cl.PageSize, cl.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 搜索符合条件的所有未被删除的优惠券详细索引字段
        /// </summary>
        /// <param name="cl">优惠券详细记录表实体类</param>
        /// <returns>DataSet</returns>
        public DataSet SearchCouponLog(CouponLog cl)
        {
            // Built the same way as SearchCoupon, except that zero marks an unused integer filter.
            // As a result, AutoId 0 or CouponId 0 can never be searched for.
            ArrayList list = new ArrayList();

            //参数集合
            builder = new StringBuilder();
            //判断自动编号
            if (cl.AutoId != 0)
            {
                builder.Append(" and [AutoId]=@AutoId");
                list.Add(AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, cl.AutoId));
            }
            //判断消费金额
            if (!cl.ConsumeSum.Equals(decimal.MinValue))
            {
                builder.Append(" and [ConsumeSum]=@ConsumeSum");
                list.Add(AccessHelper.MakeInParam("@ConsumeSum", OleDbType.Currency, 8, cl.ConsumeSum));
            }
            //判断添加时间
            if (!cl.AddingTime.Equals(DateTime.MinValue))
            {
                // Exact equality on a date-time. Rows written by AddCouponLog carry the time of
                // day from DateTime.Now, so this filter matches only rows stored at exactly that
                // moment.
                builder.Append(" and [AddingTime]=@AddingTime");
                list.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, cl.AddingTime));
            }
            //判断优惠券id
            if (cl.CouponId != 0)
            {
                builder.Append(" and [CouponId]=@CouponId");
                list.Add(AccessHelper.MakeInParam("@CouponId", OleDbType.Integer, 4, cl.CouponId));
            }
            //判断订单编号
            if (!string.IsNullOrEmpty(cl.OrderId))
            {
                // Both a null and an empty OrderId skip this filter. OrderId and MemberId are
                // exact matches, unlike the LIKE match on the coupon UserId.
                builder.Append(" and [OrderId]=@OrderId");
                list.Add(AccessHelper.MakeInParam("@OrderId", OleDbType.VarChar, 50, cl.OrderId));
            }
            //判断会员id
            if (!string.IsNullOrEmpty(cl.MemberId))
            {
                builder.Append(" and [MemberId]=@MemberId");
                list.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, cl.MemberId));
            }

            // For example, CouponId 7 and MemberId "m1" with everything else unset give " and
            // [CouponId]=@CouponId and [MemberId]=@MemberId" and two parameters in that order.
            sqlBuilder = new StringBuilder();

            //生成Sql语句
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_CouponLog", cl.ColumnList, builder.ToString(), cl.PageSize, cl.PageIndex, "[AutoId]"));
            //参数数组
            OleDbParameter[] prams = (OleDbParameter[])list.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), prams);
        }

        #endregion

        #region 货币计算表

        /// <summary>
        /// 增加一条货币计算表数据
        /// </summary>
        /// <param name="c">货币计算表实体类</param>
        /// <returns>执行结果</returns>
        public int AddCurrency(Currency c)
        {
            builder = new StringBuilder();
            // Languages and AddingTime are written only here; EditCurrency leaves both unchanged.
            builder.Append("insert into MisaZo_Currency([CurrencyName],[CurrencyMark],[ExchangeRate],[SortingValue],[Description],[BackRemarks],[AddingTime],[Languages])");
            builder.Append("values(@CurrencyName,@CurrencyMark,@ExchangeRate,@SortingValue,@Description,@BackRemarks,@AddingTime,@Languages)");
            // ExchangeRate is sent as Decimal with size 9, while money amounts elsewhere in this
            // file use Currency.
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@CurrencyName",OleDbType.VarChar,50,c.CurrencyName),
					AccessHelper.MakeInParam("@CurrencyMark",OleDbType.VarChar,50,c.CurrencyMark),
					AccessHelper.MakeInParam("@ExchangeRate",OleDbType.Decimal,9,c.ExchangeRate),
					AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,c.SortingValue),
					AccessHelper.MakeInParam("@Description",OleDbType.VarChar,100,c.Description),				  
					AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,c.BackRemarks),
					AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,c.AddingTime),                            
					AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,c.Languages)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 更改一条货币计算表数据
        /// </summary>
        /// <param name="c">货币计算表实体类</param>
        /// <returns>执行结果</returns>
        public int EditCurrency(Currency c)
        {
            builder = new StringBuilder();
            // AlteringTime comes from the entity, not the clock, so callers must set it before
            // calling. AddingTime and Languages are not touched.
            builder.Append("update MisaZo_Currency Set [CurrencyName]=@CurrencyName,[CurrencyMark]=@CurrencyMark,[ExchangeRate]=@ExchangeRate,");
            builder.Append("[SortingValue]=@SortingValue,[Description]=@Description,[BackRemarks]=@BackRemarks,");
            builder.Append("[AlteringTime]=@AlteringTime where [AutoId]=@AutoId");
            // AutoId is the last entry, matching the where clause at the end of the SQL.
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@CurrencyName",OleDbType.VarChar,50,c.CurrencyName),
					AccessHelper.MakeInParam("@CurrencyMark",OleDbType.VarChar,50,c.CurrencyMark),
					AccessHelper.MakeInParam("@ExchangeRate",OleDbType.Decimal,9,c.ExchangeRate),
					AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,c.SortingValue),
					AccessHelper.MakeInParam("@Description",OleDbType.VarChar,100,c.Description),				  
					AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,c.BackRemarks),
					AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,c.AlteringTime),
					AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,c.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 删除一条货币计算数据
        /// </summary>
        /// <param name="c">货币计算表实体类</param>
        /// <returns>执行结果</returns>
        public int DelCurrency(Currency c)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Currency where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
                                     AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,c.AutoId)
                                 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 根据主键ID查询一条货币计算数据
        /// </summary>
        /// <param name="AutoId">货币编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetCurrency(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Currency where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 返回当前系列的所有未被删除的货币计算索引字段
        /// </summary>
        /// <param name="c">货币计算表实体类</param>
        /// <returns>DataSet</returns>
        public DataSet GetCurrency(Currency c)
        {
            // Currencies page in SortingValue order, not AutoId order.
            return AccessHelper.RunSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_Currency", c.ColumnList, null, c.PageSize, c.PageIndex, "[SortingValue]"));
        }

        /// <summary>
        /// 搜索符合条件的所有未被删除的货币计算索引字段
        /// </summary>
        /// <param name="c">货币计算表实体类</param>
        /// <returns>DataSet</returns>
        public DataSet SearchCurrency(Currency c)
        {
            builder = new StringBuilder();
            //参数集合
            ArrayList list = new ArrayList();

            //判断货币名称
            if (c.CurrencyName != "")
            {
                // The placeholder name differs from the column name. With positional binding, only
                // its place in the list matters.
                builder.Append(" and [CurrencyName] like '%'+@CurrenyName+'%'");
                list.Add(AccessHelper.MakeInParam("@CurrenyName", OleDbType.VarChar, 50, c.CurrencyName));
            }

            //判断描述
            if (c.Description != "")
            {
                // Description is also a substring LIKE match, with a 50-character parameter.
                builder.Append(" and [Description] like '%'+@Description+'%'");
                list.Add(AccessHelper.MakeInParam("@Description", OleDbType.VarChar, 50, c.Description));
            }
            //参数数组
            OleDbParameter[] prams = (OleDbParameter[])list.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();

            //生成Sql语句
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Currency", c.ColumnList, builder.ToString(), c.PageSize, c.PageIndex, "[SortingValue]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), prams);
        }

        #endregion
        #region 配送地区表

        /// <summary>
        /// 增加一条配送地区表数据
        /// </summary>
        /// <param name="da">配送地区表实体类</param>
        /// <returns>执行结果</returns>
        public int AddDeliveryArea(DeliveryArea da)
        {
            builder = new StringBuilder();
            // AutoId is not inserted; the edit and delete methods below find areas by it.
            builder.Append("insert into MisaZo_DeliveryArea([AreaName],[ShowStatus],[SortingValue],[Languages])");
            builder.Append("values(@AreaName,@ShowStatus,@SortingValue,@Languages)");
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@AreaName",OleDbType.VarChar,50,da.AreaName),
					AccessHelper.MakeInParam("@ShowStatus",OleDbType.Boolean,2,da.ShowStatus),
					AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,da.SortingValue),
					AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,da.Languages)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 更改一条配送地区表数据
        /// </summary>
        /// <param name="da">配送地区表实体类</param>
        /// <returns>执行结果</returns>
        public int EditDeliveryArea(DeliveryArea da)
        {
            builder = new StringBuilder();
            // Name, show status and sort value are rewritten, while Languages keeps its inserted
            // value. AutoId goes last in the array to match the where clause.
            builder.Append("update MisaZo_DeliveryArea set [AreaName] = @AreaName,");
            builder.Append("[ShowStatus] = @ShowStatus,");
            builder.Append("[SortingValue] = @SortingValue where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@AreaName",OleDbType.VarChar,50,da.AreaName),
					AccessHelper.MakeInParam("@ShowStatus",OleDbType.Boolean,2,da.ShowStatus),
					AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,da.SortingValue),
					AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,da.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 删除一条配送地区数据
        /// </summary>
        /// <param name="da">配送地区表实体类</param>
        /// <returns>执行结果</returns>
        public int DelDeliveryArea(DeliveryArea da)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_DeliveryArea where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
                                     AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,da.AutoId)
                                 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 根据指定的地区ID和发布状态来检索地区检索
        /// </summary>
        /// <param name="AutoId">地区编号,为0时不限</param>
        /// <param name="ShowStatus">发布状态,为空时不限</param>
        /// <returns>DataSet</returns>
        public DataSet GetDeliveryArea(int AutoId, bool? ShowStatus)
        {
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            // "where 1=1" is always true and gives the optional clauses a where to attach to, so
            // each can begin with " and ". AutoId 0 and ShowStatus null return every area. AutoId
            // 3 with ShowStatus true gives "... where 1=1 and [AutoId]=@AutoId and [ShowStatus] =
            // @ShowStatus".
            builder.Append("select * from MisaZo_DeliveryArea where 1=1");
            //判断地区id
            if (AutoId != 0)
            {
                builder.Append(" and [AutoId]=@AutoId");
                list.Add(AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId));
            }
            //判断发布状态
            if (ShowStatus != null)
            {
                builder.Append(" and [ShowStatus] = @ShowStatus");
                list.Add(AccessHelper.MakeInParam("@ShowStatus", OleDbType.Boolean, 2, ShowStatus));
            }
            OleDbParameter[] prams = (OleDbParameter[])list.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 返回当前系列的所有未被删除的配送地区索引字段
        /// </summary>
        /// <param name="da">配送地区表实体类</param>
        /// <returns>DataSet</returns>
        public DataSet GetDeliveryArea(DeliveryArea da)
        {
            builder = new StringBuilder();
            // Unfiltered paging over delivery areas, sorted by SortingValue.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_DeliveryArea", da.ColumnList, null, da.PageSize, da.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据地区编号,搜索地区名称
        /// </summary>
        /// <param name="autoId">地区编号</param>
        /// <returns>地区名称,找不到时返回"未知"</returns>
        public string GetDeliveryAreaName(int autoId)
        {
            builder = new StringBuilder();
            // The lower-case table and column names refer to the same objects as elsewhere,
            // because Access compares identifiers without regard to case.
            builder.Append("select [areaname] from misazo_deliveryarea where [autoid]=@autoid");
            // The parameter is built directly instead of through MakeInParam, and its value is
            // assigned on the next line. The result is one Integer parameter bound to @autoid.
            OleDbParameter[] p = new OleDbParameter[]
                        {
                            new OleDbParameter("@autoid", OleDbType.Integer, 4)
                        };
            p[0].Value = autoId;
            object areaName = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), p);
            // The first cell of the result is used as the name. When the helper returns null, for
            // example because no area has this id, the fixed fallback string is returned instead.
            if (areaName != null)
            {
                return areaName.ToString();
            }
            return "未知";
        }

        /// <summary>
        ///  返回所有显示状态的配送地区,按排序值排序
        /// </summary>
        /// <param name="da">配送地区表实体类</param>
        /// <returns>DataSet</returns>
        public DataSet SearchDeliveryArea(DeliveryArea da)
        {
            // The da argument is ignored. The query keeps rows with showstatus=-1, the Access True
            // value, so only areas marked shown are returned, sorted by sortingvalue and without
            // paging.
            return AccessHelper.RunSqlGetDataSet("select * from misazo_deliveryarea where showstatus=-1 order by [sortingvalue]");
        }

        #endregion
        #region 配送方式表

        /// <summary>
        /// 增加一条配送方式表数据
        /// </summary>
        /// <param name="dm">配送方式表实体类</param>
        /// <returns>执行结果</returns>
        public int AddDeliveryMode(DeliveryMode dm)
        {
            builder = new StringBuilder();
            // Fifteen columns are inserted, and the values list below names the same fifteen
            // placeholders in the same order.
            builder.Append("insert into MisaZo_DeliveryMode([DeliveryModeName],[SortingValue],[Description],");
            builder.Append("[BackRemarks],[AddingTime],[AvailableAreas],[IsOpen],[DeliveryPic],[Languages],[StartingWeight],[PlusFeeWeight]");
            builder.Append(",[DefaultFee],[DefaultPlusFee],[AreaChargeConfig],[NoChargeConsumingNum])");
            builder.Append("values(@DeliveryModeName,@SortingValue,@Description,");
            builder.Append("@BackRemarks,@AddingTime,@AvailableAreas,@IsOpen,@DeliveryPic,@Languages,@StartingWeight,@PlusFeeWeight");
            builder.Append(",@DefaultFee,@DefaultPlusFee,@AreaChargeConfig,@NoChargeConsumingNum)");
            // Fifteen parameters in column order. AddingTime comes from DateTime.Now, so
            // dm.AddingTime is not used. AvailableAreas is VarChar of size 1000 and
            // AreaChargeConfig is LongVarChar for long text; weights are sent as Decimal and fees
            // as Currency.
            OleDbParameter[] prams = {
					AccessHelper.MakeInParam("@DeliveryModeName",OleDbType.VarChar,50,dm.DeliveryModeName),
					AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,dm.SortingValue),			  
					AccessHelper.MakeInParam("@Description",OleDbType.VarChar,100,dm.Description),				  
					AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,dm.BackRemarks),
					AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now),
                    AccessHelper.MakeInParam("@AvailableAreas",OleDbType.VarChar,1000,dm.AvailableAreas),
					AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,dm.IsOpen),
					AccessHelper.MakeInParam("@DeliveryPic",OleDbType.VarChar,100,dm.DeliveryPic),                          
					AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,dm.Languages),
                    AccessHelper.MakeInParam("@StartingWeight",OleDbType.Decimal,8,dm.StartingWeight),
                    AccessHelper.MakeInParam("@PlusFeeWeight",OleDbType.Decimal,8,dm.PlusFeeWeight),
                    AccessHelper.MakeInParam("@DefaultFee",OleDbType.Currency,8,dm.DefaultFee),
                    AccessHelper.MakeInParam("@DefaultPlusFee",OleDbType.Currency,8,dm.DefaultPlusFee),
                    AccessHelper.MakeInParam("@AreaChargeConfig",OleDbType.LongVarChar,80000,dm.AreaChargeConfig),
                    AccessHelper.MakeInParam("@NoChargeConsumingNum",OleDbType.Currency,8,dm.NoChargeConsumingNum)};

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }
    }
}
#endregion
