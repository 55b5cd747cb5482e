/*
 * Implements the member-centre part of the SQL Server data provider. Every method builds a
 * SqlParameter array through SqlHelper.MakeInParam and runs one or a few statements through
 * SqlHelper. The Check methods return match counts, the Edit, Update and Sell methods return
 * affected-row numbers so callers can tell whether a row changed, and the Get methods return
 * DataSets as the query produced them. The methods share no state besides the database.
 * GetSmsVerificationCode alone reads, then writes, then reads again, and both recharge-card status
 * updates guard the old status in their where clause, so a repeated or competing call changes no
 * row.
 */
namespace MisaZo.Data
{
    #region 导入

    using System;
    using System.Data;
    using System.Text;

    using MisaZo.Common;
    using MisaZo.Entity;
    using System.Data.SqlClient;

    #endregion

    /// <summary>
    /// 会员中心：密码、支付密码、短信绑定、充值卡、积分与等级、站内短信、推荐会员
    /// </summary>
    public partial class SqlServer
    {
        #region 会员密码与短信
        /// <summary>
        /// Counts members whose id and full name both match. A nonzero result means the name
        /// belongs to that member.
        /// </summary>
        public int CheckMemberFullName(string memberId, string fullName)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId), SqlHelper.MakeInParam("@FullName", SqlDbType.NVarChar, 50, fullName) };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Member where [MemberId]=@MemberId and [FullName]=@FullName", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// The password is compared exactly as passed with the stored [Password] column, so the
        /// caller must supply it in the form it is stored in.
        /// </summary>
        public int CheckMemberPassword(string memberId, string password)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId), SqlHelper.MakeInParam("@Password", SqlDbType.NVarChar, 50, password) };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Member where [MemberId]=@MemberId and [Password]=@Password", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// Same pattern as the password check, against the [PayPassword] column that
        /// EditMemberPayPassword writes.
        /// </summary>
        public int CheckMemberPayPassword(string memberId, string payPassword)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId), SqlHelper.MakeInParam("@PayPassword", SqlDbType.NVarChar, 50, payPassword) };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Member where [MemberId]=@MemberId and [PayPassword]=@PayPassword", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// The affected-row count is 0 when no member has that id, which lets the caller tell a
        /// failed edit from a successful one.
        /// </summary>
        public int EditMemberPayPassword(string memberId, string payPassword)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@PayPassword", SqlDbType.NVarChar, 50, payPassword), SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [PayPassword]=@PayPassword where [MemberId]=@MemberId", para);
        }

        /// <summary>
        /// The phone and the SMS pay-confirmation flag are written in one statement, so one can
        /// never be saved without the other.
        /// </summary>
        public int EditMemberSmsCellPhone(string memberId, string smsCellPhone, bool isOpenSmsConfirmPay)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@smsCellPhone", SqlDbType.NVarChar, 20, smsCellPhone), SqlHelper.MakeInParam("@IsOpenSmsConfirmPay", SqlDbType.Bit, 1, isOpenSmsConfirmPay), SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [smsCellPhone]=@smsCellPhone,[IsOpenSmsConfirmPay]=@IsOpenSmsConfirmPay where [MemberId]=@MemberId", para);
        }

        /// <summary>
        /// Changes only the flag and leaves the bound phone as it is;
        /// GetMemberSmsCellPhoneAndSmsConfirmPay reads both back.
        /// </summary>
        public int EditMemberSmsConfirmPayStatus(string memberId, bool isOpenSmsConfirmPay)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@IsOpenSmsConfirmPay", SqlDbType.Bit, 1, isOpenSmsConfirmPay), SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [IsOpenSmsConfirmPay]=@IsOpenSmsConfirmPay where [MemberId]=@MemberId", para);
        }

        public DataSet GetMemberSmsCellPhoneAndSmsConfirmPay(string memberId)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId) };
            return SqlHelper.RunParamedSqlGetDataSet("select [smsCellPhone],[IsOpenSmsConfirmPay] from MisaZo_Member where [MemberId]=@MemberId", para);
        }

        /// <summary>
        /// isSended为true时读取该会员、IP已发出的验证码；为false时生成新验证码(发送次数1-3循环)，
        /// 并连同会员绑定的手机号、开启的短信接口帐号一并返回
        /// </summary>
        public DataSet GetSmsVerificationCode(string memberId, string ip, bool isSended)
        {
            // Verification rows are keyed by member and IP together, so the same member on another
            // IP has a separate code and a separate send counter.
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId), SqlHelper.MakeInParam("@Ip", SqlDbType.NVarChar, 50, ip) };
            if (isSended)
            {
                return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_SmsVerification where [MemberId]=@MemberId and [Ip]=@Ip", para);
            }
            // This lookup only decides between the update and the insert below.
            DataSet ds = SqlHelper.RunParamedSqlGetDataSet("select [smsSendNum] from MisaZo_SmsVerification where [MemberId]=@MemberId and [Ip]=@Ip", para);
            // Seeding Random from a fresh Guid hash gives a per-call seed rather than a
            // clock-based one. Next(100000, 1000000) yields a six-digit code from 100000 to
            // 999999, because the upper bound is exclusive.
            string randNum = new Random(Guid.NewGuid().GetHashCode()).Next(100000, 1000000).ToString();
            SqlParameter[] setPara = { SqlHelper.MakeInParam("@smsRandNum", SqlDbType.NVarChar, 20, randNum), SqlHelper.MakeInParam("@smsSendTime", SqlDbType.DateTime, 8, DateTime.Now), SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId), SqlHelper.MakeInParam("@Ip", SqlDbType.NVarChar, 50, ip) };
            // Whether a row exists is judged by Util.CheckDataSet. With an existing row the code
            // and time are replaced and smsSendNum advances 1→2→3, then wraps back to 1. Without a
            // row, a new one starts at 1.
            if (Util.CheckDataSet(ds))
            {
                SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_SmsVerification set [smsRandNum]=@smsRandNum,[smsSendNum]=(case when [smsSendNum]>=3 then 1 else [smsSendNum]+1 end),[smsSendTime]=@smsSendTime where [MemberId]=@MemberId and [Ip]=@Ip", setPara);
            }
            else
            {
                SqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_SmsVerification([MemberId],[Ip],[smsRandNum],[smsSendNum],[smsSendTime]) values(@MemberId,@Ip,@smsRandNum,1,@smsSendTime)", setPara);
            }
            // New parameter objects are built for the final read instead of reusing para.
            SqlParameter[] getPara = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId), SqlHelper.MakeInParam("@Ip", SqlDbType.NVarChar, 50, ip) };
            // The inner join to MisaZo_Member returns nothing if the member row is gone. The left
            // join on IsOpen=1 gives one row per open SMS account. For example, two open accounts
            // give two rows for the same code, and no open account gives one row with null Account
            // and Pwd and ServiceProvider 0.
            return SqlHelper.RunParamedSqlGetDataSet("select v.[smsRandNum],v.[smsSendNum],v.[smsSendTime],m.[smsCellPhone],s.[Account],s.[password] as Pwd,(case when s.[AutoId] is null then 0 else 1 end) as ServiceProvider from (MisaZo_SmsVerification v inner join MisaZo_Member m on m.[MemberId]=v.[MemberId]) left join MisaZo_SMS s on s.[IsOpen]=1 where v.[MemberId]=@MemberId and v.[Ip]=@Ip", getPara);
        }

        /// <summary>
        /// Lists the members whose RecommendManId is this member, newest AutoId first, with their
        /// registration time.
        /// </summary>
        public DataSet GetPromotionMember(string memberId)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@RecommendManId", SqlDbType.NVarChar, 20, memberId) };
            return SqlHelper.RunParamedSqlGetDataSet("select [MemberId],[AddingTime] from MisaZo_Member where [RecommendManId]=@RecommendManId order by [AutoId] desc", para);
        }
        #endregion

        #region 积分与等级
        /// <summary>
        /// Sets the new rank and deducts its point cost in a single statement. For example,
        /// PointNum 350 with consumePointNum 100 leaves 250.
        /// </summary>
        public int UpdateMemberRank(string memberId, int rankId, int consumePointNum)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@RankId", SqlDbType.Int, 4, rankId), SqlHelper.MakeInParam("@PointNum", SqlDbType.Int, 4, consumePointNum), SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [RankId]=@RankId,[PointNum]=[PointNum]-@PointNum where [MemberId]=@MemberId", para);
        }

        /// <summary>
        /// 所需积分高于当前等级的下一个等级，没有时返回-1
        /// </summary>
        public int GetNextRankId(int rankId)
        {
            // The subquery reads the current rank's NeedPointsNum, and the outer query picks the
            // lowest threshold above it. With thresholds 0, 100 and 500 and a current rank at 100,
            // the result is the rank at 500. An unknown rankId makes the subquery null, so no rank
            // compares greater. Ranks sharing the current threshold are skipped because the
            // comparison is strict.
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, rankId) };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue("select top 1 [AutoId] from MisaZo_MemberRank where [NeedPointsNum]>(select [NeedPointsNum] from MisaZo_MemberRank where [AutoId]=@AutoId) order by [NeedPointsNum] asc", para);
            return o == null ? -1 : Convert.ToInt32(o);
        }

        /// <summary>
        /// The entry's time comes from the application server's clock at insert, not from the
        /// entity; PointSum, IsPlus and Remarks are stored as given.
        /// </summary>
        public int AddPointLog(PointLog pl)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, pl.MemberId), SqlHelper.MakeInParam("@PointSum", SqlDbType.Int, 4, pl.PointSum), SqlHelper.MakeInParam("@IsPlus", SqlDbType.Bit, 1, pl.IsPlus), SqlHelper.MakeInParam("@Remarks", SqlDbType.NVarChar, 200, pl.Remarks), SqlHelper.MakeInParam("@AddingTime", SqlDbType.DateTime, 8, DateTime.Now) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_PointLog([MemberId],[PointSum],[IsPlus],[Remarks],[AddingTime]) values(@MemberId,@PointSum,@IsPlus,@Remarks,@AddingTime)", para);
        }

        /// <summary>
        /// Paging and sorting come from the entity. The member filter is passed as an " and ..."
        /// fragment, the form the builders in this document append after "where 1=1".
        /// </summary>
        public DataSet GetMemberPointLog(PointLog pl)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, pl.MemberId) };
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_PointLog", pl.ColumnList, " and [MemberId]=@MemberId", pl.PageSize, pl.PageIndex, pl.SortingName), para);
        }
        #endregion

        #region 充值卡
        /// <summary>
        /// 卡号密码相符、未使用(Status不为2)且未过期的卡数
        /// </summary>
        public int CheckRechargeCard(string cardNum, string cardPwd)
        {
            // "ExpiringDate>=@Now" keeps a card valid up to and including its expiry instant,
            // measured on the application clock rather than the database's.
            SqlParameter[] para = { SqlHelper.MakeInParam("@CardNum", SqlDbType.NVarChar, 50, cardNum), SqlHelper.MakeInParam("@CardPwd", SqlDbType.NVarChar, 50, cardPwd), SqlHelper.MakeInParam("@Now", SqlDbType.DateTime, 8, DateTime.Now) };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_RechargeCard where [CardNum]=@CardNum and [CardPwd]=@CardPwd and [Status]<>2 and [ExpiringDate]>=@Now", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// There is no status or expiry filter here; validity is CheckRechargeCard's job. An
        /// unknown card number and password pair yields 0.
        /// </summary>
        public decimal GetRechargeCardFaceValue(string cardNum, string cardPwd)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@CardNum", SqlDbType.NVarChar, 50, cardNum), SqlHelper.MakeInParam("@CardPwd", SqlDbType.NVarChar, 50, cardPwd) };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue("select [FaceValue] from MisaZo_RechargeCard where [CardNum]=@CardNum and [CardPwd]=@CardPwd", para);
            return o == null ? 0 : Util.ChangeStrToDecimal(o.ToString());
        }

        /// <summary>
        /// 改变卡的状态并记下会员(帐户余额由充值记录AddPayRecord加入)
        /// </summary>
        public int EditRechargeCardStatus(string cardNum, string cardPwd, int status, string memberId)
        {
            // The Status<>@Status guard makes a repeat call change nothing. Redeeming the same
            // card twice returns 1 and then 0, so the caller can spot a card already in that
            // status. The card's MemberId is overwritten with the given member.
            SqlParameter[] para = { SqlHelper.MakeInParam("@Status", SqlDbType.Int, 4, status), SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId), SqlHelper.MakeInParam("@CardNum", SqlDbType.NVarChar, 50, cardNum), SqlHelper.MakeInParam("@CardPwd", SqlDbType.NVarChar, 50, cardPwd) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_RechargeCard set [Status]=@Status,[MemberId]=@MemberId where [CardNum]=@CardNum and [CardPwd]=@CardPwd and [Status]<>@Status", para);
        }

        /// <summary>
        /// 会员已付款订单中商品proId的购买数量(不是该会员已付款的订单或订单无此商品时为0)
        /// </summary>
        public int GetPaidOrderProNum(string orderNo, string memberId, int proId)
        {
            // Sums ItemNum over all detail lines for the product; for example, two lines of 2 and
            // 3 give 5. Joining on MemberId and PaidFlag=1 means another member's order, or an
            // unpaid one, contributes nothing.
            SqlParameter[] para = { SqlHelper.MakeInParam("@OrderId", SqlDbType.NVarChar, 50, orderNo), SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId), SqlHelper.MakeInParam("@ProId", SqlDbType.Int, 4, proId) };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue("select sum(d.[ItemNum]) from MisaZo_OrderDetails d inner join MisaZo_OrderInfo o on o.[AutoId]=d.[OrderAutoId] where o.[OrderId]=@OrderId and o.[MemberId]=@MemberId and o.[PaidFlag]=1 and d.[ProId]=@ProId", para);
            return o == null ? 0 : Util.ChangeStrToInt(o.ToString());
        }

        /// <summary>
        /// 关联商品proId的充值卡：会员的(已售出3给会员，或会员已使用2)在前，其后为未使用(1)且未过期的
        /// </summary>
        public DataSet GetProductRechargeCard(string proId, string memberId)
        {
            // "Status desc" puts sold cards (3) first, then used ones (2), then unused ones (1),
            // each group in ascending AutoId order. Rows with status 2 or 3 are limited to this
            // member. Unused, unexpired cards are listed for any member.
            SqlParameter[] para = { SqlHelper.MakeInParam("@RelatingProductId", SqlDbType.NVarChar, 50, proId), SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId), SqlHelper.MakeInParam("@Now", SqlDbType.DateTime, 8, DateTime.Now) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_RechargeCard where [RelatingProductId]=@RelatingProductId and (([Status] in (2,3) and [MemberId]=@MemberId) or ([Status]=1 and [ExpiringDate]>=@Now)) order by [Status] desc,[AutoId]", para);
        }

        /// <summary>
        /// 将一张未使用的卡标为已售出(3)给会员
        /// </summary>
        public int SellRechargeCard(int autoId, string memberId)
        {
            // The Status=1 condition lets only one sale of a card succeed; a second sale of the
            // same AutoId affects 0 rows.
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId), SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, autoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_RechargeCard set [Status]=3,[MemberId]=@MemberId where [AutoId]=@AutoId and [Status]=1", para);
        }
        #endregion

        #region 站内短信
        public int AddSiteNote(SiteNote sn)
        {
            // Content is bound as NText with size 0, and AddingTime is the application clock at
            // insert.
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, sn.MemberId), SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 100, sn.Title), SqlHelper.MakeInParam("@Content", SqlDbType.NText, 0, sn.Content), SqlHelper.MakeInParam("@IsOld", SqlDbType.Bit, 1, sn.IsOld), SqlHelper.MakeInParam("@AddingTime", SqlDbType.DateTime, 8, DateTime.Now) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_SiteNote([MemberId],[Title],[Content],[IsOld],[AddingTime]) values(@MemberId,@Title,@Content,@IsOld,@AddingTime)", para);
        }

        public DataSet GetMemberSiteNote(SiteNote sn)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, sn.MemberId) };
            // The sort column is fixed to [AutoId]; unlike GetMemberPointLog, the entity's sort
            // name is not used.
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_SiteNote", sn.ColumnList, " and [MemberId]=@MemberId", sn.PageSize, sn.PageIndex, "[AutoId]"), para);
        }

        public DataSet GetMemberReSiteNote(ReSiteNote rsn)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, rsn.MemberId) };
            // Replies are read from MisaZo_ReSiteNote by MemberId, with the same paging as the
            // notes above.
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_ReSiteNote", rsn.ColumnList, " and [MemberId]=@MemberId", rsn.PageSize, rsn.PageIndex, "[AutoId]"), para);
        }

        public DataSet GetSiteNote(int AutoId)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_SiteNote where [AutoId]=@AutoId", para);
        }
        #endregion

        #region 商品咨询
        public DataSet GetMemberProInquiry(ProInquiry pi)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, pi.MemberId) };
            // Same paging pattern, over the member's product inquiries.
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_ProInquiry", pi.ColumnList, " and [MemberId]=@MemberId", pi.PageSize, pi.PageIndex, "[AutoId]"), para);
        }
        #endregion

        #region 订单赠送礼品
        public DataSet GetOrderinfo(Order o)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, o.AutoId) };
            // PaymentStatus is derived from PaidFlag: 1 gives 2, and any other value, null
            // included, gives 1. ColumnList is inserted into the select as it stands, so it must
            // be a valid column list for MisaZo_OrderInfo.
            return SqlHelper.RunParamedSqlGetDataSet("select " + o.ColumnList + ",(case when [PaidFlag]=1 then 2 else 1 end) as PaymentStatus from MisaZo_OrderInfo where [AutoId]=@AutoId", para);
        }

        public DataSet GetOrderUserInfo(Order o)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, o.AutoId) };
            // Same shape as GetOrderinfo, but the PaymentStatus column here carries GiftStatus
            // with null mapped to 0. Callers reading PaymentStatus from this set therefore get the
            // gift status.
            return SqlHelper.RunParamedSqlGetDataSet("select " + o.ColumnList + ",isnull([GiftStatus],0) as PaymentStatus from MisaZo_OrderInfo where [AutoId]=@AutoId", para);
        }

        /// <summary>
        /// 订单的商品明细及随商品赠送的礼品；OnlyDetails为1时只取明细
        /// </summary>
        public DataSet GetOrderGiftList(OrderGiftList ogl)
        {
            // OrderGiftList.OrderId holds the order's AutoId and is matched against OrderAutoId.
            SqlParameter[] para = { SqlHelper.MakeInParam("@OrderAutoId", SqlDbType.Int, 4, ogl.OrderId) };
            // Any value other than 1 falls through to the joined product and gift list.
            if (ogl.OnlyDetails == 1)
            {
                return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_OrderDetails where [OrderAutoId]=@OrderAutoId", para);
            }
            // The left joins keep detail lines whose product or gift row is missing, with ProName
            // or GiftName null. A line with no gift shows a null GiftName.
            return SqlHelper.RunParamedSqlGetDataSet("select d.[AutoId],p.[ProName],d.[ItemNum],g.[GiftName] from (MisaZo_OrderDetails d left join MisaZo_Product p on p.[AutoId]=d.[ProId]) left join MisaZo_Gift g on g.[AutoId]=d.[GiftId] where d.[OrderAutoId]=@OrderAutoId", para);
        }

        /// <summary>
        /// 礼品交由网站发货(3)
        /// </summary>
        public int SendGift(int orderAutoId)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, orderAutoId) };
            // Sets status 3 whatever the previous value was; the count is 0 only when no order has
            // that AutoId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [GiftStatus]=3 where [AutoId]=@AutoId", para);
        }
        #endregion

        #region 分类与充值卡商品
        public DataSet GetCategoryByParentId(int parentId)
        {
            // parentId is converted to text and bound as NVarChar for the [ParentId] comparison.
            // Children come back ordered by ascending SortingValue.
            SqlParameter[] para = { SqlHelper.MakeInParam("@ParentId", SqlDbType.NVarChar, 50, parentId.ToString()) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_Category where [ParentId]=@ParentId order by [SortingValue]", para);
        }

        public DataSet GetCatAttributeByAttrName(int catId, string attrName)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@CatId", SqlDbType.Int, 4, catId), SqlHelper.MakeInParam("@AttrName", SqlDbType.NVarChar, 50, attrName) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ProAttribute where [CatId]=@CatId and [AttrName]=@AttrName", para);
        }

        /// <summary>
        /// 分类下自定义属性为attrArrayValue的商品(充值卡)，RetailPrice取市场价
        /// </summary>
        public DataSet GetRechargeCardProduct(int catId, string attrArrayValue)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@ParentId", SqlDbType.Int, 4, catId), SqlHelper.MakeInParam("@CostomAttribute", SqlDbType.NVarChar, 200, attrArrayValue) };
            // catId is bound to @ParentId and matched against the product's ParentId. The custom
            // attribute must equal attrArrayValue exactly.
            return SqlHelper.RunParamedSqlGetDataSet("select [AutoId],[MarketPrice] as RetailPrice from MisaZo_Product where [ParentId]=@ParentId and [CostomAttribute]=@CostomAttribute", para);
        }
        #endregion
    }
}
