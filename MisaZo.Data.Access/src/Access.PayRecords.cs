/*
 * Reads and writes delivery modes, site configuration switches and pay records in an Access
 * database through OleDb. Each method builds its SQL text in the shared builder field and makes
 * parameters with AccessHelper.MakeInParam. It hands both to an AccessHelper runner, which returns
 * an affected-row count, a DataSet or a single cell. The write methods return that row count, so 0
 * means no row matched the key. Paged lists come from AccessHelper.SqlBuilder using the entity's
 * ColumnList, PageSize and PageIndex, and SearchPayRecord is the only method that passes it a
 * filter of its own.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Collections;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class Access : IDataProvider
    {
        #region DeliveryMode
        /// <summary>
        /// Overwrites every editable column of the delivery-mode row whose AutoId equals dm.AutoId
        /// and returns the number of rows changed, so an unknown AutoId yields 0 rather than an
        /// exception.
        /// </summary>
        public int EditDeliveryMode(DeliveryMode dm)
        {
            // builder is a field shared by the methods of this partial class, and each method
            // assigns a new instance before appending, so text left from an earlier call never
            // ends up in front of this statement.
            builder = new StringBuilder();
            builder.Append("update MisaZo_DeliveryMode Set [DeliveryModeName]=@DeliveryModeName,[SortingValue]=@SortingValue,[Description]=@Description,[BackRemarks]=@BackRemarks,[AlteringTime]=@AlteringTime,[AvailableAreas]=@AvailableAreas,[IsOpen]=@IsOpen,[DeliveryPic]=@DeliveryPic,[StartingWeight]=@StartingWeight,[PlusFeeWeight]=@PlusFeeWeight,[DefaultFee]=@DefaultFee,[DefaultPlusFee]=@DefaultPlusFee,[AreaChargeConfig]=@AreaChargeConfig,[NoChargeConsumingNum]=@NoChargeConsumingNum where [AutoId]=@AutoId");
            // OleDb binds these by position, not by name, so the array must follow the order of
            // the placeholders in the SQL, with @AutoId last because the where clause comes last.
            // AlteringTime takes DateTime.Now rather than a value from dm, so every edit stamps
            // the current time.
            OleDbParameter[] para=
            {
            AccessHelper.MakeInParam("@DeliveryModeName",OleDbType.VarChar,50,dm.DeliveryModeName),
            AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,dm.SortingValue),
            AccessHelper.MakeInParam("@Description",OleDbType.VarChar,100,dm.Description),
            AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,dm.BackRemarks),
            AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,DateTime.Now),
            AccessHelper.MakeInParam("@AvailableAreas",OleDbType.VarChar,1000,dm.AvailableAreas),
            AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,dm.IsOpen),
            AccessHelper.MakeInParam("@DeliveryPic",OleDbType.VarChar,100,dm.DeliveryPic),
            AccessHelper.MakeInParam("@StartingWeight",OleDbType.Decimal,8,dm.StartingWeight),
            AccessHelper.MakeInParam("@PlusFeeWeight",OleDbType.Decimal,8,dm.PlusFeeWeight),
            AccessHelper.MakeInParam("@DefaultFee",OleDbType.Currency,8,dm.DefaultFee),
            AccessHelper.MakeInParam("@DefaultPlusFee",OleDbType.Currency,8,dm.DefaultPlusFee),
            AccessHelper.MakeInParam("@AreaChargeConfig",OleDbType.LongVarChar,80000,dm.AreaChargeConfig),
            AccessHelper.MakeInParam("@NoChargeConsumingNum",OleDbType.Currency,8,dm.NoChargeConsumingNum),
            AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,dm.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Only dm.AutoId is used, so the other fields of dm can be left unset. The result is the
        /// number of rows removed, 0 when no row has that AutoId.
        /// </summary>
        public int DelDeliveryMode(DeliveryMode dm)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_DeliveryMode where [AutoId]=@AutoId");
            OleDbParameter[] para ={AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, dm.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Returns every column of the rows whose AutoId matches, as a DataSet. This overload takes
        /// the id directly, while the one below pages through the whole table.
        /// </summary>
        public DataSet GetDeliveryMode(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_DeliveryMode where [AutoId]=@AutoId");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// Returns one page of delivery modes ordered by [SortingValue], unlike the other paged
        /// lists here, which order by [AutoId].
        /// </summary>
        public DataSet GetDeliveryMode(DeliveryMode dm)
        {
            builder = new StringBuilder();
            // The condition argument is null, so dm contributes only its column list and paging
            // values. Nothing user-entered goes into the text, which is why the plain
            // RunSqlGetDataSet runner is used without parameters.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_DeliveryMode", dm.ColumnList, null, dm.PageSize, dm.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        public DataSet SearchDeliveryMode(DeliveryMode dm)
        {
            return null;
        }

        /// <summary>
        /// Fetches only the name column for dm.AutoId instead of a whole DataSet.
        /// </summary>
        public string GetDeliveryModeNameByAutoId(DeliveryMode dm)
        {
            builder = new StringBuilder();
            builder.Append("Select [DeliveryModeName] from MisaZo_DeliveryMode where [AutoId]=@AutoId");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, dm.AutoId) };
            // The helper returns a single object, and a null result becomes string.Empty below, so
            // callers receive a string and never null.
            object obj = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #region ConfigController
        /// <summary>
        /// Inserts one configuration row with 32 columns, nearly all of them on/off switches.
        /// Languages is one of them, and EditConfigController later finds the row by that value.
        /// </summary>
        public int AddConfigController(ConfigController cc)
        {
            builder = new StringBuilder();
            // The column list and the values list are built in matching blocks, so the nth column
            // receives the nth placeholder. Adding a column means adding it in the same place in
            // both blocks and in the parameter array.
            builder.Append("Insert Into MisaZo_ConfigController(");
            builder.Append("[CloseReason],[CommentOpen],[CouponOpen],[DepositsConversionOpen],[FriendsLinkOpen],[InvoiceOpen],[IsAutoUpdating],[IsMagazineSubscribeOpen],");
            builder.Append("[IsMustVerify],[IsNeedEnroll],[IsPromotionOpen],[IsRecommendOpen],[IsShowShopNotice],[IsSiteOpen],[Languages],[LoginMistakeLimitsOpen],");
            builder.Append("[MemberUpgradePattern],[MessageLeavingOpen],[PointConversionOpen],[PromotionPointNum],[ReceivingAddCeiling],[ReceivingTime],[RecommendedPointNum],");
            builder.Append("[SubscribeConfirm],[TransferToShopPageOpen],[UIRightClickOpen],[UnsubscribeConfirmOpen],[UnsubscribeType],[UserPaymentOpen],[UserPaymentTime],");
            builder.Append("[UserUpgradeOpen],[VoteSystemOpen]) values(");
            builder.Append("@CloseReason,@CommentOpen,@CouponOpen,@DepositsConversionOpen,@FriendsLinkOpen,@InvoiceOpen,@IsAutoUpdating,@IsMagazineSubscribeOpen,");
            builder.Append("@IsMustVerify,@IsNeedEnroll,@IsPromotionOpen,@IsRecommendOpen,@IsShowShopNotice,@IsSiteOpen,@Languages,@LoginMistakeLimitsOpen,");
            builder.Append("@MemberUpgradePattern,@MessageLeavingOpen,@PointConversionOpen,@PromotionPointNum,@ReceivingAddCeiling,@ReceivingTime,@RecommendedPointNum,");
            builder.Append("@SubscribeConfirm,@TransferToShopPageOpen,@UIRightClickOpen,@UnsubscribeConfirmOpen,@UnsubscribeType,@UserPaymentOpen,@UserPaymentTime,");
            builder.Append("@UserUpgradeOpen,@VoteSystemOpen)");
            // Bound by position, so this array follows the placeholder order in the values list
            // exactly. MemberUpgradePattern, ReceivingTime and UnsubscribeType are sent as
            // OleDbType.Boolean like the switches, while the counts and limits go as Integer.
            OleDbParameter[] para=
            {
            AccessHelper.MakeInParam("@CloseReason",OleDbType.VarChar,500,cc.CloseReason),
            AccessHelper.MakeInParam("@CommentOpen",OleDbType.Boolean,2,cc.CommentOpen),
            AccessHelper.MakeInParam("@CouponOpen",OleDbType.Boolean,2,cc.CouponOpen),
            AccessHelper.MakeInParam("@DepositsConversionOpen",OleDbType.Boolean,2,cc.DepositsConversionOpen),
            AccessHelper.MakeInParam("@FriendsLinkOpen",OleDbType.Boolean,2,cc.FriendsLinkOpen),
            AccessHelper.MakeInParam("@InvoiceOpen",OleDbType.Boolean,2,cc.InvoiceOpen),
            AccessHelper.MakeInParam("@IsAutoUpdating",OleDbType.Boolean,2,cc.IsAutoUpdating),
            AccessHelper.MakeInParam("@IsMagazineSubscribeOpen",OleDbType.Boolean,2,cc.IsMagazineSubscribeOpen),
            AccessHelper.MakeInParam("@IsMustVerify",OleDbType.Boolean,2,cc.IsMustVerify),
            AccessHelper.MakeInParam("@IsNeedEnroll",OleDbType.Boolean,2,cc.IsNeedEnroll),
            AccessHelper.MakeInParam("@IsPromotionOpen",OleDbType.Boolean,2,cc.IsPromotionOpen),
            AccessHelper.MakeInParam("@IsRecommendOpen",OleDbType.Boolean,2,cc.IsRecommendOpen),
            AccessHelper.MakeInParam("@IsShowShopNotice",OleDbType.Boolean,2,cc.IsShowShopNotice),
            AccessHelper.MakeInParam("@IsSiteOpen",OleDbType.Boolean,2,cc.IsSiteOpen),
            AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,cc.Languages),
            AccessHelper.MakeInParam("@LoginMistakelimitsOpen",OleDbType.Boolean,2,cc.LoginMistakeLimitsOpen),
            AccessHelper.MakeInParam("@MemberUpgradePattern",OleDbType.Boolean,2,cc.MemberUpgradePattern),
            AccessHelper.MakeInParam("@MessageleavingOpen",OleDbType.Boolean,2,cc.MessageLeavingOpen),
            AccessHelper.MakeInParam("@PointConversionOpen",OleDbType.Boolean,2,cc.PointConversionOpen),
            AccessHelper.MakeInParam("@PromotionPointNum",OleDbType.Integer,4,cc.PromotionPointNum),
            AccessHelper.MakeInParam("@ReceivingAddCeiling",OleDbType.Integer,4,cc.ReceivingAddCeiling),
            AccessHelper.MakeInParam("@ReceivingTime",OleDbType.Boolean,2,cc.ReceivingTime),
            AccessHelper.MakeInParam("@RecommendedPointNum",OleDbType.Integer,4,cc.RecommendedPointNum),
            AccessHelper.MakeInParam("@SubscribeConfirm",OleDbType.Boolean,2,cc.SubscribeConfirm),
            AccessHelper.MakeInParam("@TransferToShopPageOpen",OleDbType.Boolean,2,cc.TransferToShopPageOpen),
            AccessHelper.MakeInParam("@UIRightClickOpen",OleDbType.Boolean,2,cc.UIRightClickOpen),
            AccessHelper.MakeInParam("@UnsubscribeConfirmOpen",OleDbType.Boolean,2,cc.UnsubscribeConfirmOpen),
            AccessHelper.MakeInParam("@UnsubscribeType",OleDbType.Boolean,2,cc.UnsubscribeType),
            AccessHelper.MakeInParam("@UserPaymentOpen",OleDbType.Boolean,2,cc.UserPaymentOpen),
            AccessHelper.MakeInParam("@UserPaymentTime",OleDbType.Integer,4,cc.UserPaymentTime),
            AccessHelper.MakeInParam("@UserUpgradeOpen",OleDbType.Boolean,2,cc.UserUpgradeOpen),
            AccessHelper.MakeInParam("@VoteSystemOpen",OleDbType.Boolean,2,cc.VoteSystemOpen)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Updates the configuration rows whose Languages equals cc.Languages. Languages is the key
        /// and is not itself changed. If no row exists for that language the result is 0, so a row
        /// must first be created with AddConfigController.
        /// </summary>
        public int EditConfigController(ConfigController cc)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_ConfigController set [IsRecommendOpen]=@IsRecommendOpen,[RecommendedPointNum]=@RecommendedPointNum,[IsPromotionOpen]=@IsPromotionOpen,");
            builder.Append("[PromotionPointNum]=@PromotionPointNum,[IsAutoUpdating]=@IsAutoUpdating,[IsNeedEnroll]=@IsNeedEnroll,[IsMustVerify]=@IsMustVerify,[IsShowShopNotice]=@IsShowShopNotice,");
            builder.Append("[IsMagazineSubscribeOpen]=@IsMagazineSubscribeOpen,[SubscribeConfirm]=@SubscribeConfirm,[UnsubscribeConfirmOpen]=@UnsubscribeConfirmOpen,[UnsubscribeType]=@UnsubscribeType,");
            builder.Append("[VoteSystemOpen]=@VoteSystemOpen,[InvoiceOpen]=@InvoiceOpen,[ReceivingTime]=@ReceivingTime,[CouponOpen]=@CouponOpen,[UserUpgradeOpen]=@UserUpgradeOpen,[PointConversionOpen]=@PointConversionOpen,");
            builder.Append("[DepositsConversionOpen]=@DepositsConversionOpen,[UserPaymentOpen]=@UserPaymentOpen,[UserPaymentTime]=@UserPaymentTime,[UIRightClickOpen]=@UIRightClickOpen,[LoginMistakeLimitsOpen]=@LoginMistakeLimitsOpen,");
            builder.Append("[FriendsLinkOpen]=@FriendLinkOpen,[TransferToShopPageOpen]=@TransferToShopPageOpen,[ReceivingAddCeiling]=@ReceivingAddCeiling,[MemberupgradePattern]=@MemberupgradePattern,[CommentOpen]=@CommentOpen,");
            builder.Append("[MessageLeavingOpen]=@MessageLeavingOpen,[IsSiteOpen]=@IsSiteOpen,[CloseReason]=@CloseReason where [Languages]=@Languages");
            // Positional binding again: the set clauses and this array list the columns in the
            // same order, ending with @CloseReason and then @Languages for the where clause.
            // Moving a column in the SQL means moving its parameter to the same position.
            OleDbParameter[] para=
            {
             AccessHelper.MakeInParam("@IsRecommendOpen",OleDbType.Boolean,2,cc.IsRecommendOpen),
             AccessHelper.MakeInParam("@RecommendedPointNum",OleDbType.Integer,4,cc.RecommendedPointNum),
             AccessHelper.MakeInParam("@IsPromotionOpen",OleDbType.Boolean,2,cc.IsPromotionOpen),
             AccessHelper.MakeInParam("@PromotionPointNum",OleDbType.Integer,4,cc.PromotionPointNum),
             AccessHelper.MakeInParam("@IsAutoUpdating",OleDbType.Boolean,2,cc.IsAutoUpdating),
             AccessHelper.MakeInParam("@IsNeedEnroll",OleDbType.Boolean,2,cc.IsNeedEnroll),
             AccessHelper.MakeInParam("@IsMustVerify",OleDbType.Boolean,2,cc.IsMustVerify),
             AccessHelper.MakeInParam("@IsShowShopNotice",OleDbType.Boolean,2,cc.IsShowShopNotice),
             AccessHelper.MakeInParam("@IsMagazineSubscribeOpen",OleDbType.Boolean,2,cc.IsMagazineSubscribeOpen),
             AccessHelper.MakeInParam("@SubscribeConfirm",OleDbType.Boolean,2,cc.SubscribeConfirm),
             AccessHelper.MakeInParam("@UnsubscribeConfirmOpen",OleDbType.Boolean,2,cc.UnsubscribeConfirmOpen),
             AccessHelper.MakeInParam("@UnsubscribeType",OleDbType.Boolean,2,cc.UnsubscribeType),
             AccessHelper.MakeInParam("@VoteSystemOpen",OleDbType.Boolean,2,cc.VoteSystemOpen),
             AccessHelper.MakeInParam("@InvoiceOpen",OleDbType.Boolean,2,cc.InvoiceOpen),
             AccessHelper.MakeInParam("@ReceivingTime",OleDbType.Boolean,2,cc.ReceivingTime),
             AccessHelper.MakeInParam("@CouponOpen",OleDbType.Boolean,2,cc.CouponOpen),
             AccessHelper.MakeInParam("@UserUpgradeOpen",OleDbType.Boolean,2,cc.UserUpgradeOpen),
             AccessHelper.MakeInParam("@PointConversionOpen",OleDbType.Boolean,2,cc.PointConversionOpen),
             AccessHelper.MakeInParam("@DepositsConversionOpen",OleDbType.Boolean,2,cc.DepositsConversionOpen),
             AccessHelper.MakeInParam("@UserPaymentOpen",OleDbType.Boolean,2,cc.UserPaymentOpen),
             AccessHelper.MakeInParam("@UserPaymentTime",OleDbType.Integer,4,cc.UserPaymentTime),
             AccessHelper.MakeInParam("@UIRightClickOpen",OleDbType.Boolean,2,cc.UIRightClickOpen),
             AccessHelper.MakeInParam("@LoginMistakeLimitsOpen",OleDbType.Boolean,2,cc.LoginMistakeLimitsOpen),
             AccessHelper.MakeInParam("@FriendsLinkOpen",OleDbType.Boolean,2,cc.FriendsLinkOpen),
             AccessHelper.MakeInParam("@TransferToShopPageOpen",OleDbType.Boolean,2,cc.TransferToShopPageOpen),
             AccessHelper.MakeInParam("@ReceivingAddCeiling",OleDbType.Integer,4,cc.ReceivingAddCeiling),
             AccessHelper.MakeInParam("@MemberUpgradePattern",OleDbType.Boolean,2,cc.MemberUpgradePattern),
             AccessHelper.MakeInParam("@CommentOpen",OleDbType.Boolean,2,cc.CommentOpen),
             AccessHelper.MakeInParam("@MessageleavingOpen",OleDbType.Boolean,2,cc.MessageLeavingOpen),
             AccessHelper.MakeInParam("@IsSiteOpen",OleDbType.Boolean,2,cc.IsSiteOpen),
             AccessHelper.MakeInParam("@CloseReason",OleDbType.VarChar,500,cc.CloseReason),
             AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,cc.Languages)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Pages through the configuration rows ordered by [AutoId], with no condition, so every
        /// language's row can appear.
        /// </summary>
        public DataSet GetConfigController(ConfigController cc)
        {
            builder = new StringBuilder();
            builder.Append(AccessHelper.SqlBuilder("MisaZo_ConfigController", cc.ColumnList, null, cc.PageSize, cc.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #region PayRecord
        /// <summary>
        /// Inserts one deposit record. AutoId is not supplied, and DepositingTime is stamped with
        /// DateTime.Now, so any value in pr.DepositingTime is ignored on insert.
        /// </summary>
        public int AddPayRecord(PayRecord pr)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_PayRecord([PayModeName],[DepositNum],[CurrencyName],[ValueInRMB],[MemberId],[DepositingTime],[BackRemarks],[Languages])values");
            builder.Append("(@PayModeName,@DepositNum,@CurrencyName,@ValueInRMB,@MemberId,@DepositingTime,@BackRemarks,@Languages)");
            // DepositNum and ValueInRMB are passed separately as Currency, so the converted amount
            // is stored as the caller computed it and is not derived here from CurrencyName.
            OleDbParameter[] para=
            {
                AccessHelper.MakeInParam("@PayModeName",OleDbType.VarChar,50,pr.PayModeName), 
                AccessHelper.MakeInParam("@DepositNum",OleDbType.Currency,8,pr.DepositNum),
                AccessHelper.MakeInParam("@CurrencyName",OleDbType.VarChar,50,pr.CurrencyName),
                AccessHelper.MakeInParam("@ValueInRMB",OleDbType.Currency,8,pr.ValueInRMB),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,pr.MemberId),
                AccessHelper.MakeInParam("@DepositingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,pr.BackRemarks),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,pr.Languages)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Rewrites the record with the given AutoId. Unlike AddPayRecord, DepositingTime comes
        /// from pr, so an edit keeps whatever time the caller supplies. Languages is not in the set
        /// list, so editing never moves a record to another language.
        /// </summary>
        public int EditPayRecord(PayRecord pr)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_PayRecord Set [PayModeName]=@PayModeName,[DepositNum]=@DepositNum,[CurrencyName]=@CurrencyName,[ValueInRMB]=@ValueInRMB,[MemberId]=@MemberId,[DepositingTime]=@DepositingTime,[BackRemarks]=@BackRemarks where [AutoId]=@AutoId");
            OleDbParameter[] para=
            {
                AccessHelper.MakeInParam("@PayModeName",OleDbType.VarChar,50,pr.PayModeName),
                AccessHelper.MakeInParam("@DepositNum",OleDbType.Currency,8,pr.DepositNum),
                AccessHelper.MakeInParam("@CurrencyName",OleDbType.VarChar,50,pr.CurrencyName),
                AccessHelper.MakeInParam("@ValueInRMB",OleDbType.Currency,8,pr.ValueInRMB),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,pr.MemberId),
                AccessHelper.MakeInParam("@DepositingTime",OleDbType.Date,4,pr.DepositingTime),
                AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,pr.BackRemarks),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pr.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Deletes by pr.AutoId only and returns the number of rows removed.
        /// </summary>
        public int DelPayRecord(PayRecord pr)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_PayRecord where [AutoId]=@AutoId");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, pr.AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Returns all columns of the pay records with that AutoId.
        /// </summary>
        public DataSet GetPayRecord(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_PayRecord where [AutoId]=@AutoId");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// Returns one unfiltered page of pay records ordered by [AutoId].
        /// </summary>
        public DataSet GetPayRecord(PayRecord pr)
        {
            builder = new StringBuilder();
            builder.Append(AccessHelper.SqlBuilder("MisaZo_PayRecord", pr.ColumnList, null, pr.PageSize, pr.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// Filters pay records by whichever of PayModeName, MemberId and DepositingTime are set,
        /// then returns the requested page through the same SqlBuilder paging as GetPayRecord.
        /// </summary>
        public DataSet SearchPayRecord(PayRecord pr)
        {
            // Here builder collects only condition fragments, each beginning with " and ". The
            // para list collects the matching parameters in the same order, because positional
            // binding needs the two orders to agree.
            builder = new StringBuilder();
            ArrayList para = new ArrayList();
            // An empty PayModeName means no filter on it. The '%' on both sides makes this a
            // substring match, so the value "Card" matches a mode named "Credit Card Pay".
            if (pr.PayModeName != "")
            {
                builder.Append(" and [PayModeName] like '%'+@PayModeName+'%'");
                para.Add(AccessHelper.MakeInParam("@PayModeName", OleDbType.VarChar, 50, pr.PayModeName));
            }
            // MemberId is matched exactly, not by substring as PayModeName is.
            if (pr.MemberId != "")
            {
                builder.Append(" and [MemberId]=@MemberId");
                para.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, pr.MemberId));
            }
            // DateTime.MinValue, the default of an unset DateTime, means no date filter. Any other
            // value is compared with = on the full date and time, so it matches only rows stored
            // at that exact moment.
            if (!pr.DepositingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [DepositingTime]=@DepositingTime");
                para.Add(AccessHelper.MakeInParam("@DepositingTime", OleDbType.Date, 8, pr.DepositingTime));
            }
            // sqlBuilder is a separate field, so the fragment in builder can be passed as the
            // condition while the full query is assembled. With no filter set, that condition is
            // an empty string rather than the null the other paged methods pass.
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_PayRecord", pr.ColumnList, builder.ToString(), pr.PageSize, pr.PageIndex, "[AutoId]"));
            // ToArray(typeof(OleDbParameter)) returns an array whose runtime type is
            // OleDbParameter[], so the cast holds. With no filter set, the array is empty and the
            // query runs with no parameters.
            OleDbParameter[] myPara = (OleDbParameter[])para.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), myPara);
        }
        #endregion
    }
}
