/*
 * Handles recharge cards and point logs for back-office member management. Cards are inserted,
 * updated, deleted and loaded by AutoId. SearchRechargeCard builds a paged query from whichever
 * filters differ from their defaults. Point logs can be searched by member and deleted. Every
 * parameter array lists its values in placeholder order, as OLE DB binds by position.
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
    using System.Data.OleDb;

    #endregion

    /// <summary>
    /// 后台会员管理：充值卡、积分日志
    /// </summary>
    public partial class Access
    {
        #region 充值卡
        /// <summary>
        /// Inserts a card with all thirteen fields from rc, including the owning MemberId; AutoId
        /// is left to the database.
        /// </summary>
        public int AddRechargeCard(RechargeCard rc)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@CardNum", OleDbType.VarChar, 50, rc.CardNum), AccessHelper.MakeInParam("@CardPwd", OleDbType.VarChar, 50, rc.CardPwd), AccessHelper.MakeInParam("@FaceValue", OleDbType.Currency, 8, rc.FaceValue), AccessHelper.MakeInParam("@Price", OleDbType.Currency, 8, rc.Price), AccessHelper.MakeInParam("@DonateNum", OleDbType.Integer, 4, rc.DonateNum), AccessHelper.MakeInParam("@ExpiringDate", OleDbType.Date, 8, rc.ExpiringDate), AccessHelper.MakeInParam("@InnerCard", OleDbType.Boolean, 1, rc.InnerCard), AccessHelper.MakeInParam("@InnerSale", OleDbType.Boolean, 1, rc.InnerSale), AccessHelper.MakeInParam("@Agent", OleDbType.VarChar, 50, rc.Agent), AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, rc.MemberId), AccessHelper.MakeInParam("@RelatingProductId", OleDbType.VarChar, 50, rc.RelatingProductId), AccessHelper.MakeInParam("@Unit", OleDbType.VarChar, 20, rc.Unit), AccessHelper.MakeInParam("@Status", OleDbType.Integer, 4, rc.Status) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_RechargeCard([CardNum],[CardPwd],[FaceValue],[Price],[DonateNum],[ExpiringDate],[InnerCard],[InnerSale],[Agent],[MemberId],[RelatingProductId],[Unit],[Status]) values(@CardNum,@CardPwd,@FaceValue,@Price,@DonateNum,@ExpiringDate,@InnerCard,@InnerSale,@Agent,@MemberId,@RelatingProductId,@Unit,@Status)", para);
        }

        public int EditRechargeCard(RechargeCard rc)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@CardNum", OleDbType.VarChar, 50, rc.CardNum), AccessHelper.MakeInParam("@CardPwd", OleDbType.VarChar, 50, rc.CardPwd), AccessHelper.MakeInParam("@FaceValue", OleDbType.Currency, 8, rc.FaceValue), AccessHelper.MakeInParam("@Price", OleDbType.Currency, 8, rc.Price), AccessHelper.MakeInParam("@DonateNum", OleDbType.Integer, 4, rc.DonateNum), AccessHelper.MakeInParam("@ExpiringDate", OleDbType.Date, 8, rc.ExpiringDate), AccessHelper.MakeInParam("@InnerCard", OleDbType.Boolean, 1, rc.InnerCard), AccessHelper.MakeInParam("@InnerSale", OleDbType.Boolean, 1, rc.InnerSale), AccessHelper.MakeInParam("@Agent", OleDbType.VarChar, 50, rc.Agent), AccessHelper.MakeInParam("@RelatingProductId", OleDbType.VarChar, 50, rc.RelatingProductId), AccessHelper.MakeInParam("@Unit", OleDbType.VarChar, 20, rc.Unit), AccessHelper.MakeInParam("@Status", OleDbType.Integer, 4, rc.Status), AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, rc.AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_RechargeCard set [CardNum]=@CardNum,[CardPwd]=@CardPwd,[FaceValue]=@FaceValue,[Price]=@Price,[DonateNum]=@DonateNum,[ExpiringDate]=@ExpiringDate,[InnerCard]=@InnerCard,[InnerSale]=@InnerSale,[Agent]=@Agent,[RelatingProductId]=@RelatingProductId,[Unit]=@Unit,[Status]=@Status where [AutoId]=@AutoId", para);
        }

        public int DelRechargeCard(int AutoId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_RechargeCard where [AutoId]=@AutoId", para);
        }

        public DataSet GetRechargeCard(int AutoId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_RechargeCard where [AutoId]=@AutoId", para);
        }

        /// <summary>
        /// 按卡号(模糊)、面值、类型、状态、过期日期(此日之前)查询；为默认值的条件不参与查询
        /// </summary>
        public DataSet SearchRechargeCard(RechargeCard rc)
        {
            // Each filter that is set appends one ' and ...' clause and one parameter in the same
            // step, so clauses and parameters stay in matching order.
            StringBuilder where = new StringBuilder();
            ArrayList arr = new ArrayList();
            // The card number is matched anywhere within [CardNum]; only an exact "" skips this
            // filter.
            if (rc.CardNum != "")
            {
                where.Append(" and [CardNum] like '%'+@CardNum+'%'");
                arr.Add(AccessHelper.MakeInParam("@CardNum", OleDbType.VarChar, 50, rc.CardNum));
            }
            // FaceValue 0 and Status 0 both mean no filter, so cards whose face value or status is
            // 0 cannot be selected on that value.
            if (rc.FaceValue != 0)
            {
                where.Append(" and [FaceValue]=@FaceValue");
                arr.Add(AccessHelper.MakeInParam("@FaceValue", OleDbType.Currency, 8, rc.FaceValue));
            }
            // InnerCard is nullable: null leaves it out, while true or false filters on it.
            if (rc.InnerCard.HasValue)
            {
                where.Append(" and [InnerCard]=@InnerCard");
                arr.Add(AccessHelper.MakeInParam("@InnerCard", OleDbType.Boolean, 1, rc.InnerCard));
            }
            if (rc.Status != 0)
            {
                where.Append(" and [Status]=@Status");
                arr.Add(AccessHelper.MakeInParam("@Status", OleDbType.Integer, 4, rc.Status));
            }
            // The limit is inclusive, so cards expiring at or before the given moment match.
            if (rc.ExpiringDate != DateTime.MinValue)
            {
                where.Append(" and [ExpiringDate]<=@ExpiringDate");
                arr.Add(AccessHelper.MakeInParam("@ExpiringDate", OleDbType.Date, 8, rc.ExpiringDate));
            }
            OleDbParameter[] para = (OleDbParameter[])arr.ToArray(typeof(OleDbParameter));
            // Example: FaceValue 50 and Status 2, with every other filter at its default, give '
            // and [FaceValue]=@FaceValue and [Status]=@Status' and two parameters in that order.
            // All defaults give an empty condition and no parameters.
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_RechargeCard", rc.ColumnList, where.ToString(), rc.PageSize, rc.PageIndex, rc.SortingName), para);
        }
        #endregion

        #region 积分日志
        public DataSet SearchPointLog(PointLog pl)
        {
            StringBuilder where = new StringBuilder();
            ArrayList arr = new ArrayList();
            // MemberId is matched as a substring, so "ab" finds the logs of any member id
            // containing it; "" lists every log.
            if (pl.MemberId != "")
            {
                where.Append(" and [MemberId] like '%'+@MemberId+'%'");
                arr.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, pl.MemberId));
            }
            OleDbParameter[] para = (OleDbParameter[])arr.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_PointLog", pl.ColumnList, where.ToString(), pl.PageSize, pl.PageIndex, pl.SortingName), para);
        }

        /// <summary>
        /// Removes one point log entry and returns 0 if the AutoId is unknown.
        /// </summary>
        public int DelPointLog(int AutoId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_PointLog where [AutoId]=@AutoId", para);
        }
        #endregion
    }
}
