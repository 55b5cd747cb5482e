/*
 * Coupon storage for the MySql data class. Each method builds one SQL statement in the shared
 * builder field and binds values from a Coupon entity or plain arguments as named MySqlParameter
 * objects. It then hands both to MySqlHelper, which returns either an affected-row count (writes)
 * or a DataSet (reads). Because builder is a field rather than a local, concurrent calls on one
 * instance share it. SearchCoupon assembles its WHERE clause from whichever filters the entity
 * carries.
 */
using System;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
using MisaZo.Entity;


namespace MisaZo.Data
{
    public partial class MySql
    {
        /// <summary>
        /// 添加一张优惠券
        /// </summary>
        /// <param name="c">优惠券实体类</param>
        /// <returns>更新记录数</returns>
        public int AddCoupon(Coupon c)
        {
            // A fresh builder per call keeps text from an earlier statement out of this one.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Coupon([SerialNum],[IsUsed],[StartTime],[EndTime],[UserId],[FaceValue],[Balance],[Remarks],[Languages])values");
            builder.Append("(?SerialNum,?IsUsed,?StartTime,?EndTime,?UserId,?FaceValue,?Balance,?Remarks,?Languages)");
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?SerialNum", MySqlDbType.VarChar,50,c.SerialNum),
                                      MySqlHelper.MakeInParam("?IsUsed", MySqlDbType.Bit, 2, c.IsUsed),
                                      MySqlHelper.MakeInParam("?StartTime", MySqlDbType.Date, 4, c.StartTime),
                                      MySqlHelper.MakeInParam("?EndTime", MySqlDbType.Date, 4, c.EndTime),
                                      MySqlHelper.MakeInParam("?userId", MySqlDbType.VarChar,50,c.UserId),
                                      MySqlHelper.MakeInParam("?FaceValue", MySqlDbType.Decimal, 8, c.FaceValue),
                                      MySqlHelper.MakeInParam("?Balance", MySqlDbType.Decimal, 8, c.Balance),
                                      MySqlHelper.MakeInParam("?Remarks", MySqlDbType.VarChar, 200, c.Remarks),
                                      MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, c.Languages)
                                    };
            // Returns the helper's affected-row count, normally 1 for a single inserted coupon.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 编辑一张优惠券
        /// </summary>
        /// <param name="c">优惠券实体类</param>
        /// <returns>更新记录数</returns>
        public int EditCoupon(Coupon c)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_Coupon Set ");
            // SerialNum and Languages are not in the SET list, so an edit keeps a coupon's serial
            // and language; the row is picked by AutoId, and 0 means no coupon had that id.
            builder.Append("[IsUsed]=?IsUsed,[StartTime]=?StartTime,[EndTime]=?EndTime,[UserId]=?UserId,[FaceValue]=?FaceValue,[Balance]=?Balance,[Remarks]=?Remarks where [AutoId]=?AutoId");
            MySqlParameter[] parm = {
                                      MySqlHelper.MakeInParam("?IsUsed", MySqlDbType.Bit, 2, c.IsUsed),
                                      MySqlHelper.MakeInParam("?StartTime", MySqlDbType.Date, 4, c.StartTime),
                                      MySqlHelper.MakeInParam("?EndTime", MySqlDbType.Date, 4, c.EndTime),
                                      MySqlHelper.MakeInParam("?userId", MySqlDbType.VarChar,50,c.UserId),
                                      MySqlHelper.MakeInParam("?FaceValue", MySqlDbType.Decimal, 8, c.FaceValue),
                                      MySqlHelper.MakeInParam("?Balance", MySqlDbType.Decimal, 8, c.Balance),
                                      MySqlHelper.MakeInParam("?Remarks", MySqlDbType.VarChar, 200, c.Remarks),
                                      MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, c.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 删除一张优惠券
        /// </summary>
        /// <param name="c">优惠券实体类</param>
        /// <returns>更新记录数</returns>
        public int DelCoupon(Coupon c)
        {
            builder = new StringBuilder();
            // Only AutoId is used; every other field of c is ignored.
            builder.Append("delete from MisaZo_Coupon where [AutoId]=?AutoId");
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, c.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 处理订单使用优惠券
        /// </summary>
        /// <returns>更新记录数</returns>
        public int HandleOrderByCoupon(decimal couponOdd,string couponNo,string orderId)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_OrderInfo set ");
            // The discount is subtracted from the order's current totalcost inside the database,
            // and the coupon number is appended to RelatingCoupons with no separator. For example,
            // applying 20 to a total of 150 leaves 130, and "A1" becomes "A1B2" after coupon "B2".
            // Calling this twice subtracts twice, since no earlier use is checked here.
            builder.Append("totalcost=totalcost-?couponvalue ,RelatingCoupons=concat(RelatingCoupons,?couponno) where OrderId=?OrderId");

            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?couponvalue", MySqlDbType.Decimal,8, couponOdd),
                                      MySqlHelper.MakeInParam("?couponno",MySqlDbType.VarChar, 50,couponNo),
                                       MySqlHelper.MakeInParam("?orderid",MySqlDbType.VarChar, 100,orderId) 
                                    };
            // Returns the number of orders changed; 0 means no order had this OrderId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 得到一张优惠券
        /// </summary>
        /// <param name="c">优惠券实体类</param>
        /// <returns>记录集</returns>
        public DataSet GetCoupon(Coupon c)
        {
            builder = new StringBuilder();
            // SqlBuilder makes a paged select of ColumnList using PageSize and PageIndex, ordered
            // by AutoId, with no extra condition because null is passed.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_Coupon", c.ColumnList, null, c.PageSize, c.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 得到所有优惠券信息
        /// </summary>
        /// <param name="Languages">语言类型标识</param>
        /// <returns>记录集</returns>
        public DataSet GetCoupon(string Languages)
        {
            builder = new StringBuilder();
            // Limited to one language, newest AutoId first.
            builder.Append("select * from MisaZo_Coupon where [Languages]=?Languages order by [AutoId] desc");
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        /// <summary>
        /// 得到所有优惠券
        /// </summary>
        /// <returns>记录集</returns>
        public DataSet GetCoupon()
        {
            // Lists coupons of every language, newest AutoId first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Coupon order by [AutoId] desc");
        }

        /// <summary>
        /// 得到所有查询优惠券
        /// </summary>
        /// <param name="c">优惠券实体类</param>
        /// <returns>记录集</returns>
        public DataSet SearchCoupon(Coupon c)
        {
            // Parameters are gathered in step with the optional clauses, so each placeholder
            // appended has exactly one parameter; the language condition is always present.
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            builder = new StringBuilder();
            builder.Append("select " + c.ColumnList + " from MisaZo_Coupon where Languages = ?Languages");
            al.Add(MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, c.Languages));

            if (!string.IsNullOrEmpty(c.SerialNum.ToString())) //SerialNum
            {
                // SerialNum is matched as a substring, so "12" finds "A123" as well as "120".
                builder.Append(" and SerialNum like concat('%',?SerialNum,'%')");
                al.Add(MySqlHelper.MakeInParam("?SerialNum", MySqlDbType.VarChar, 50, c.SerialNum));
            }
            // A FaceValue of -1 means no face-value filter, so a coupon worth exactly -1 cannot be
            // searched for.
            if (c.FaceValue != decimal.Parse("-1")) //FaceValue
            {
                builder.Append(" and FaceValue=?FaceValue");
                al.Add(MySqlHelper.MakeInParam("?FaceValue", MySqlDbType.Decimal, 8, c.FaceValue));
            }
            // DateTime.MinValue means the caller set no start date, so the lower bound is left
            // out.
            if (c.StartTime != DateTime.MinValue) //StartTime
            {
                builder.Append(" and StartTime >=?StartTime");
                al.Add(MySqlHelper.MakeInParam("?StartTime", MySqlDbType.Date, 8, c.StartTime));
            }
            // With both bounds set, only coupons lying wholly inside the window match: a window
            // from day 1 to day 31 finds a coupon running day 5 to day 20 but not one running day
            // 5 to day 40.
            if (c.EndTime != DateTime.MinValue) //EndTime
            {
                builder.Append(" and EndTime <=?EndTime");
                al.Add(MySqlHelper.MakeInParam("?EndTime", MySqlDbType.Date, 8, c.EndTime));
            }
            // UserId is an exact match, unlike the substring match on SerialNum.
            if (!string.IsNullOrEmpty(c.UserId.ToString())) //UserId
            {
                builder.Append(" and UserId=?UserId");
                al.Add(MySqlHelper.MakeInParam("?UserId", MySqlDbType.VarChar, 50, c.UserId));
            }
            if (c.IsUsed != null) // IsUsed
            {
                builder.Append(" and IsUsed=@IsUsed");
                al.Add(MySqlHelper.MakeInParam("@IsUsed", MySqlDbType.Bit, 2, c.IsUsed));
            }

            // The list becomes a typed array because the helper takes MySqlParameter[].
            MySqlParameter[] parm = (MySqlParameter[])al.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        /// <summary>
        /// 添加优惠券的时候需要修改优惠券的信息。
        /// </summary>
        /// <param name="c">实体类</param>
        /// <returns>更新记录数</returns>
        public int SetCouponInfo(Coupon c)
        {
            builder = new StringBuilder();
            builder.Append("Update MisaZo_Coupon Set ");
            // Marks the coupon used and overwrites Balance with the value the caller computed,
            // e.g. 20 left after spending 30 of 50. The row must match both serial and user, so 0
            // means this user holds no coupon with that serial.
            builder.Append("[IsUsed]=1,[Balance]=?Balance where [SerialNum]=?SerialNum and [UserId]=?UserId");
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?Balance", MySqlDbType.Decimal, 8, c.Balance),
                                        MySqlHelper.MakeInParam("?SerialNum", MySqlDbType.VarChar, 50, c.SerialNum),
                                        MySqlHelper.MakeInParam("?UserId", MySqlDbType.VarChar, 50, c.UserId)
                                    };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 通过优惠券序列号查询优惠券
        /// </summary>
        public DataSet GetCouponBySerialNum(Coupon c)
        {
            builder = new StringBuilder();
            // Matches the serial across all users and languages, so more than one row comes back
            // if the serial is stored more than once.
            builder.Append("Select * from MisaZo_Coupon Where [SerialNum]=?SerialNum");
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?SerialNum", MySqlDbType.VarChar, 50, c.SerialNum)
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }
    }
}
