/*
 * Maps ConsumeRecord entities onto the MisaZo_ConsumeRecord table in the same way as the other
 * parts of this class: SQL text with ?-named placeholders plus a MySqlParameter array, run through
 * MySqlHelper for a row count or a DataSet. An edit changes only ConsumeSum, for the row with the
 * given AutoId. The search method builds a condition string of " and ..." clauses and hands it,
 * with the paging settings, to MySqlHelper.SqlBuilder. It treats a null string, a ConsumeSum of -1
 * and DateTime.MinValue as meaning no filter.
 */
using System;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class MySql
    {
        /// <summary>
        /// 添加一条会员消费信息
        /// </summary>
        /// <param name="cr">消费实体类</param>
        /// <returns>存储记录数</returns>
        public int AddConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_ConsumeRecord([MemberId],[OrderId],[ConsumeSum],[OccuringTime])values(");
            builder.Append("?MemberId,?OrderId,?ConsumeSum,?OccuringTime)");
            // MemberId and OrderId are bound as VarChar, ConsumeSum as Decimal and OccuringTime as
            // Date.
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar,50,cr.MemberId),
                                        MySqlHelper.MakeInParam("?OrderId", MySqlDbType.VarChar, 50, cr.OrderId),
                                        MySqlHelper.MakeInParam("?ConsumeSum", MySqlDbType.Decimal, 8, cr.ConsumeSum),
                                        MySqlHelper.MakeInParam("?OccuringTime", MySqlDbType.Date, 4, cr.OccuringTime)
                                    };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 编辑一条会员消费信息
        /// </summary>
        /// <param name="cr">消费实体类</param>
        /// <returns>更新记录数</returns>
        public int EditConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            // Only ConsumeSum can change; the MemberId, OrderId and OccuringTime of an existing
            // record stay as stored.
            builder.Append("update MisaZo_ConsumeRecord Set [ConsumeSum]=?ConsumeSum where [AutoId]=?AutoId");
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?ConsumeSum", MySqlDbType.Decimal,8,cr.ConsumeSum),
                                      MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, cr.AutoId)
                                    };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 删除一条会员消费信息
        /// </summary>
        /// <param name="cr">消费实体类</param>
        /// <returns>删除记录数</returns>
        public int DelConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            // The record is found by AutoId alone; 0 is returned when no row has that AutoId.
            builder.Append("delete from MisaZo_ConsumeRecord where [AutoId]=?AutoId");
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32,4,cr.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 得到一条会员消费信息
        /// </summary>
        /// <param name="cr">消费实体类</param>
        /// <returns>记录集</returns>
        public DataSet GetConsumeRecord(ConsumeRecord cr)
        {
            // The entity property read here is ColumList. As in the advertisement version, no
            // condition is given, and the page is ordered by [AutoId].
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ConsumeRecord", cr.ColumList, null, cr.PageSize, cr.PageIndex, "[AutoId]"));
        }

        /// <summary>
        /// 得到所有会员消费信息
        /// </summary>
        /// <returns>记录集</returns>
        public DataSet GetConsumeRecord()
        {
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_ConsumeRecord order by [AutoId] desc");
        }



        /// <summary>
        /// 得到所有消费信息 
        /// </summary>
        /// <param name="Languages">语言类型标识</param>
        /// <returns>记录集</returns>
        public DataSet GetConsumeRecord(string Languages)
        {
            builder = new StringBuilder();
            // Filters on the Languages column of MisaZo_ConsumeRecord and lists the highest AutoId
            // first.
            builder.Append("select * from MisaZo_ConsumeRecord where [Languages]=?Languages order by [AutoId] desc");
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        /// <summary>
        /// 得到所有的消费列表
        /// </summary>
        /// <param name="cr">消费实体类</param>
        /// <returns>装着消费列表的DataSet</returns>
        public DataSet SearchConsumeRecord(ConsumeRecord cr)
        {
            // Here builder collects only condition fragments, not a full statement; each fragment
            // starts with " and ", and the result is passed to SqlBuilder as its condition
            // argument.
            builder = new StringBuilder();
            System.Collections.ArrayList al = new System.Collections.ArrayList();

            if (cr.MemberId != null)//会员编号
            {
                builder.Append(" and MemberId =?MemberId");
                al.Add(MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, cr.MemberId));
            }

            // -1 means any amount, so an amount of exactly -1 cannot be searched for;
            // decimal.Parse("-1") gives the same value as -1m.
            if (cr.ConsumeSum != decimal.Parse("-1")) //消费金额
            {
                builder.Append(" and [ConsumeSum]=?ConsumeSum");
                al.Add(MySqlHelper.MakeInParam("?ConsumeSum", MySqlDbType.Decimal, 8, cr.ConsumeSum));
            }
            // DateTime.MinValue, the default for an unset DateTime, means any date.
            if (cr.OccuringTime != DateTime.MinValue) //消费时间
            {
                builder.Append(" and [OccuringTime] = ?OccuringTime");
                al.Add(MySqlHelper.MakeInParam("?OccuringTime", MySqlDbType.Date, 8, cr.OccuringTime));
            }
            if (cr.OrderId != null)//订单编号
            {
                builder.Append(" and [OrderId]=?OrderId");
                al.Add(MySqlHelper.MakeInParam("?OrderId", MySqlDbType.VarChar, 50, cr.OrderId));
            }
  
            MySqlParameter[] parm = (MySqlParameter[])al.ToArray(typeof(MySqlParameter));
            // Example: MemberId "M1", ConsumeSum -1, OccuringTime MinValue and OrderId null give
            // the condition " and MemberId =?MemberId" with one parameter; with no filters set,
            // the condition is empty and the array has zero elements.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ConsumeRecord", cr.ColumList, builder.ToString(), cr.PageSize, cr.PageIndex, "[AutoId]"), parm);
        }
    }
}
