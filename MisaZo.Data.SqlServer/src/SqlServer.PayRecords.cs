/*
 * Maps site configuration, pay records, picture sizes and watermark settings onto SQL Server
 * tables. Each method builds one SQL statement, binds the entity's properties as typed parameters
 * through SqlHelper, and returns either the affected-row count or a DataSet. The settings tables
 * are keyed by the Languages value, while pay records are keyed by AutoId. Paged reads pass a
 * table name, a column list, an optional " and ..." condition, a page size, a page index and a
 * column argument to SqlHelper.SqlBuilder. Every method reassigns the class field builder before
 * appending, so text from an earlier call never carries into the next statement.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class SqlServer : IDataProvider
    {

        #region ConfigController

        #region AllEditConfigController
        /// <summary>
        /// 修改系统整体设置
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        public int EditConfigController(ConfigController cc)
        {
            // Each @name in the SET list is matched to an entry of Paras by name, not by position.
            // The order of the array below therefore does not have to follow the column order, but
            // every placeholder needs an entry with the same name.
            builder = new StringBuilder();
            builder.Append("update MisaZo_ConfigController set [IsRecommendOpen]=@IsRecommendOpen,[RecommendedPointNum]=@RecommendedPointNum,[IsPromotionOpen]=@IsPromotionOpen,");
            builder.Append("[PromotionPointNum]=@PromotionPointNum,[IsAutoUpdating]=@IsAutoUpdating,[IsNeedEnroll]=@IsNeedEnroll,[IsMustVerify]=@IsMustVerify,[IsShowShopNotice]=@IsShowShopNotice,");
            builder.Append("[IsMagazineSubscribeOpen]=@IsMagazineSubscribeOpen,[SubscribeConfirm]=@SubscribeConfirm,[UnsubscribeConfirmOpen]=@UnsubscribeConfirmOpen,[UnsubscribeType]=@UnsubscribeType,");
            builder.Append("[VoteSystemOpen]=@VoteSystemOpen,[InvoiceOpen]=@InvoiceOpen,[ReceivingTime]=@ReceivingTime,[CouponOpen]=@CouponOpen,[UserUpgradeOpen]=@UserUpgradeOpen,[PointConversionOpen]=@PointConversionOpen,");
            builder.Append("[DepositsConversionOpen]=@DepositsConversionOpen,[UserPaymentOpen]=@UserPaymentOpen,[UserPaymentTime]=@UserPaymentTime,[UIRightClickOpen]=@UIRightClickOpen,[LoginMistakeLimitsOpen]=@LoginMistakeLimitsOpen,");
            // The column [FriendsLinkOpen] is fed by the placeholder @FriendLinkOpen, without the
            // s, and the array binds that name from cc.FriendsLinkOpen. Renaming only one side
            // leaves the placeholder without a value and the statement fails.
            builder.Append("[FriendsLinkOpen]=@FriendLinkOpen,[TransferToShopPageOpen]=@TransferToShopPageOpen,[ReceivingAddCeiling]=@ReceivingAddCeiling,[MemberupgradePattern]=@MemberupgradePattern,[CommentOpen]=@CommentOpen,");
            // The WHERE on [Languages] makes the configuration a per-language row. Every row whose
            // language equals cc.Languages is overwritten. When no row matches, nothing is
            // inserted and the method returns 0.
            builder.Append("[MessageLeavingOpen]=@MessageLeavingOpen,[IsSiteOpen]=@IsSiteOpen,[CloseReason]=@CloseReason where [Languages]=@Languages");
            // Flags such as ReceivingTime and UnsubscribeType are bound as Bit, so they hold
            // on/off values. UserPaymentTime, ReceivingAddCeiling and the two point counts are
            // bound as Int. CloseReason is the only free-text value in the set.
            SqlParameter[] Paras = {
                SqlHelper.MakeInParam("@IsRecommendOpen",        SqlDbType.Bit,          2,      cc.IsRecommendOpen),
                SqlHelper.MakeInParam("@RecommendedPointNum",    SqlDbType.Int,          4,      cc.RecommendedPointNum),
                SqlHelper.MakeInParam("@IsPromotionOpen",        SqlDbType.Bit,          2,      cc.IsPromotionOpen),
                SqlHelper.MakeInParam("@PromotionPointNum",      SqlDbType.Int,          4,      cc.PromotionPointNum),                
                SqlHelper.MakeInParam("@IsAutoUpdating",         SqlDbType.Bit,          2,      cc.IsAutoUpdating),
                SqlHelper.MakeInParam("@IsNeedEnroll",           SqlDbType.Bit,          2,      cc.IsNeedEnroll),
                SqlHelper.MakeInParam("@IsMustVerify",           SqlDbType.Bit,          2,      cc.IsMustVerify),
                SqlHelper.MakeInParam("@IsShowShopNotice",       SqlDbType.Bit,          2,      cc.IsShowShopNotice),
                SqlHelper.MakeInParam("@IsMagazineSubscribeOpen",SqlDbType.Bit,          2,      cc.IsMagazineSubscribeOpen),
                SqlHelper.MakeInParam("@SubscribeConfirm",       SqlDbType.Bit,          2,      cc.SubscribeConfirm),
                SqlHelper.MakeInParam("@UnsubscribeConfirmOpen", SqlDbType.Bit,          2,      cc.UnsubscribeConfirmOpen),
                SqlHelper.MakeInParam("@UnsubscribeType",        SqlDbType.Bit,          2,      cc.UnsubscribeType),
                SqlHelper.MakeInParam("@VoteSystemOpen",         SqlDbType.Bit,          2,      cc.VoteSystemOpen),
                SqlHelper.MakeInParam("@InvoiceOpen",            SqlDbType.Bit,          2,      cc.InvoiceOpen),
                SqlHelper.MakeInParam("@ReceivingTime",          SqlDbType.Bit,          2,      cc.ReceivingTime),
                SqlHelper.MakeInParam("@CouponOpen",             SqlDbType.Bit,          2,      cc.CouponOpen),
                SqlHelper.MakeInParam("@UserUpgradeOpen",        SqlDbType.Bit,          2,      cc.UserUpgradeOpen),
                SqlHelper.MakeInParam("@PointConversionOpen",    SqlDbType.Bit,          2,      cc.PointConversionOpen),
                SqlHelper.MakeInParam("@DepositsConversionOpen", SqlDbType.Bit,          2,      cc.DepositsConversionOpen),
                SqlHelper.MakeInParam("@UserPaymentOpen",        SqlDbType.Bit,          2,      cc.UserPaymentOpen),
                SqlHelper.MakeInParam("@UserPaymentTime",        SqlDbType.Int,          4,      cc.UserPaymentTime),
                SqlHelper.MakeInParam("@UIRightClickOpen",       SqlDbType.Bit,          2,      cc.UIRightClickOpen),
                SqlHelper.MakeInParam("@LoginMistakeLimitsOpen", SqlDbType.Bit,          2,      cc.LoginMistakeLimitsOpen),                
                SqlHelper.MakeInParam("@FriendLinkOpen",         SqlDbType.Bit,          2,      cc.FriendsLinkOpen),
                SqlHelper.MakeInParam("@TransferToShopPageOpen", SqlDbType.Bit,          2,      cc.TransferToShopPageOpen),
                SqlHelper.MakeInParam("@ReceivingAddCeiling",    SqlDbType.Int,          4,      cc.ReceivingAddCeiling),
                SqlHelper.MakeInParam("@MemberUpgradePattern",   SqlDbType.Bit,          2,      cc.MemberUpgradePattern),
                SqlHelper.MakeInParam("@CommentOpen",            SqlDbType.Bit,          2,      cc.CommentOpen),
                SqlHelper.MakeInParam("@MessageleavingOpen",     SqlDbType.Bit,          2,      cc.MessageLeavingOpen),
                SqlHelper.MakeInParam("@IsSiteOpen",             SqlDbType.Bit,          2,      cc.IsSiteOpen),
                SqlHelper.MakeInParam("@CloseReason",            SqlDbType.NVarChar,     500,    cc.CloseReason),
                SqlHelper.MakeInParam("@Languages",              SqlDbType.NVarChar,     20,     cc.Languages)
            };
            // Returns the number of rows the UPDATE changed, so a result of 0 means no
            // configuration row exists for cc.Languages.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Paras);
        }
        #endregion

        #region GetConfigController
        /// <summary>
        /// Reads configuration rows through SqlHelper.SqlBuilder with a null condition and a null
        /// column argument, whereas the pay-record and picture readers pass "[AutoId]". The columns
        /// and the page come from cc.ColumnList, cc.PageSize and cc.PageIndex. This method adds no
        /// language filter of its own.
        /// </summary>
        public DataSet GetConfigController(ConfigController cc)
        {
            builder = new StringBuilder();
            builder.Append(SqlHelper.SqlBuilder("MisaZo_ConfigController", cc.ColumnList, null, cc.PageSize, cc.PageIndex, null));
            // Uses the runner without parameters, because no SqlParameter is supplied for this
            // statement.
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #endregion

        #region PayRecord

        #region AddPayRecord
        /// <summary>
        /// 添加入账记录
        /// </summary>
        /// <param name="pr"></param>
        /// <returns></returns>
        public int AddPayRecord(PayRecord pr)
        {
            builder = new StringBuilder();
            // The column list and the VALUES list pair up by position, so both must change
            // together. [AutoId] is not supplied here, although EditPayRecord, DelPayRecord and
            // GetPayRecord all find rows by it.
            builder.Append("insert into MisaZo_PayRecord([PayModeName],[DepositNum],[CurrencyName],[ValueInRMB],[MemberId],[DepositingTime],[BackRemarks],[Languages])values");
            builder.Append("(@PayModeName,@DepositNum,@CurrencyName,@ValueInRMB,@MemberId,@DepositingTime,@BackRemarks,@Languages)");
            // DepositNum and ValueInRMB are both bound as Money and stored side by side; nothing
            // here derives one from the other. The deposit time is taken from DateTime.Now on the
            // web server when the row is inserted, and any DepositingTime already set on pr is not
            // used. Because SmallDateTime keeps only minutes, 14:05:29 is stored as 14:05 and
            // 14:05:30 as 14:06.
            SqlParameter[] Paras = {
                SqlHelper.MakeInParam("@PayModeName",       SqlDbType.NVarChar,     50,     pr.PayModeName),
                SqlHelper.MakeInParam("@DepositNum",        SqlDbType.Money,        8,      pr.DepositNum),
                SqlHelper.MakeInParam("@CurrencyName",      SqlDbType.NVarChar,     50,     pr.CurrencyName),
                SqlHelper.MakeInParam("@ValueInRMB",        SqlDbType.Money,        8,      pr.ValueInRMB),
                SqlHelper.MakeInParam("@MemberId",          SqlDbType.NVarChar,     50,     pr.MemberId),
                SqlHelper.MakeInParam("@DepositingTime",    SqlDbType.SmallDateTime,8,      DateTime.Now),
                SqlHelper.MakeInParam("@BackRemarks",       SqlDbType.NVarChar,     200,     pr.BackRemarks),
                SqlHelper.MakeInParam("@Languages",         SqlDbType.NVarChar,     20,     pr.Languages)
            };
            // Normally returns 1 for the inserted row. Errors raised inside the helper are not
            // caught in this method.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Paras);
        }
        #endregion

        #region EditPayRecord
        /// <summary>
        /// 修改入账记录
        /// </summary>
        /// <param name="pr"></param>
        /// <returns></returns>
        public int EditPayRecord(PayRecord pr)
        {
            builder = new StringBuilder();
            // Every column except [Languages] and [AutoId] is rewritten, so pr must be fully
            // populated: a property left at its default overwrites the stored value. [Languages]
            // keeps whatever value the row received at insert.
            builder.Append("update MisaZo_PayRecord set [PayModeName]=@PayModeName,[DepositNum]=@DepositNum,[CurrencyName]=@CurrencyName,[ValueInRMB]=@ValueInRMB,[MemberId]=@MemberId,[DepositingTime]=@DepositingTime,[BackRemarks]=@BackRemarks where [AutoId]=@AutoId");
            // AutoId selects the row, and an id that matches nothing makes the method return 0.
            // Unlike AddPayRecord, the deposit time written here is the one carried on pr.
            SqlParameter[] Paras = {
                SqlHelper.MakeInParam("@PayModeName",       SqlDbType.NVarChar,     50,     pr.PayModeName),
                SqlHelper.MakeInParam("@DepositNum",        SqlDbType.Money,        8,      pr.DepositNum),
                SqlHelper.MakeInParam("@CurrencyName",      SqlDbType.NVarChar,     50,     pr.CurrencyName),
                SqlHelper.MakeInParam("@ValueInRMB",        SqlDbType.Money,        8,      pr.ValueInRMB),
                SqlHelper.MakeInParam("@MemberId",          SqlDbType.NVarChar,     50,     pr.MemberId),
                SqlHelper.MakeInParam("@DepositingTime",    SqlDbType.SmallDateTime,4,      pr.DepositingTime),
                SqlHelper.MakeInParam("@BackRemarks",       SqlDbType.NVarChar,     200,    pr.BackRemarks),
                SqlHelper.MakeInParam("@AutoId",            SqlDbType.Int,          4,      pr.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Paras);
        }
        #endregion

        #region DelPayRecord
        /// <summary>
        /// 删除入账记录
        /// </summary>
        /// <param name="pr"></param>
        /// <returns></returns>
        public int DelPayRecord(PayRecord pr)
        {
            builder = new StringBuilder();
            // Only pr.AutoId is read, so a PayRecord carrying just the id is enough to delete the
            // row.
            builder.Append("delete from MisaZo_PayRecord where [AutoId]=@AutoId");
            SqlParameter[] Paras = {
                SqlHelper.MakeInParam("@AutoId",        SqlDbType.Int,          4,      pr.AutoId)
            };
            // Returns 0 when no row has that id, for example when the row was already deleted.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Paras);
        }
        #endregion

        #region GetPayRecord
        /// <summary>
        /// 根据主键查询入账记录
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetPayRecord(int AutoId)
        {
            builder = new StringBuilder();
            // The exact match on [AutoId] returns only the rows with that id. An id that is not
            // present yields no rows.
            builder.Append("select * from MisaZo_PayRecord where [AutoId]=@AutoId");
            SqlParameter[] Paras = {
                SqlHelper.MakeInParam("@AutoId",         SqlDbType.Int,         4,      AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), Paras);
        }
        #endregion

        #region GetPayRecord
        /// <summary>
        /// 查询入账记录（分页）
        /// </summary>
        /// <param name="pr"></param>
        /// <returns></returns>
        public DataSet GetPayRecord(PayRecord pr)
        {
            builder = new StringBuilder();
            // Lists pay records without a condition, passing "[AutoId]" as the column argument,
            // the same value the search below passes. The page is chosen by pr.PageSize and
            // pr.PageIndex.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_PayRecord", pr.ColumnList, null, pr.PageSize, pr.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #region SearchPayRecord
        /// <summary>
        /// 搜索入账记录
        /// </summary>
        /// <param name="pr"></param>
        /// <returns></returns>
        public DataSet SearchPayRecord(PayRecord pr)
        {
            // In this method builder collects only the condition fragments, and sqlBuilder later
            // holds the full statement. Each fragment is appended together with its parameter in
            // prList, so the placeholders in the text and the bound parameters stay in step.
            builder = new StringBuilder();
            ArrayList prList = new ArrayList();
            // An empty PayModeName means no filter on pay mode. A null value is not equal to "",
            // so it still adds the clause. Since '%'+NULL+'%' yields NULL under the default
            // null-concatenation setting, such a filter then matches no row.
            if (pr.PayModeName != "")
            {
                // The wildcards are joined around the parameter inside SQL, so the search term
                // stays a bound value. For example, "card" matches "Credit card". Characters such
                // as % or _ inside the term still act as LIKE wildcards.
                builder.Append(" and [PayModeName] like '%'+@PayModeName+'%'");
                prList.Add(SqlHelper.MakeInParam("@PayModeName", SqlDbType.NVarChar, 50, pr.PayModeName));
            }
            // MemberId is compared for equality, not by substring, so "m1" does not match "m10".
            if (pr.MemberId != "")
            {
                builder.Append(" and [MemberId]=@MemberId");
                prList.Add(SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, pr.MemberId));
            }
            // DateTime.MinValue means no date was given. Any other value is bound as SmallDateTime
            // and must equal the stored minute exactly, so a date at midnight finds only records
            // stored at 00:00, not the whole day.
            if (!pr.DepositingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [DepositingTime]=@DepositingTime");
                prList.Add(SqlHelper.MakeInParam("@DepositingTime", SqlDbType.SmallDateTime, 8, pr.DepositingTime));
            }
            // A separate builder holds the final statement, because builder still contains the
            // condition that is passed in on the next line.
            sqlBuilder = new StringBuilder();
            // With PayModeName "card", MemberId "" and no date, the condition is " and
            // [PayModeName] like '%'+@PayModeName+'%'" with one parameter. With all three filters
            // empty, an empty string, rather than the null passed by the unfiltered GetPayRecord,
            // goes in as the condition, and Paras is empty.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_PayRecord", pr.ColumnList, builder.ToString(), pr.PageSize, pr.PageIndex, "[AutoId]"));
            // ArrayList.ToArray(Type) returns an array whose element type is SqlParameter, which
            // is what makes this cast valid. The order follows the appends, although binding is by
            // name.
            SqlParameter[] Paras= (SqlParameter[])prList.ToArray(typeof(SqlParameter));

            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), Paras);            
        }
        #endregion

        #endregion


        #region 图片尺寸设置 + int AddPicSize(PicSize ps) +
        /// <summary>
        /// 图片尺寸设置
        /// </summary>
        /// <param name="ps"></param>
        /// <returns></returns>
        public int AddPicSize(PicSize ps)
        {
            // Creates the picture-size row for one language. EditPicSize updates by Languages, so
            // it changes nothing until a row for that language has been inserted here.
            builder = new StringBuilder();
            // All sixteen dimension columns are bound as NVarChar(20) text rather than numbers. A
            // value such as "120" is stored as given, and no range check is made in this method.
            builder.Append(" Insert Into MisaZo_PicSize([AutoAdaptation],[BrandPicHeight],[BrandPicWidth],[DeliveryPicHeight],[DeliveryPicWidth],[FLPicHeight],");
            builder.Append("[FLPicWidth],[LogoHeight],[LogoWidth],[ProBigPicHeight],[ProBigPicWidth],[ProSideViewHeight],");
            builder.Append("[ProSideViewWidth],[ProSmallPicHeight],[ProSmallPicWidth],[ThumbnailHeight],[ThumbnailWidth],[Languages]) Values (");
            builder.Append("@AutoAdaptation,@BrandPicHeight,@BrandPicWidth,@DeliveryPicHeight,@DeliveryPicWidth,@FLPicHeight,");
            builder.Append("@FLPicWidth,@LogoHeight,@LogoWidth,@ProBigPicHeight,@ProBigPicWidth,@ProSideViewHeight,");
            builder.Append("@ProSideViewWidth,@ProSmallPicHeight,@ProSmallPicWidth,@ThumbnailHeight,@ThumbnailWidth,@Languages)");
            // The array lists the parameters in a different order from the VALUES list:
            // ThumbnailWidth comes first here and AutoAdaptation comes first there. This works
            // only because SqlClient binds by name, so renaming a placeholder needs the same
            // rename in this array.
            SqlParameter[] Paras = {
									   SqlHelper.MakeInParam("@ThumbnailWidth",		SqlDbType.NVarChar,	20,	ps.ThumbnailWidth),
									   SqlHelper.MakeInParam("@ThumbnailHeight", 	SqlDbType.NVarChar,	20,	ps.ThumbnailHeight),
									   SqlHelper.MakeInParam("@ProSideViewWidth", 	SqlDbType.NVarChar,	20,	ps.ProSideViewWidth),
									   SqlHelper.MakeInParam("@ProSideViewHeight", 	SqlDbType.NVarChar,	20,	ps.ProSideViewHeight),
									   SqlHelper.MakeInParam("@ProBigPicWidth", 	SqlDbType.NVarChar,	20,	ps.ProBigPicWidth),
									   SqlHelper.MakeInParam("@ProBigPicHeight", 	SqlDbType.NVarChar,	20,	ps.ProBigPicHeight),
									   SqlHelper.MakeInParam("@ProSmallPicWidth", 	SqlDbType.NVarChar,	20,	ps.ProSmallPicWidth),
									   SqlHelper.MakeInParam("@ProSmallPicHeight", 	SqlDbType.NVarChar,	20,	ps.ProSmallPicHeight),
									   SqlHelper.MakeInParam("@AutoAdaptation", 	SqlDbType.Bit,		2,	ps.AutoAdaptation),
									   SqlHelper.MakeInParam("@BrandPicWidth", 		SqlDbType.NVarChar,	20,	ps.BrandPicWidth),
									   SqlHelper.MakeInParam("@BrandPicHeight", 	SqlDbType.NVarChar,	20,	ps.BrandPicHeight),
									   SqlHelper.MakeInParam("@FLPicWidth", 		SqlDbType.NVarChar,	20,	ps.FLPicWidth),
									   SqlHelper.MakeInParam("@FLPicHeight", 		SqlDbType.NVarChar,	20,	ps.FLPicHeight),
									   SqlHelper.MakeInParam("@LogoWidth", 			SqlDbType.NVarChar,	20,	ps.LogoWidth),
									   SqlHelper.MakeInParam("@LogoHeight", 		SqlDbType.NVarChar,	20,	ps.LogoHeight),
									   SqlHelper.MakeInParam("@DeliveryPicWidth", 	SqlDbType.NVarChar,	20,	ps.DeliveryPicWidth),
									   SqlHelper.MakeInParam("@DeliveryPicHeight", 	SqlDbType.NVarChar,	20,	ps.DeliveryPicHeight),
									   SqlHelper.MakeInParam("@Languages", 			SqlDbType.NVarChar,	20,	ps.Languages)
                                   };
            // Returns the number of inserted rows. This method does not check whether a row for
            // ps.Languages already exists.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Paras);
        }
        #endregion

        #region public int EditPicSize(PicSize ps)
        /// <summary>
        /// 图片尺寸设置
        /// </summary>
        /// <param name="ps"></param>
        /// <returns></returns>
        public int EditPicSize(PicSize ps)
        {
            builder = new StringBuilder();
            // Rewrites the sixteen width and height columns and the AutoAdaptation flag of the row
            // or rows for ps.Languages. No column is left unchanged, so ps must carry every value.
            builder.Append("update MisaZo_PicSize set [ThumbnailWidth]=@ThumbnailWidth,[ThumbnailHeight]=@ThumbnailHeight,[ProSideViewWidth]=@ProSideViewWidth,[ProSideViewHeight]=@ProSideViewHeight,");
            builder.Append("[ProBigPicWidth]=@ProBigPicWidth,[ProBigPicHeight]=@ProBigPicHeight,[ProSmallPicWidth]=@ProSmallPicWidth,[ProSmallPicHeight]=@ProSmallPicHeight,[AutoAdaptation]=@AutoAdaptation,");
            // [Languages] appears only in the WHERE clause, so this method cannot move a row to
            // another language. When no row exists for that language the method returns 0, and
            // AddPicSize is the one that creates the row.
            builder.Append("[BrandPicWidth]=@BrandPicWidth,[BrandPicHeight]=@BrandPicHeight,[FLPicWidth]=@FLPicWidth,[FLPicHeight]=@FLPicHeight,[LogoWidth]=@LogoWidth,[LogoHeight]=@LogoHeight,[DeliveryPicWidth]=@DeliveryPicWidth,[DeliveryPicHeight]=@DeliveryPicHeight where [Languages]=@Languages");
            // This is the same parameter set as in AddPicSize. Here @Languages serves only the
            // WHERE clause.
            SqlParameter[] Paras = {
									   SqlHelper.MakeInParam("@ThumbnailWidth",		SqlDbType.NVarChar,	20,	ps.ThumbnailWidth),
									   SqlHelper.MakeInParam("@ThumbnailHeight", 	SqlDbType.NVarChar,	20,	ps.ThumbnailHeight),
									   SqlHelper.MakeInParam("@ProSideViewWidth", 	SqlDbType.NVarChar,	20,	ps.ProSideViewWidth),
									   SqlHelper.MakeInParam("@ProSideViewHeight", 	SqlDbType.NVarChar,	20,	ps.ProSideViewHeight),
									   SqlHelper.MakeInParam("@ProBigPicWidth", 	SqlDbType.NVarChar,	20,	ps.ProBigPicWidth),
									   SqlHelper.MakeInParam("@ProBigPicHeight", 	SqlDbType.NVarChar,	20,	ps.ProBigPicHeight),
									   SqlHelper.MakeInParam("@ProSmallPicWidth", 	SqlDbType.NVarChar,	20,	ps.ProSmallPicWidth),
									   SqlHelper.MakeInParam("@ProSmallPicHeight", 	SqlDbType.NVarChar,	20,	ps.ProSmallPicHeight),
									   SqlHelper.MakeInParam("@AutoAdaptation", 	SqlDbType.Bit,		2,	ps.AutoAdaptation),
									   SqlHelper.MakeInParam("@BrandPicWidth", 		SqlDbType.NVarChar,	20,	ps.BrandPicWidth),
									   SqlHelper.MakeInParam("@BrandPicHeight", 	SqlDbType.NVarChar,	20,	ps.BrandPicHeight),
									   SqlHelper.MakeInParam("@FLPicWidth", 		SqlDbType.NVarChar,	20,	ps.FLPicWidth),
									   SqlHelper.MakeInParam("@FLPicHeight", 		SqlDbType.NVarChar,	20,	ps.FLPicHeight),
									   SqlHelper.MakeInParam("@LogoWidth", 			SqlDbType.NVarChar,	20,	ps.LogoWidth),
									   SqlHelper.MakeInParam("@LogoHeight", 		SqlDbType.NVarChar,	20,	ps.LogoHeight),
									   SqlHelper.MakeInParam("@DeliveryPicWidth", 	SqlDbType.NVarChar,	20,	ps.DeliveryPicWidth),
									   SqlHelper.MakeInParam("@DeliveryPicHeight", 	SqlDbType.NVarChar,	20,	ps.DeliveryPicHeight),
									   SqlHelper.MakeInParam("@Languages", 			SqlDbType.NVarChar,	20,	ps.Languages)
                                   };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Paras);
        }
        #endregion


        #region 获取图片尺寸设置表 + public DataSet GetPicSize(PicSize pz) +
        public DataSet GetPicSize(PicSize pz)
        {
            builder = new StringBuilder();
            builder.Append(" and  languages=@languages ");
            ArrayList prList = new ArrayList();
            prList.Add(SqlHelper.MakeInParam("@languages", SqlDbType.NVarChar, 20, pz.Languages));
            StringBuilder strTemp = new StringBuilder("");
            strTemp.Append(SqlHelper.SqlBuilder("MisaZo_PicSize", pz.ColumnList, builder.ToString(), pz.PageSize, pz.PageIndex, "[AutoId]"));
            // Produces an array of one parameter, matching the single placeholder in the
            // condition.
            SqlParameter[] paras = (SqlParameter[])prList.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(strTemp.ToString(), paras);
        }
        #endregion

        /// <summary>
        /// This overload takes no argument. The language comes from
        /// MisaZoCookie.ReadOperatorCurrLanguage, so the result follows whatever language that call
        /// reports for the current operator rather than a value from the caller.
        /// </summary>
        public DataSet GetPicSize()
        {
            builder = new StringBuilder();
            // "top 1" returns at most one row even if several rows share the language. With no
            // ORDER BY, SQL Server does not specify which of those rows is returned.
            builder.Append("Select top 1 * From MisaZo_PicSize Where [Languages]=@Languages");
            SqlParameter[] Paras = {
									   SqlHelper.MakeInParam("@Languages",	SqlDbType.NVarChar, 20, MisaZoCookie.ReadOperatorCurrLanguage())
                                   };

            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), Paras);
        }


        #region 水印设置 public int AddPicWaterMark(PicWaterMark pwm)
        /// <summary>
        /// 添加图片水印设置
        /// </summary>
        /// <param name="pwm"></param>
        /// <returns></returns>
        public int AddPicWaterMark(PicWaterMark pwm)
        {
            builder = new StringBuilder();
            // The bracketed name [Transparency] is split across this Append and the next one: this
            // line ends with "[" and the next starts with "Transparency]". Any edit must keep the
            // two pieces joining into one identifier.
            builder.Append("Insert Into MisaZo_PicWaterMark([FontFamily],[FontSize],[IsBlod],[Languages],[PicPath],[ShadowColor],[ShowLocation],[TextInfo],[");
            builder.Append("Transparency],[WaterMarkColor]) Values (");
            builder.Append("@FontFamily,@FontSize,@IsBlod,@Languages,@PicPath,@ShadowColor,@ShowLocation,@TextInfo,");
            builder.Append("@Transparency,@WaterMarkColor)");
            // [MarkType] is not part of this INSERT, so a new row gets whatever the table supplies
            // for that column. EditPicWaterMark is the method that writes MarkType. Transparency
            // is bound as Decimal, while the font size is bound as NVarChar text.
            SqlParameter[] Paras = {
									   SqlHelper.MakeInParam("@FontFamily",			SqlDbType.NVarChar,	50,	pwm.FontFamily),
									   SqlHelper.MakeInParam("@FontSize", 			SqlDbType.NVarChar,	20,	pwm.FontSize),
									   SqlHelper.MakeInParam("@IsBlod", 			SqlDbType.Bit,		2,	pwm.IsBlod),
									   SqlHelper.MakeInParam("@Languages", 			SqlDbType.NVarChar,	20,	pwm.Languages),
									   SqlHelper.MakeInParam("@PicPath", 			SqlDbType.NVarChar,	100,pwm.PicPath),
									   SqlHelper.MakeInParam("@ShadowColor", 		SqlDbType.NVarChar,	20,	pwm.ShadowColor),
									   SqlHelper.MakeInParam("@ShowLocation", 		SqlDbType.NVarChar,	20,	pwm.ShowLocation),
									   SqlHelper.MakeInParam("@TextInfo", 			SqlDbType.NVarChar,	50,	pwm.TextInfo),
									   SqlHelper.MakeInParam("@Transparency", 		SqlDbType.Decimal,	9,	pwm.Transparency),
									   SqlHelper.MakeInParam("@WatermarkColor",		SqlDbType.NVarChar,	20,	pwm.WaterMarkColor)
                                   };

            // Returns the number of inserted rows, normally 1.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Paras);
        }
        #endregion

        #region public int EditPicWaterMark(PicWaterMark pwm)
        /// <summary>
        /// 修改水印设置
        /// </summary>
        /// <param name="pwm"></param>
        /// <returns></returns>
        public int EditPicWaterMark(PicWaterMark pwm)
        {
            builder = new StringBuilder();
            // Every watermark setting, including MarkType, is rewritten for the row or rows of
            // pwm.Languages. A property left unset on pwm overwrites the stored value.
            builder.Append("update MisaZo_PicWaterMark Set [PicPath]=@PicPath,[TextInfo]=@TextInfo,");
            builder.Append("[Isblod]=@IsBlod,[WaterMarkColor]=@WaterMarkColor,[FontFamily]=@FontFamily,[FontSize]=@FontSize,[ShadowColor]=@ShadowColor,");
            // Rows are chosen by language alone. If no watermark row exists for pwm.Languages the
            // method returns 0, and AddPicWaterMark creates that row.
            builder.Append("[ShowLocation]=@ShowLocation,[Transparency]=@Transparency,[MarkType]=@MarkType where Languages=@Languages");
            // IsBlod and MarkType are both bound as Bit, so each holds one of two states.
            SqlParameter[] Paras = {		
                                       SqlHelper.MakeInParam("@PicPath",            SqlDbType.NVarChar,  100,   pwm.PicPath),
                                       SqlHelper.MakeInParam("@TextInfo",           SqlDbType.NVarChar,  50,    pwm.TextInfo),
                                       SqlHelper.MakeInParam("@IsBlod",             SqlDbType.Bit,       2,     pwm.IsBlod),
                                       SqlHelper.MakeInParam("@WatermarkColor",     SqlDbType.NVarChar,  20,    pwm.WaterMarkColor),
                                       SqlHelper.MakeInParam("@FontFamily",         SqlDbType.NVarChar,  50,    pwm.FontFamily),
                                       SqlHelper.MakeInParam("@FontSize",           SqlDbType.NVarChar,  20,    pwm.FontSize),
                                       SqlHelper.MakeInParam("@ShadowColor",        SqlDbType.NVarChar,  20,    pwm.ShadowColor),
                                       SqlHelper.MakeInParam("@ShowLocation",       SqlDbType.NVarChar,  20,    pwm.ShowLocation),
                                       SqlHelper.MakeInParam("@Transparency",       SqlDbType.Decimal,   9,     pwm.Transparency),
									   SqlHelper.MakeInParam("@MarkType", 			SqlDbType.Bit,      2,	 pwm.MarkType),
									   SqlHelper.MakeInParam("@Languages", 			SqlDbType.NVarChar,	20,	 pwm.Languages)
                                   };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Paras);
        }
        #endregion

        /// <summary>
        /// Pages through all watermark rows with no language condition, passing "[AutoId]" as the
        /// column argument. No parameters are needed, so the runner without parameters is used.
        /// </summary>
        public DataSet GetPicWaterMark(PicWaterMark pwm)
        {
            return SqlHelper.RunSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_PicWaterMark", pwm.ColumnList, null, pwm.PageSize, pwm.PageIndex, "[AutoId]"));
        }

        /// <summary>
        /// Works like the parameterless GetPicSize: the language comes from
        /// MisaZoCookie.ReadOperatorCurrLanguage and "top 1" limits the result to at most one row.
        /// </summary>
        public DataSet GetPicWaterMark()
        {
            builder = new StringBuilder();
            builder.Append("Select top 1 * from MisaZo_PicWaterMark where [Languages]=@Languages");
            SqlParameter[] Paras = {
									   SqlHelper.MakeInParam("@Languages",	SqlDbType.NVarChar, 20, MisaZoCookie.ReadOperatorCurrLanguage())
                                   };

            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), Paras);
        }

    }

}
