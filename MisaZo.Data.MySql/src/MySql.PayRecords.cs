 /*
  * Stores and reads per-language site configuration, recharge records, picture-size settings and
  * watermark settings in MySQL tables. Each method replaces the class's builder member with fresh
  * SQL text. It pairs each named placeholder with a parameter from MySqlHelper.MakeInParam and
  * hands both to a MySqlHelper run method, which returns either an affected-row count or a
  * DataSet. Configuration and picture-size updates and lookups match rows by Languages, while
  * recharge records are edited and deleted by AutoId. Recharge search builds optional filter
  * clauses and a checked column list. It then passes them, with page size, page index and an
  * "[AutoId]" key, to MySqlHelper.SqlBuilder.
  */
 using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections;
using MySql.Data.MySqlClient;

using MisaZo.Entity;

namespace MisaZo.Data
{
	public partial class MySql
	{
        /// <summary>
        /// 修改网站基本配置信息
        /// </summary>
        /// <returns>返回受影响的行数</returns>
        public int EditConfigController(MisaZo.Entity.ConfigController cc)
        {
            // Rewrites every setting column of each row whose Languages equals cc.Languages. No
            // row is inserted, so a language with no configuration row stays without one and the
            // call returns 0.
            builder = new StringBuilder();
            builder.Append("update MisaZo_ConfigController set [IsRecommendOpen]=?IsRecommendOpen,[RecommendedPointNum]=?RecommendedPointNum,[IsPromotionOpen]=?IsPromotionOpen,");
            builder.Append("[PromotionPointNum]=?PromotionPointNum,[IsAutoUpdating]=?IsAutoUpdating,[IsNeedEnroll]=?IsNeedEnroll,[IsMustVerify]=?IsMustVerify,[IsShowShopNotice]=?IsShowShopNotice,");
            builder.Append("[IsMagazineSubscribeOpen]=?IsMagazineSubscribeOpen,[SubscribeConfirm]=?SubscribeConfirm,[UnsubscribeConfirmOpen]=?UnsubscribeConfirmOpen,[UnsubscribeType]=?UnsubscribeType,");
            builder.Append("[VoteSystemOpen]=?VoteSystemOpen,[InvoiceOpen]=?InvoiceOpen,[ReceivingTime]=?ReceivingTime,[CouponOpen]=?CouponOpen,[UserUpgradeOpen]=?UserUpgradeOpen,[PointConversionOpen]=?PointConversionOpen,");
            builder.Append("[DepositsConversionOpen]=?DepositsConversionOpen,[UserPaymentOpen]=?UserPaymentOpen,[UserPaymentTime]=?UserPaymentTime,[UIRightClickOpen]=?UIRightClickOpen,[LoginMistakeLimitsOpen]=?LoginMistakeLimitsOpen,");
            builder.Append("[FriendsLinkOpen]=?FriendsLinkOpen,[TransferToShopPageOpen]=?TransferToShopPageOpen,[ReceivingAddCeiling]=?ReceivingAddCeiling,[MemberupgradePattern]=?MemberupgradePattern,[CommentOpen]=?CommentOpen,");
            builder.Append("[MessageLeavingOpen]=?MessageLeavingOpen,[IsSiteOpen]=?IsSiteOpen,[CloseReason]=?CloseReason where [Languages]=?Languages");

            // The placeholders are named, so the order of this array does not have to follow the
            // order of the SET list. Flags go in as Bit, the four counts as Int32, CloseReason as
            // VarChar of 500 and Languages as VarChar of 20.
            MySqlParameter[] parameters = 
                {
                   MySqlHelper.MakeInParam("?IsRecommendOpen", MySqlDbType.Bit, 2, cc.IsRecommendOpen),
                   MySqlHelper.MakeInParam("?RecommendedPointNum", MySqlDbType.Int32, 4, cc.RecommendedPointNum),
                   MySqlHelper.MakeInParam("?IsPromotionOpen",MySqlDbType.Bit,2,cc.IsPromotionOpen),
                   MySqlHelper.MakeInParam("?PromotionPointNum", MySqlDbType.Int32, 4, cc.PromotionPointNum),
                   MySqlHelper.MakeInParam("?IsAutoUpdating", MySqlDbType.Bit,2, cc.IsAutoUpdating),
                   MySqlHelper.MakeInParam("?IsNeedEnroll", MySqlDbType.Bit, 2, cc.IsNeedEnroll),
                   MySqlHelper.MakeInParam("?IsMustVerify", MySqlDbType.Bit, 2, cc.IsMustVerify),
                   MySqlHelper.MakeInParam("?IsShowShopNotice",MySqlDbType.Bit,2, cc.IsShowShopNotice),
                   MySqlHelper.MakeInParam("?IsMagazineSubscribeOpen", MySqlDbType.Bit, 2, cc.IsMagazineSubscribeOpen),
                   MySqlHelper.MakeInParam("?SubscribeConfirm", MySqlDbType.Bit,2, cc.SubscribeConfirm),
                   MySqlHelper.MakeInParam("?UnsubscribeConfirmOpen", MySqlDbType.Bit,2, cc.UnsubscribeConfirmOpen),
                   MySqlHelper.MakeInParam("?UnsubscribeType",MySqlDbType.Bit,2, cc.UnsubscribeType),
                   MySqlHelper.MakeInParam("?VoteSystemOpen", MySqlDbType.Bit, 2, cc.VoteSystemOpen),
                   MySqlHelper.MakeInParam("?InvoiceOpen",MySqlDbType.Bit,2, cc.InvoiceOpen),
                   MySqlHelper.MakeInParam("?ReceivingTime", MySqlDbType.Bit, 2, cc.ReceivingTime),
                   MySqlHelper.MakeInParam("?CouponOpen", MySqlDbType.Bit, 2, cc.CouponOpen),
                   MySqlHelper.MakeInParam("?UserUpgradeOpen", MySqlDbType.Bit, 2, cc.UserUpgradeOpen),
                   MySqlHelper.MakeInParam("?PointConversionOpen",MySqlDbType.Bit,2, cc.PointConversionOpen),
                   MySqlHelper.MakeInParam("?DepositsConversionOpen", MySqlDbType.Bit, 2, cc.DepositsConversionOpen),
                   MySqlHelper.MakeInParam("?UserPaymentOpen", MySqlDbType.Bit, 2, cc.UserPaymentOpen),
                   MySqlHelper.MakeInParam("?UserPaymentTime", MySqlDbType.Int32, 4, cc.UserPaymentTime),
                   MySqlHelper.MakeInParam("?UIRightClickOpen", MySqlDbType.Bit,2, cc.UIRightClickOpen),
                   MySqlHelper.MakeInParam("?LoginMistakeLimitsOpen", MySqlDbType.Bit, 2, cc.LoginMistakeLimitsOpen),
                   MySqlHelper.MakeInParam("?FriendsLinkOpen", MySqlDbType.Bit, 2, cc.FriendsLinkOpen),
                   MySqlHelper.MakeInParam("?TransferToShopPageOpen", MySqlDbType.Bit, 2, cc.TransferToShopPageOpen),
                   MySqlHelper.MakeInParam("?ReceivingAddCeiling", MySqlDbType.Int32, 4, cc.ReceivingAddCeiling),
                   MySqlHelper.MakeInParam("?MemberUpgradePattern", MySqlDbType.Bit,2, cc.MemberUpgradePattern),
                   MySqlHelper.MakeInParam("?CommentOpen", MySqlDbType.Bit, 2, cc.CommentOpen),
                   MySqlHelper.MakeInParam("?MessageleavingOpen", MySqlDbType.Bit, 2, cc.MessageLeavingOpen),
                   MySqlHelper.MakeInParam("?IsSiteOpen", MySqlDbType.Bit, 2, cc.IsSiteOpen),
                   MySqlHelper.MakeInParam("?CloseReason", MySqlDbType.VarChar, 500, cc.CloseReason),
                   MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, cc.Languages)

                };
            // The count covers every row matched by the language, not just one, if several rows
            // share it.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取网站基本配置信息
        /// </summary>
        /// <returns>结果集</returns>
        public DataSet GetConfigController(MisaZo.Entity.ConfigController cc)
        {
            // Only cc.Languages is read here. The other fields of the entity play no part in the
            // lookup.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ConfigController where [Languages]=?Languages");
            MySqlParameter[] parameters = {
                MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, cc.Languages)
            };
            // The DataSet holds every column of the matching rows, and its table is empty when no
            // row has that language.
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 新增充值方式
        /// </summary>
        /// <param name="pr">新增的充值方式实体</param>
        /// <returns>返回受影响的行数</returns>
        public int AddPayRecord(MisaZo.Entity.PayRecord pr)
        {
            // AutoId is not in the column list, so the table supplies it. Languages is stored with
            // the row, and GetPayRecord(string) filters on that value later.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_PayRecord([PayModeName],[DepositNum],[CurrencyName],[ValueInRMB],[MemberId],[DepositingTime],[BackRemarks],[Languages])values");
            builder.Append("(?PayModeName,?DepositNum,?CurrencyName,?ValueInRMB,?MemberId,?DepositingTime,?BackRemarks,?Languages)");
            // DepositingTime is taken from DateTime.Now at the moment of the insert. Whatever
            // pr.DepositingTime holds is ignored here, unlike in EditPayRecord.
            MySqlParameter[] parameters = {
                MySqlHelper.MakeInParam("?PayModeName", MySqlDbType.VarChar,50, pr.PayModeName),
                MySqlHelper.MakeInParam("?DepositNum", MySqlDbType.Decimal, 8, pr.DepositNum),
                MySqlHelper.MakeInParam("?CurrencyName", MySqlDbType.VarChar, 50, pr.CurrencyName),
                MySqlHelper.MakeInParam("?ValueInRMB", MySqlDbType.Decimal, 8, pr.ValueInRMB),
                MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, pr.MemberId),
                MySqlHelper.MakeInParam("?DepositingTime", MySqlDbType.Date, 8, DateTime.Now),
                MySqlHelper.MakeInParam("?BackRemarks", MySqlDbType.VarChar,200, pr.BackRemarks),
                MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, pr.Languages)
            };
            // A single-row insert gives 1 here when it succeeds.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 编辑充值方式
        /// </summary>
        /// <param name="pr">被编辑的充值方式实体</param>
        /// <returns>返回受影响的行数</returns>
        public int EditPayRecord(MisaZo.Entity.PayRecord pr)
        {
            // Overwrites every listed column of the one row whose AutoId matches, but leaves
            // Languages unchanged. pr must therefore carry the full record, because a field left
            // unset is written over the stored value.
            builder = new StringBuilder();
            builder.Append("update MisaZo_PayRecord set [PayModeName]=?PayModeName,[DepositNum]=?DepositNum,[CurrencyName]=?CurrencyName,[ValueInRMB]=?ValueInRMB,[MemberId]=?MemberId,[DepositingTime]=?DepositingTime,[BackRemarks]=?BackRemarks where [AutoId]=?AutoId");
            MySqlParameter[] parameters = {
                MySqlHelper.MakeInParam("?PayModeName", MySqlDbType.VarChar,50, pr.PayModeName),
                MySqlHelper.MakeInParam("?DepositNum", MySqlDbType.Decimal, 8, pr.DepositNum),
                MySqlHelper.MakeInParam("?CurrencyName", MySqlDbType.VarChar, 50, pr.CurrencyName),
                MySqlHelper.MakeInParam("?ValueInRMB", MySqlDbType.Decimal, 8, pr.ValueInRMB),
                MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, pr.MemberId),
                MySqlHelper.MakeInParam("?DepositingTime", MySqlDbType.Date, 4, pr.DepositingTime),
                MySqlHelper.MakeInParam("?BackRemarks", MySqlDbType.VarChar, 200, pr.BackRemarks),
                MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, pr.AutoId)
            };
            // Returns 0 when no row has pr.AutoId, for example after that record was deleted.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除充值方式
        /// </summary>
        /// <param name="pr">被删除的充值方式实体</param>
        /// <returns>返回受影响的行数</returns>
        public int DelPayRecord(MisaZo.Entity.PayRecord pr)
        {
            // Only pr.AutoId is read, so the rest of the entity can be empty.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_PayRecord where [AutoId]=?AutoId");
            MySqlParameter[] parameters = {
                MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, pr.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取充值自动编号
        /// </summary>
        /// <param name="pr">充值实体</param>
        /// <returns></returns>
        public DataSet GetPayRecord(MisaZo.Entity.PayRecord pr)
        {
            // Passes null as the filter text, so records of every language are paged together. It
            // uses pr.ColumnList, pr.PageSize and pr.PageIndex, with "[AutoId]" as the key column
            // argument.
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_PayRecord", pr.ColumnList, null, pr.PageSize, pr.PageIndex, "[AutoId]"));
        }

        /// <summary>
        /// 获取充值记录
        /// </summary>
        /// <returns></returns>
        public DataSet GetPayRecord()
        {
            // Loads the whole table across all languages in one DataSet with no paging. The newest
            // AutoId comes first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_PayRecord order by [AutoId] desc");
        }

        /// <summary>
        /// Returns every recharge row stored for one language. The statement has no order by, so it
        /// does not fix the order of the rows.
        /// </summary>
        public DataSet GetPayRecord(string Languages)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_PayRecord where [Languages]=?Languages");
            MySqlParameter[] parameters = {
                MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 客户定向搜索充值记录
        /// </summary>
        public DataSet SearchPayRecord(MisaZo.Entity.PayRecord pr)
        {
            // Here builder holds only the filter fragments, not a full statement, and each
            // fragment starts with " and ". When no filter is set, the joined text is an empty
            // string rather than null when it reaches SqlBuilder.
            builder = new StringBuilder();
            ArrayList arl = new ArrayList();
            // Only the select list is built from caller text, and it first passes
            // FormatPayRecordColumnList. Every filter value goes in as a parameter.
            // Each filter is added only when its field is set, and the SQL text and its parameter
            // list grow together. A clause added without its parameter, or a parameter without its
            // clause, would make the command fail or go unbound. An empty PayModeName means "no
            // filter on pay mode".
            if (pr.PayModeName != "")
            {
                // Substring match. For example, "bank" matches a stored "Online bank". A % or _
                // inside the value still acts as a LIKE wildcard, because the value becomes part
                // of the pattern.
                builder.Append(" and [PayModeName] like concat('%',?PayModeName,'%')");
                arl.Add(MySqlHelper.MakeInParam("?PayModeName", MySqlDbType.VarChar, 50, pr.PayModeName));
            }
            if (pr.MemberId != "")
            {
                // MemberId is matched exactly, with no wildcards.
                builder.Append(" and [MemberId]=?MemberId");
                arl.Add(MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, pr.MemberId));
            }
            // DateTime.MinValue, the default value of DateTime, stands for "no date filter". So an
            // entity whose DepositingTime was never assigned searches across all dates.
            if (!pr.DepositingTime.Equals(DateTime.MinValue))
            {
                // Only exact equality is tested, with no date range.
                builder.Append(" and [DepositingTime]=?DepositingTime");
                arl.Add(MySqlHelper.MakeInParam("?DepositingTime", MySqlDbType.Date, 8, pr.DepositingTime));
            }
            // ArrayList holds object, so it must be converted to a typed array before it is passed
            // to the helper. The number of entries is anywhere from 0 to 3.
            MySqlParameter[] parameters = (MySqlParameter[])arl.ToArray(typeof(MySqlParameter));
            // FormatPayRecordColumnList runs before the query is built. A bad column list
            // therefore throws ArgumentException and no SQL is sent.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_PayRecord", FormatPayRecordColumnList(pr.ColumnList), builder.ToString(), pr.PageSize, pr.PageIndex, "[AutoId]"), parameters);
        }

        /// <summary>
        /// 校验并格式化查询列名列表
        /// </summary>
        private static string FormatPayRecordColumnList(string columnList)
        {
            // Null, empty and whitespace-only lists are all rejected, because no column could be
            // selected from them.
            if (columnList == null || columnList.Trim().Length == 0)
                throw new ArgumentException("Invalid column list.", "columnList");
            // Only this exact text passes straight through. "COUNT(*)" or " count(*)" does not
            // match, and it later fails the character check because of its parentheses.
            if (columnList == "count(*)")
                return columnList;
            StringBuilder result = new StringBuilder();
            // Every comma yields an item. "a,,b" or a trailing comma such as "a," produces an
            // empty item, which throws below.
            foreach (string item in columnList.Split(','))
            {
                string name = item.Trim();
                // A bare "*" is kept as it is and may sit beside named columns, as in "*,AutoId".
                if (name != "*")
                {
                    // One outer pair of brackets is removed, so "[MemberId]" and "MemberId" come
                    // out the same. A lone "[" is too short to strip and fails the character
                    // check, while "[]" strips to empty and throws.
                    if (name.Length > 1 && name.StartsWith("[") && name.EndsWith("]"))
                        name = name.Substring(1, name.Length - 2);
                    if (name.Length == 0)
                        throw new ArgumentException("Invalid column list.", "columnList");
                    foreach (char ch in name)
                    {
                        // char.IsLetterOrDigit also accepts non-Latin letters. Spaces, dots,
                        // quotes, brackets and parentheses are refused, so "Pay Mode" throws and
                        // "[[x]]" throws on its inner "[x]".
                        if (!char.IsLetterOrDigit(ch) && ch != '_')
                            throw new ArgumentException("Invalid column list.", "columnList");
                    }
                    // Every name is bracketed again, so the output is uniform however the caller
                    // wrote it.
                    name = "[" + name + "]";
                }
                if (result.Length > 0)
                    result.Append(",");
                result.Append(name);
            }
            // Example: " PayModeName , [MemberId],*" becomes "[PayModeName],[MemberId],*".
            return result.ToString();
        }

        /// <summary>
        /// 新增图片尺寸
        ///  新增图片尺寸
        /// </summary>
        /// <param name="ps">需要新增的尺寸实体类</param>
        /// <returns>新增成功为1失败为0</returns>
        public int AddPicSize(MisaZo.Entity.PicSize ps)
        {
            // Inserts one settings row for ps.Languages. Nothing here checks whether a row for
            // that language already exists.
            builder = new StringBuilder();
            builder.Append(" Insert Into MisaZo_PicSize([AutoAdaptation],[BrandPicHeight],[BrandPicWidth],[DeliveryPicHeight],[DeliveryPicWidth],[FLPicHeight],");
            builder.Append("[FLPicWidth],[LogoHeight],[LogoWidth],[ProBigPicHeight],[ProBigPicWidth],[ProSideViewHeight],");
            builder.Append("[ProSideViewWidth],[ProSmallPicHeight],[ProSmallPicWidth],[ThumbnailHeight],[ThumbnailWidth],[Languages]) Values (");
            builder.Append("?AutoAdaptation,?BrandPicHeight,?BrandPicWidth,?DeliveryPicHeight,?DeliveryPicWidth,?FLPicHeight,");
            builder.Append("?FLPicWidth,?LogoHeight,?LogoWidth,?ProBigPicHeight,?ProBigPicWidth,?ProSideViewHeight,");
            builder.Append("?ProSideViewWidth,?ProSmallPicHeight,?ProSmallPicWidth,?ThumbnailHeight,?ThumbnailWidth,?Languages)");
            // This array lists the parameters in a different order from the column list, which
            // works only because every placeholder is bound by name. All widths and heights go in
            // as VarChar of 20, so they are stored as text.
            MySqlParameter[] parameters = {
                MySqlHelper.MakeInParam("?ThumbnailWidth", MySqlDbType.VarChar, 20,ps.ThumbnailWidth),
                MySqlHelper.MakeInParam("?ThumbnailHeight", MySqlDbType.VarChar, 20, ps.ThumbnailHeight),
                MySqlHelper.MakeInParam("?ProSideViewWidth", MySqlDbType.VarChar,20, ps.ProSideViewWidth),
                MySqlHelper.MakeInParam("?ProSideViewHeight", MySqlDbType.VarChar, 20, ps.ProSideViewHeight),
                MySqlHelper.MakeInParam("?ProBigPicWidth", MySqlDbType.VarChar, 20, ps.ProBigPicWidth),
                MySqlHelper.MakeInParam("?ProBigPicHeight", MySqlDbType.VarChar,20, ps.ProBigPicHeight),
                MySqlHelper.MakeInParam("?ProSmallPicWidth", MySqlDbType.VarChar, 20, ps.ProSmallPicWidth),
                MySqlHelper.MakeInParam("?ProSmallPicHeight", MySqlDbType.VarChar, 20, ps.ProSmallPicHeight),
                MySqlHelper.MakeInParam("?AutoAdaptation", MySqlDbType.Bit, 2, ps.AutoAdaptation),
                MySqlHelper.MakeInParam("?BrandPicWidth",MySqlDbType.VarChar, 20, ps.BrandPicWidth),
                MySqlHelper.MakeInParam("?BrandPicHeight", MySqlDbType.VarChar, 20, ps.BrandPicHeight),
                MySqlHelper.MakeInParam("?FLPicWidth",MySqlDbType.VarChar, 20, ps.FLPicWidth),
                MySqlHelper.MakeInParam("?FLPicHeight", MySqlDbType.VarChar, 20, ps.FLPicHeight),
                MySqlHelper.MakeInParam("?LogoWidth", MySqlDbType.VarChar,20, ps.LogoWidth),
                MySqlHelper.MakeInParam("?LogoHeight", MySqlDbType.VarChar,20, ps.LogoHeight),
                MySqlHelper.MakeInParam("?DeliveryPicWidth",MySqlDbType.VarChar, 20, ps.DeliveryPicWidth),
                MySqlHelper.MakeInParam("?DeliveryPicHeight", MySqlDbType.VarChar, 20, ps.DeliveryPicHeight),
                MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, ps.Languages)
            };
            // The count of inserted rows comes back to the caller unchanged.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 修改图片尺寸
        ///  修改图片尺寸
        /// </summary>
        /// <param name="ps">需要修改的尺寸实体类</param>
        /// <returns>返回受影响的行数</returns>
        public int EditPicSize(MisaZo.Entity.PicSize ps)
        {
            // Updates every row whose Languages equals ps.Languages. When no such row exists,
            // nothing is written and 0 comes back, so AddPicSize has to create the row first.
            builder = new StringBuilder();
            builder.Append("update MisaZo_PicSize set [ThumbnailWidth]=?ThumbnailWidth,[ThumbnailHeight]=?ThumbnailHeight,[ProSideViewWidth]=?ProSideViewWidth,[ProSideViewHeight]=?ProSideViewHeight,");
            builder.Append("[ProBigPicWidth]=?ProBigPicWidth,[ProBigPicHeight]=?ProBigPicHeight,[ProSmallPicWidth]=?ProSmallPicWidth,[ProSmallPicHeight]=?ProSmallPicHeight,[AutoAdaptation]=?AutoAdaptation,");
            builder.Append("[BrandPicWidth]=?BrandPicWidth,[BrandPicHeight]=?BrandPicHeight,[FLPicWidth]=?FLPicWidth,[FLPicHeight]=?FLPicHeight,[LogoWidth]=?LogoWidth,[LogoHeight]=?LogoHeight,[DeliveryPicWidth]=?DeliveryPicWidth,[DeliveryPicHeight]=?DeliveryPicHeight where [Languages]=?Languages");
            // This set matches AddPicSize, but Languages serves only as the WHERE key and is never
            // changed.
            MySqlParameter[] parameters = {
                 MySqlHelper.MakeInParam("?ThumbnailWidth", MySqlDbType.VarChar, 20, ps.ThumbnailWidth),
                MySqlHelper.MakeInParam("?ThumbnailHeight", MySqlDbType.VarChar, 20, ps.ThumbnailHeight),
                MySqlHelper.MakeInParam("?ProSideViewWidth", MySqlDbType.VarChar,20, ps.ProSideViewWidth),
                MySqlHelper.MakeInParam("?ProSideViewHeight", MySqlDbType.VarChar, 20, ps.ProSideViewHeight),
                MySqlHelper.MakeInParam("?ProBigPicWidth", MySqlDbType.VarChar, 20, ps.ProBigPicWidth),
                MySqlHelper.MakeInParam("?ProBigPicHeight", MySqlDbType.VarChar,20, ps.ProBigPicHeight),
                MySqlHelper.MakeInParam("?ProSmallPicWidth", MySqlDbType.VarChar, 20, ps.ProSmallPicWidth),
                MySqlHelper.MakeInParam("?ProSmallPicHeight", MySqlDbType.VarChar, 20, ps.ProSmallPicHeight),
                MySqlHelper.MakeInParam("?AutoAdaptation", MySqlDbType.Bit, 2, ps.AutoAdaptation),
                MySqlHelper.MakeInParam("?BrandPicWidth",MySqlDbType.VarChar, 20, ps.BrandPicWidth),
                MySqlHelper.MakeInParam("?BrandPicHeight", MySqlDbType.VarChar, 20, ps.BrandPicHeight),
                MySqlHelper.MakeInParam("?FLPicWidth",MySqlDbType.VarChar, 20, ps.FLPicWidth),
                MySqlHelper.MakeInParam("?FLPicHeight", MySqlDbType.VarChar, 20, ps.FLPicHeight),
                MySqlHelper.MakeInParam("?LogoWidth", MySqlDbType.VarChar,20, ps.LogoWidth),
                MySqlHelper.MakeInParam("?LogoHeight", MySqlDbType.VarChar,20, ps.LogoHeight),
                MySqlHelper.MakeInParam("?DeliveryPicWidth",MySqlDbType.VarChar, 20, ps.DeliveryPicWidth),
                MySqlHelper.MakeInParam("?DeliveryPicHeight", MySqlDbType.VarChar, 20, ps.DeliveryPicHeight),
                 MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, ps.Languages)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取尺寸 
        /// </summary>
        /// <returns>尺寸表</returns>
        public DataSet GetPicSize()
        {
            // Returns the size rows of every language with no filter.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_PicSize");
        }

        /// <summary>
        /// 根据编号查询尺寸
        /// </summary>
        /// <param name="ps"></param>
        /// <returns></returns>
        public DataSet GetPicSize(MisaZo.Entity.PicSize ps)
        {
            builder = new StringBuilder();
            // At most one row comes back. If several rows share the language, the statement has no
            // order by, so it does not fix which of them is returned.
            builder.Append("Select * From MisaZo_PicSize Where [Languages]=?Languages limit 1");
            MySqlParameter[] parameters = {
                                           MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,ps.Languages)
                                              };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parameters);
        }


        /// <summary>
        /// Inserts one watermark settings row for pwm.Languages and returns the affected-row count.
        /// Transparency is bound as Decimal and IsBlod as Bit, while the remaining fields go in as
        /// text.
        /// </summary>
        public int AddPicWaterMark(MisaZo.Entity.PicWaterMark pwm)
        {
            builder = new StringBuilder();
            // The column name [Transparency] is split across two Append calls: "[" ends this
            // string and "Transparency]" begins the next one. Editing either line must keep both
            // halves together.
            builder.Append("Insert Into MisaZo_PicWaterMark([FontFamily],[FontSize],[IsBlod],[Languages],[PicPath],[ShadowColor],[ShowLocation],[TextInfo],[");
            builder.Append("Transparency],[WaterMarkColor]) Values (");
            builder.Append("?FontFamily,?FontSize,?IsBlod,?Languages,?PicPath,?ShadowColor,?ShowLocation,?TextInfo,");
            builder.Append("?Transparency,?WaterMarkColor)");
            MySqlParameter[] parameters={
                                        MySqlHelper.MakeInParam("?FontFamily",MySqlDbType.VarChar,50,pwm.FontFamily),
                                        MySqlHelper.MakeInParam("?FontSize",MySqlDbType.VarChar,20,pwm.FontSize),
                                        MySqlHelper.MakeInParam("?IsBlod",MySqlDbType.Bit,2,pwm.IsBlod),
                                        MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,pwm.Languages),
                                        MySqlHelper.MakeInParam("?PicPath",MySqlDbType.VarChar,100,pwm.PicPath),
                                        MySqlHelper.MakeInParam("?ShadowColor",MySqlDbType.VarChar,20,pwm.ShadowColor),
                                        MySqlHelper.MakeInParam("?ShowLocation",MySqlDbType.VarChar,20,pwm.ShowLocation),
                                        MySqlHelper.MakeInParam("?TextInfo",MySqlDbType.VarChar,50,pwm.TextInfo),
                                        MySqlHelper.MakeInParam("?Transparency",MySqlDbType.Decimal,9,pwm.Transparency),
                                        MySqlHelper.MakeInParam("?WatermarkColor",MySqlDbType.VarChar,20,pwm.WaterMarkColor)};
            // Like the other inserts, a successful single-row insert returns 1 here.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parameters);
        }   

		
	}
}
