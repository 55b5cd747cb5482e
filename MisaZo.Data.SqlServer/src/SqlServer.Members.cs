/*
 * Admin queries for recharge cards and point logs. The single-row add, edit, fetch and delete
 * methods bind every value as a typed parameter and return either the affected row count or a
 * DataSet. The two search methods build a where fragment and a parameter list side by side. They
 * add a clause and its parameter together, and only for criteria that are set. Both are then
 * handed to SqlHelper.SqlBuilder along with the entity's column list, paging and sort name.
 */
namespace MisaZo.Data
{
    #region 导入

    using System;
    using System.Collections;
    using System.Data;
    using System.Text;

    using MisaZo.Common;
    using MisaZo.Entity;
    using System.Data.SqlClient;

    #endregion

    /// <summary>
    /// 后台会员管理：充值卡、积分日志
    /// </summary>
    public partial class SqlServer
    {
        #region 充值卡
        public int AddRechargeCard(RechargeCard rc)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@CardNum", SqlDbType.NVarChar, 50, rc.CardNum), SqlHelper.MakeInParam("@CardPwd", SqlDbType.NVarChar, 50, rc.CardPwd), SqlHelper.MakeInParam("@FaceValue", SqlDbType.Money, 8, rc.FaceValue), SqlHelper.MakeInParam("@Price", SqlDbType.Money, 8, rc.Price), SqlHelper.MakeInParam("@DonateNum", SqlDbType.Int, 4, rc.DonateNum), SqlHelper.MakeInParam("@ExpiringDate", SqlDbType.DateTime, 8, rc.ExpiringDate), SqlHelper.MakeInParam("@InnerCard", SqlDbType.Bit, 1, rc.InnerCard), SqlHelper.MakeInParam("@InnerSale", SqlDbType.Bit, 1, rc.InnerSale), SqlHelper.MakeInParam("@Agent", SqlDbType.NVarChar, 50, rc.Agent), SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, rc.MemberId), SqlHelper.MakeInParam("@RelatingProductId", SqlDbType.NVarChar, 50, rc.RelatingProductId), SqlHelper.MakeInParam("@Unit", SqlDbType.NVarChar, 20, rc.Unit), SqlHelper.MakeInParam("@Status", SqlDbType.Int, 4, rc.Status) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_RechargeCard([CardNum],[CardPwd],[FaceValue],[Price],[DonateNum],[ExpiringDate],[InnerCard],[InnerSale],[Agent],[MemberId],[RelatingProductId],[Unit],[Status]) values(@CardNum,@CardPwd,@FaceValue,@Price,@DonateNum,@ExpiringDate,@InnerCard,@InnerSale,@Agent,@MemberId,@RelatingProductId,@Unit,@Status)", para);
        }

        /// <summary>
        /// The update writes every card field except MemberId, so the member stored at insert time
        /// is kept; the row is matched by AutoId, and 0 comes back when none matches.
        /// </summary>
        public int EditRechargeCard(RechargeCard rc)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@CardNum", SqlDbType.NVarChar, 50, rc.CardNum), SqlHelper.MakeInParam("@CardPwd", SqlDbType.NVarChar, 50, rc.CardPwd), SqlHelper.MakeInParam("@FaceValue", SqlDbType.Money, 8, rc.FaceValue), SqlHelper.MakeInParam("@Price", SqlDbType.Money, 8, rc.Price), SqlHelper.MakeInParam("@DonateNum", SqlDbType.Int, 4, rc.DonateNum), SqlHelper.MakeInParam("@ExpiringDate", SqlDbType.DateTime, 8, rc.ExpiringDate), SqlHelper.MakeInParam("@InnerCard", SqlDbType.Bit, 1, rc.InnerCard), SqlHelper.MakeInParam("@InnerSale", SqlDbType.Bit, 1, rc.InnerSale), SqlHelper.MakeInParam("@Agent", SqlDbType.NVarChar, 50, rc.Agent), SqlHelper.MakeInParam("@RelatingProductId", SqlDbType.NVarChar, 50, rc.RelatingProductId), SqlHelper.MakeInParam("@Unit", SqlDbType.NVarChar, 20, rc.Unit), SqlHelper.MakeInParam("@Status", SqlDbType.Int, 4, rc.Status), SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, rc.AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_RechargeCard set [CardNum]=@CardNum,[CardPwd]=@CardPwd,[FaceValue]=@FaceValue,[Price]=@Price,[DonateNum]=@DonateNum,[ExpiringDate]=@ExpiringDate,[InnerCard]=@InnerCard,[InnerSale]=@InnerSale,[Agent]=@Agent,[RelatingProductId]=@RelatingProductId,[Unit]=@Unit,[Status]=@Status where [AutoId]=@AutoId", para);
        }

        public int DelRechargeCard(int AutoId)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_RechargeCard where [AutoId]=@AutoId", para);
        }

        public DataSet GetRechargeCard(int AutoId)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_RechargeCard where [AutoId]=@AutoId", para);
        }

        /// <summary>
        /// 按卡号(模糊)、面值、类型、状态、过期日期(此日之前)查询；为默认值的条件不参与查询
        /// </summary>
        public DataSet SearchRechargeCard(RechargeCard rc)
        {
            // Each clause starts with " and " and is added together with its parameter, so the SQL
            // text and the parameter list always name the same placeholders. Example: CardNum "88"
            // and Status 2, with the other criteria at their defaults, give " and [CardNum] like
            // '%'+@CardNum+'%' and [Status]=@Status" with exactly two parameters. With no criteria
            // set, the fragment is empty and the parameter array has no elements.
            StringBuilder where = new StringBuilder();
            ArrayList arr = new ArrayList();
            // This is a substring match: the % signs are joined around the parameter inside the
            // SQL, so "88" finds "A8812".
            if (rc.CardNum != "")
            {
                where.Append(" and [CardNum] like '%'+@CardNum+'%'");
                arr.Add(SqlHelper.MakeInParam("@CardNum", SqlDbType.NVarChar, 50, rc.CardNum));
            }
            // A face value of 0 means no filter, so cards with face value 0 cannot be picked out
            // by this criterion; Status below works the same way.
            if (rc.FaceValue != 0)
            {
                where.Append(" and [FaceValue]=@FaceValue");
                arr.Add(SqlHelper.MakeInParam("@FaceValue", SqlDbType.Money, 8, rc.FaceValue));
            }
            // InnerCard is nullable: null skips the filter, while true or false each select rows
            // with that value.
            if (rc.InnerCard.HasValue)
            {
                where.Append(" and [InnerCard]=@InnerCard");
                arr.Add(SqlHelper.MakeInParam("@InnerCard", SqlDbType.Bit, 1, rc.InnerCard));
            }
            if (rc.Status != 0)
            {
                where.Append(" and [Status]=@Status");
                arr.Add(SqlHelper.MakeInParam("@Status", SqlDbType.Int, 4, rc.Status));
            }
            // DateTime.MinValue means no date filter; any other date keeps cards that expire on or
            // before it, including those expiring at exactly that moment.
            if (rc.ExpiringDate != DateTime.MinValue)
            {
                where.Append(" and [ExpiringDate]<=@ExpiringDate");
                arr.Add(SqlHelper.MakeInParam("@ExpiringDate", SqlDbType.DateTime, 8, rc.ExpiringDate));
            }
            // ArrayList.ToArray with the element type gives the typed SqlParameter[] that the
            // helper takes.
            SqlParameter[] para = (SqlParameter[])arr.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_RechargeCard", rc.ColumnList, where.ToString(), rc.PageSize, rc.PageIndex, rc.SortingName), para);
        }
        #endregion

        #region 积分日志
        public DataSet SearchPointLog(PointLog pl)
        {
            StringBuilder where = new StringBuilder();
            ArrayList arr = new ArrayList();
            // Only the member id can narrow the log, and it matches by substring; an empty id
            // lists all logs, paged and sorted as the PointLog asks.
            if (pl.MemberId != "")
            {
                where.Append(" and [MemberId] like '%'+@MemberId+'%'");
                arr.Add(SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, pl.MemberId));
            }
            SqlParameter[] para = (SqlParameter[])arr.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_PointLog", pl.ColumnList, where.ToString(), pl.PageSize, pl.PageIndex, pl.SortingName), para);
        }

        public int DelPointLog(int AutoId)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_PointLog where [AutoId]=@AutoId", para);
        }
        #endregion
    }
}
