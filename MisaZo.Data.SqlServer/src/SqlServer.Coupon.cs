/*
 * Handles coupons and coupon log entries: it inserts, edits and deletes coupons, changes only a
 * coupon's balance, looks coupons up by id, page or serial number, runs a filtered search, and
 * marks a coupon used for a given user. It also adds, deletes and pages log rows. Every method
 * resets the shared builder field, writes one SQL statement and runs it through SqlHelper. Paged
 * reads hand a condition fragment and paging values to SqlHelper.SqlBuilder, sorted by AutoId.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using MisaZo.Common;
using MisaZo.Data;
using MisaZo.Entity;
namespace MisaZo.Data
{
    /// <summary>
    /// Sqlserver数据库访问类 优惠劵模块
    /// </summary>
    public partial class SqlServer : IDataProvider
    {
        /// <summary>
        /// 添加优惠劵
        /// </summary>
        /// <param name="c">优惠劵实体</param>
        /// <returns></returns>
        public int AddCoupon(Coupon c)
        {
            builder = new StringBuilder();
            // Nine columns are inserted, and the value list follows the same order. AutoId is not
            // supplied.
            builder.Append("insert into MisaZo_Coupon([SerialNum],[IsUsed],[StartTime],[EndTime],[UserId],[FaceValue],[Balance],[Remarks],[Languages])values(");
            builder.Append("@SerialNum,@IsUsed,@StartTime,@EndTime,@UserId,@FaceValue,@Balance,@Remarks,@Languages)");
            // FaceValue and Balance go out as Money. StartTime and EndTime go out as
            // SmallDateTime.
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@SerialNum",SqlDbType.NVarChar,50,c.SerialNum),
                                      SqlHelper.MakeInParam("@IsUsed",SqlDbType.Bit,2,c.IsUsed),
                                      SqlHelper.MakeInParam("@StartTime",SqlDbType.SmallDateTime,4,c.StartTime),
                                      SqlHelper.MakeInParam("@EndTime",SqlDbType.SmallDateTime,4,c.EndTime),
                                      SqlHelper.MakeInParam("@userId",SqlDbType.NVarChar,50,c.UserId),
                                      SqlHelper.MakeInParam("@FaceValue",SqlDbType.Money,8,c.FaceValue),
                                      SqlHelper.MakeInParam("@Balance",SqlDbType.Money,8,c.Balance),
                                      SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,c.Remarks),
                                      SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,c.Languages)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 修改优惠劵
        /// </summary>
        /// <param name="c">优惠劵实体</param>
        public int EditCoupon(Coupon c)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_Coupon Set ");
            // SerialNum and Languages are not in the SET list, so an edit keeps the coupon's
            // serial and language. All listed columns take the entity's current values.
            builder.Append("[IsUsed]=@IsUsed,[StartTime]=@StartTime,[EndTime]=@EndTime,[UserId]=@UserId,[FaceValue]=@FaceValue,[Balance]=@Balance,[Remarks]=@Remarks");
            builder.Append(" where [AutoId]=@AutoId");
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@IsUsed",SqlDbType.Bit,2,c.IsUsed),
                                      SqlHelper.MakeInParam("@StartTime",SqlDbType.SmallDateTime,4,c.StartTime),
                                      SqlHelper.MakeInParam("@EndTime",SqlDbType.SmallDateTime,4,c.EndTime),
                                      SqlHelper.MakeInParam("@userId",SqlDbType.NVarChar,50,c.UserId),
                                      SqlHelper.MakeInParam("@FaceValue",SqlDbType.Money,8,c.FaceValue),
                                      SqlHelper.MakeInParam("@Balance",SqlDbType.Money,8,c.Balance),
                                      SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,c.Remarks),
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,c.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 更改优惠劵余额
        /// </summary>
        /// <param name="c">更改实体</param>
        public int EditCouponBalance(Coupon c)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_Coupon Set ");
            // Only Balance is written, so the used flag, dates and owner stay unchanged.
            builder.Append("[Balance]=@Balance");
            builder.Append(" where [AutoId]=@AutoId");
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@Balance",SqlDbType.Money,8,c.Balance),
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,c.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 删除优惠劵
        /// </summary>
        /// <param name="c">优惠劵实体</param>
        public int DelCoupon(Coupon c)
        {
            builder = new StringBuilder();
            // Only c.AutoId is read for the delete.
            builder.Append("delete from MisaZo_Coupon where [AutoId]=@AutoId");
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,c.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 获取优惠劵信息
        /// </summary>
        /// <param name="AutoId">自动Id</param>
        public DataSet GetCoupon(int AutoId)
        {
            builder = new StringBuilder();
            // Returns the coupon with this AutoId, with no language or owner filter.
            builder.Append("select * from MisaZo_Coupon where [AutoId]=@AutoId");
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 获取优惠劵
        /// </summary>
        /// <param name="c">优惠劵实体</param>
        /// <returns></returns>
        public DataSet GetCoupon(Coupon c)
        {
            builder = new StringBuilder();
            // Pages through all coupons with no condition, sorted by AutoId. No parameters are
            // needed.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Coupon", c.ColumnList, null, c.PageSize, c.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 优惠劵搜索
        /// </summary>
        /// <param name="c">优惠劵实体</param>
        /// <returns></returns>
        public DataSet SearchCoupon(Coupon c)
        {
            // groups gathers the parameters in the same order the condition fragments are appended
            // to builder.
            ArrayList groups = new ArrayList();
            builder = new StringBuilder();
            // SerialNum is turned into a string first, and an empty result skips the serial
            // filter. Any other value must match exactly.
            if (!string.IsNullOrEmpty(c.SerialNum.ToString()))
            {
                builder.Append(" and SerialNum =@SerialNum");
                groups.Add(SqlHelper.MakeInParam("@SerialNum", SqlDbType.NVarChar, 50, c.SerialNum));
            }
            // decimal.MinValue means no face value was given. Any other amount must match exactly.
            if (!c.FaceValue.Equals(decimal.MinValue))
            {
                builder.Append(" and FaceValue=@FaceValue");
                groups.Add(SqlHelper.MakeInParam("@FaceValue", SqlDbType.Money, 8, c.FaceValue));
            }
            if (!c.StartTime.Equals(DateTime.MinValue))
            {
                // This matches a one-day window. A StartTime at midnight of a day selects coupons
                // starting from that midnight up to, but not including, the next midnight.
                builder.Append(" and StartTime >=@StartTime and StartTime <dateadd(day,1,@StartTime)");
                groups.Add(SqlHelper.MakeInParam("@StartTime", SqlDbType.SmallDateTime, 8, c.StartTime));
            }
            // DateTime.MinValue means no end time was given, so the end-time condition is left
            // out.
            if (!c.EndTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and EndTime <=@EndTime and EndTime>datediff(day,1,@EndTime)");
                groups.Add(SqlHelper.MakeInParam("@EndTime", SqlDbType.SmallDateTime, 8, c.EndTime));
            }
            // As with SerialNum, an empty string form of UserId skips the owner filter.
            if (!string.IsNullOrEmpty(c.UserId.ToString()))
            {
                builder.Append(" and UserId=@UserId");
                groups.Add(SqlHelper.MakeInParam("@UserId", SqlDbType.NVarChar, 50, c.UserId));
            }
            // A null IsUsed leaves out the used-flag condition.
            if (c.IsUsed != null)
            {
                builder.Append(" and IsUsed=@IsUsed");
                groups.Add(SqlHelper.MakeInParam("@IsUsed", SqlDbType.Bit, 2, c.IsUsed));
            }
            sqlBuilder = new StringBuilder();

            // The " and " fragments become the condition for SqlHelper.SqlBuilder, paged and
            // sorted by AutoId.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Coupon", c.ColumnList, builder.ToString(), c.PageSize, c.PageIndex, "[AutoId]"));
            // The parameter array follows the order the filters were added, so it lines up with
            // the placeholders.
            SqlParameter[] para = (SqlParameter[])groups.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);
        }
        /// <summary>
        /// 使用优惠劵购物
        /// </summary>
        /// <param name="c">优惠劵实体</param>
        /// <returns></returns>
        public int SetCouponInfo(Coupon c)
        {
            builder = new StringBuilder();
            builder.Append("Update MisaZo_Coupon Set ");
            // The coupon must match both serial number and owner. A serial held by another user
            // updates nothing. IsUsed is always set to 1, and Balance takes the caller's new
            // remaining amount.
            builder.Append("[IsUsed]=1,[Balance]=@Balance where [SerialNum]=@SerialNum and [UserId]=@UserId");
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@Balance",SqlDbType.Decimal,8,c.Balance),
                                      SqlHelper.MakeInParam("@SerialNum",SqlDbType.NVarChar,50,c.SerialNum),
                                      SqlHelper.MakeInParam("@UserId",SqlDbType.NVarChar,50,c.UserId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 获取优惠劵
        /// </summary>
        /// <param name="c">优惠劵实体</param>
        /// <returns></returns>
        public DataSet GetCouponBySerialNum(Coupon c)
        {
            builder = new StringBuilder();
            // The condition fragment is fixed, so the only placeholder is @SerialNum. Paging and
            // AutoId order still come from the entity.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Coupon", c.ColumnList, "and [SerialNum]=@SerialNum", c.PageSize, c.PageIndex, "[AutoId]"));
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@SerialNum",SqlDbType.NVarChar,50,c.SerialNum)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 添加优惠劵记录
        /// </summary>
        /// <param name="cl">优惠劵记录实体</param>
        /// <returns></returns>
        public int AddCouponLog(CouponLog cl)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_CouponLog([CouponId],[OrderId],[MemberId],[ConsumeSum],[AddingTime])");
            // The log row links a coupon, an order and a member with the sum spent.
            builder.Append("values(@CouponId,@OrderId,@MemberId,@ConsumeSum,@AddingTime)");
            // AddingTime is taken from DateTime.Now at the moment of the call, not from the log
            // entity.
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@CouponId",SqlDbType.Int,4,cl.CouponId),
                                      SqlHelper.MakeInParam("@OrderId",SqlDbType.NVarChar,50,cl.OrderId),
                                      SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,cl.MemberId),
                                      SqlHelper.MakeInParam("@ConsumeSum",SqlDbType.Money,8,cl.ConsumeSum),
                                      SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,8,DateTime.Now)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 删除优惠劵日志
        /// </summary>
        /// <param name="cl">优惠劵记录实体</param>
        public int DelCouponLog(CouponLog cl)
        {
            builder = new StringBuilder();
            // Only cl.AutoId is used to pick the log row to delete.
            builder.Append("delete from MisaZo_CouponLog where [AutoId]=@AutoId");

            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,cl.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 获取优惠劵记录
        /// </summary>
        /// <param name="cl">优惠劵记录实体</param>
        /// <returns></returns>
        public DataSet GetCouponLog(CouponLog cl)
        {
            builder = new StringBuilder();
            // Pages through every log row with no condition, sorted by AutoId.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_CouponLog", cl.ColumnList, null, cl.PageSize, cl.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
    }
}
