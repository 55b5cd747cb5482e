/*
 * Handles the consumption-record table: it inserts a record, changes its sum, deletes it, reads
 * one by id, pages through all records and runs a filtered, paged search. Each method rebuilds the
 * shared builder field, writes one SQL statement and runs it through SqlHelper with parameters
 * from SqlHelper.MakeInParam. Search collects optional conditions and their parameters side by
 * side, then hands the condition text to SqlHelper.SqlBuilder for paging sorted by AutoId.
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
    /// Sqlserver数据库访问类 消费记录模块
    /// </summary>
    public partial class SqlServer : IDataProvider
    {
        /// <summary>
        /// 添加消费记录
        /// </summary>
        /// <param name="cr">消费实体</param>
        /// <returns></returns>
        public int AddConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            // Four columns are written: member, order, sum and time. AutoId is not supplied here.
            builder.Append("insert into MisaZo_ConsumeRecord([MemberId],[OrderId],[ConsumeSum],[OccuringTime])values(");
            builder.Append("@MemberId,@OrderId,@ConsumeSum,@OccuringTime)");
            // The parameter order follows the value list above. OccuringTime is sent as
            // SmallDateTime.
            SqlParameter[] para = { 
                                   SqlHelper.MakeInParam("@MemberId",SqlDbType.Int,4,cr.MemberId),
                                   SqlHelper.MakeInParam("@OrderId",SqlDbType.Int,4,cr.OrderId),
                                   SqlHelper.MakeInParam("@ConsumeSum",SqlDbType.Money,8,cr.ConsumeSum),
                                   SqlHelper.MakeInParam("@OccuringTime",SqlDbType.SmallDateTime,4,cr.OccuringTime)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 修改消费记录
        /// </summary>
        /// <param name="cr">消费实体</param>
        public int EditConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_ConsumeRecord Set ");
            // Only ConsumeSum is changed. Member, order and time stay as they were, and the row is
            // found by AutoId alone.
            builder.Append("[ConsumeSum]=@ConsumeSum where [AutoId]=@AutoId");
            SqlParameter[] para = { 
                                   SqlHelper.MakeInParam("@ConsumeSum",SqlDbType.Money,8,cr.ConsumeSum),
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,cr.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 删除消费记录
        /// </summary>
        /// <param name="cr">消费实体</param>
        public int DelConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            // Only cr.AutoId is read. If no row has that id, nothing is removed.
            builder.Append("delete from MisaZo_ConsumeRecord where [AutoId]=@AutoId");
            SqlParameter[] para = { 
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,cr.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 获取消费记录信息 
        /// </summary>
        /// <param name="AutoId">自动Id</param>
        public DataSet GetConsumeRecord(int AutoId)
        {
            builder = new StringBuilder();
            // No language or other filter is applied, so any record with this AutoId is returned.
            builder.Append("select * from MisaZo_ConsumeRecord where [AutoId]=@AutoId");
            SqlParameter[] para = { 
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 获取消费记录信息 
        /// </summary>
        public DataSet GetConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            // No condition is passed, so the page covers every record sorted by AutoId. The
            // statement has no placeholders, so RunSqlGetDataSet is used.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_ConsumeRecord", cr.ColumList, null, cr.PageSize, cr.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 搜索消费记录信息
        /// </summary>
        /// <param name="cr">消费实体</param>
        /// <returns></returns>
        public DataSet SearchConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            ArrayList groups = new ArrayList();
            // A null MemberId leaves out the member condition.
            if (cr.MemberId != null)
            {
                builder.Append(" and MemberId =@MemberId");
                groups.Add(SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, cr.MemberId));
            }
            // decimal.MinValue marks the sum as not set. Any other value, including 0, adds an
            // exact-equality condition.
            if (!cr.ConsumeSum.Equals(decimal.MinValue))
            {
                builder.Append(" and [ConsumeSum]=@ConsumeSum");
                groups.Add(SqlHelper.MakeInParam("@ConsumeSum", SqlDbType.Money, 8, cr.ConsumeSum));
            }
            // DateTime.MinValue marks the time as not set. Any other value must match the stored
            // time exactly, not just the same day.
            if (!cr.OccuringTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [OccuringTime] = @OccuringTime");
                groups.Add(SqlHelper.MakeInParam("@OccuringTime", SqlDbType.SmallDateTime, 8, cr.OccuringTime));
            }
            // A null OrderId skips the order filter. Any other value must match exactly.
            if (cr.OrderId != null)
            {
                builder.Append(" and [OrderId]=@OrderId");
                groups.Add(SqlHelper.MakeInParam("@OrderId", SqlDbType.NVarChar, 50, cr.OrderId));
            }
            sqlBuilder = new StringBuilder();
            // The collected " and " fragments become the condition for SqlHelper.SqlBuilder, paged
            // and sorted by AutoId.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_ConsumeRecord", cr.ColumList, builder.ToString(), cr.PageSize, cr.PageIndex, "[AutoId]"));
            // The parameter array is built from groups in the order the filters were added,
            // matching the placeholders in the condition.
            SqlParameter[] para = (SqlParameter[])groups.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);
        }

    }
}
