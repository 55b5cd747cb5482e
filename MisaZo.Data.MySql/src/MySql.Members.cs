/*
 * Admin data access for recharge cards and point logs in MisaZo_RechargeCard and MisaZo_PointLog.
 * The single-row methods bind their values with MySqlHelper.MakeInParam and run one statement
 * keyed by [AutoId] or built from the card entity, returning the int from
 * RunParamedSqlReturnAffectedRowNum. The two search methods build a where fragment and a parameter
 * list side by side. They add a condition only when the entity field differs from its unset value,
 * then pass both to MySqlHelper.SqlBuilder with the entity's column list, paging values and
 * SortingName.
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
    using global::MySql.Data.MySqlClient;

    #endregion

    /// <summary>
    /// 后台会员管理：充值卡、积分日志
    /// </summary>
    public partial class MySql
    {
        #region 充值卡
        public int AddRechargeCard(RechargeCard rc)
        {
            // Thirteen values are bound, in the same order as the insert column list; AutoId is
            // not among them.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?CardNum", MySqlDbType.VarChar, 50, rc.CardNum), MySqlHelper.MakeInParam("?CardPwd", MySqlDbType.VarChar, 50, rc.CardPwd), MySqlHelper.MakeInParam("?FaceValue", MySqlDbType.Decimal, 8, rc.FaceValue), MySqlHelper.MakeInParam("?Price", MySqlDbType.Decimal, 8, rc.Price), MySqlHelper.MakeInParam("?DonateNum", MySqlDbType.Int32, 4, rc.DonateNum), MySqlHelper.MakeInParam("?ExpiringDate", MySqlDbType.DateTime, 8, rc.ExpiringDate), MySqlHelper.MakeInParam("?InnerCard", MySqlDbType.Bit, 1, rc.InnerCard), MySqlHelper.MakeInParam("?InnerSale", MySqlDbType.Bit, 1, rc.InnerSale), MySqlHelper.MakeInParam("?Agent", MySqlDbType.VarChar, 50, rc.Agent), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, rc.MemberId), MySqlHelper.MakeInParam("?RelatingProductId", MySqlDbType.VarChar, 50, rc.RelatingProductId), MySqlHelper.MakeInParam("?Unit", MySqlDbType.VarChar, 20, rc.Unit), MySqlHelper.MakeInParam("?Status", MySqlDbType.Int32, 4, rc.Status) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_RechargeCard([CardNum],[CardPwd],[FaceValue],[Price],[DonateNum],[ExpiringDate],[InnerCard],[InnerSale],[Agent],[MemberId],[RelatingProductId],[Unit],[Status]) values(?CardNum,?CardPwd,?FaceValue,?Price,?DonateNum,?ExpiringDate,?InnerCard,?InnerSale,?Agent,?MemberId,?RelatingProductId,?Unit,?Status)", para);
        }

        public int EditRechargeCard(RechargeCard rc)
        {
            // Unlike the insert, MemberId is neither bound nor set here, so editing a card keeps
            // the member it belongs to. The row is chosen by rc.AutoId.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?CardNum", MySqlDbType.VarChar, 50, rc.CardNum), MySqlHelper.MakeInParam("?CardPwd", MySqlDbType.VarChar, 50, rc.CardPwd), MySqlHelper.MakeInParam("?FaceValue", MySqlDbType.Decimal, 8, rc.FaceValue), MySqlHelper.MakeInParam("?Price", MySqlDbType.Decimal, 8, rc.Price), MySqlHelper.MakeInParam("?DonateNum", MySqlDbType.Int32, 4, rc.DonateNum), MySqlHelper.MakeInParam("?ExpiringDate", MySqlDbType.DateTime, 8, rc.ExpiringDate), MySqlHelper.MakeInParam("?InnerCard", MySqlDbType.Bit, 1, rc.InnerCard), MySqlHelper.MakeInParam("?InnerSale", MySqlDbType.Bit, 1, rc.InnerSale), MySqlHelper.MakeInParam("?Agent", MySqlDbType.VarChar, 50, rc.Agent), MySqlHelper.MakeInParam("?RelatingProductId", MySqlDbType.VarChar, 50, rc.RelatingProductId), MySqlHelper.MakeInParam("?Unit", MySqlDbType.VarChar, 20, rc.Unit), MySqlHelper.MakeInParam("?Status", MySqlDbType.Int32, 4, rc.Status), MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, rc.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_RechargeCard set [CardNum]=?CardNum,[CardPwd]=?CardPwd,[FaceValue]=?FaceValue,[Price]=?Price,[DonateNum]=?DonateNum,[ExpiringDate]=?ExpiringDate,[InnerCard]=?InnerCard,[InnerSale]=?InnerSale,[Agent]=?Agent,[RelatingProductId]=?RelatingProductId,[Unit]=?Unit,[Status]=?Status where [AutoId]=?AutoId", para);
        }

        public int DelRechargeCard(int AutoId)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_RechargeCard where [AutoId]=?AutoId", para);
        }

        public DataSet GetRechargeCard(int AutoId)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_RechargeCard where [AutoId]=?AutoId", para);
        }

        /// <summary>
        /// 按卡号(模糊)、面值、类型、状态、过期日期(此日之前)查询；为默认值的条件不参与查询
        /// </summary>
        public DataSet SearchRechargeCard(RechargeCard rc)
        {
            // where collects ' and ...' conditions and arr holds the parameter for each one. They
            // are kept in step so that every placeholder in the fragment has a parameter.
            StringBuilder where = new StringBuilder();
            ArrayList arr = new ArrayList();
            // Only the exact empty string skips this filter. The value is wrapped as '%value%' in
            // SQL, so 'A12' matches any card number containing A12.
            if (rc.CardNum != "")
            {
                where.Append(" and [CardNum] like concat('%',?CardNum,'%')");
                arr.Add(MySqlHelper.MakeInParam("?CardNum", MySqlDbType.VarChar, 50, rc.CardNum));
            }
            // FaceValue 0 and Status 0 count as unset, so neither can be searched for as an actual
            // value of zero.
            if (rc.FaceValue != 0)
            {
                where.Append(" and [FaceValue]=?FaceValue");
                arr.Add(MySqlHelper.MakeInParam("?FaceValue", MySqlDbType.Decimal, 8, rc.FaceValue));
            }
            // InnerCard is nullable: null skips the filter, while both true and false are searched
            // for.
            if (rc.InnerCard.HasValue)
            {
                where.Append(" and [InnerCard]=?InnerCard");
                arr.Add(MySqlHelper.MakeInParam("?InnerCard", MySqlDbType.Bit, 1, rc.InnerCard));
            }
            if (rc.Status != 0)
            {
                where.Append(" and [Status]=?Status");
                arr.Add(MySqlHelper.MakeInParam("?Status", MySqlDbType.Int32, 4, rc.Status));
            }
            // DateTime.MinValue means no expiry filter.
            if (rc.ExpiringDate != DateTime.MinValue)
            {
                where.Append(" and [ExpiringDate]<=?ExpiringDate");
                arr.Add(MySqlHelper.MakeInParam("?ExpiringDate", MySqlDbType.DateTime, 8, rc.ExpiringDate));
            }
            // ArrayList.ToArray with the element type gives a typed MySqlParameter array. The
            // array is empty when no filter was set.
            MySqlParameter[] para = (MySqlParameter[])arr.ToArray(typeof(MySqlParameter));
            // The sort column comes from rc.SortingName, while most list methods in this class fix
            // it to [AutoId] or another column.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_RechargeCard", rc.ColumnList, where.ToString(), rc.PageSize, rc.PageIndex, rc.SortingName), para);
        }
        #endregion

        #region 积分日志
        public DataSet SearchPointLog(PointLog pl)
        {
            StringBuilder where = new StringBuilder();
            ArrayList arr = new ArrayList();
            // MemberId is the only filter and it matches as a substring, so '12' also finds member
            // ids such as '3120'. Only the exact empty string disables it.
            if (pl.MemberId != "")
            {
                where.Append(" and [MemberId] like concat('%',?MemberId,'%')");
                arr.Add(MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, pl.MemberId));
            }
            MySqlParameter[] para = (MySqlParameter[])arr.ToArray(typeof(MySqlParameter));
            // With no filter set, the fragment is an empty string and the parameter array has no
            // items.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_PointLog", pl.ColumnList, where.ToString(), pl.PageSize, pl.PageIndex, pl.SortingName), para);
        }

        public int DelPointLog(int AutoId)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_PointLog where [AutoId]=?AutoId", para);
        }
        #endregion
    }
}
