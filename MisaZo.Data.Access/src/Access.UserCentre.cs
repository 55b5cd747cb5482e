/*
 * Provides data access for the member centre through parameterized AccessHelper calls against an
 * Access database. OleDb parameters bind by position, so every array follows the placeholder order
 * of its SQL. The check methods return row counts and turn a null first cell into 0. SMS codes are
 * kept per member and IP. Recharge cards move between status 1 (unused), 3 (sold to a member) and
 * 2 (used), and each status update is guarded by a WHERE on the current status, so repeating the
 * call changes nothing. Paged reads pass a condition fragment to AccessHelper.SqlBuilder.
 */
namespace MisaZo.Data
{
    #region 导入

    using System;
    using System.Data;
    using System.Text;

    using MisaZo.Common;
    using MisaZo.Entity;
    using System.Data.OleDb;

    #endregion

    /// <summary>
    /// 会员中心：密码、支付密码、短信绑定、充值卡、积分与等级、站内短信、推荐会员
    /// </summary>
    public partial class Access
    {
        #region 会员密码与短信
        /// <summary>
        /// Counts the member rows that match both the id and the full name, returning 0 when
        /// nothing matches.
        /// </summary>
        public int CheckMemberFullName(string memberId, string fullName)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@FullName", OleDbType.VarChar, 50, fullName) };
            object o = AccessHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Member where [MemberId]=@MemberId and [FullName]=@FullName", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// The password is compared exactly as passed in, so any encoding must be applied before
        /// the call. Returns the matching row count, which is 0 for a wrong password or an unknown
        /// member.
        /// </summary>
        public int CheckMemberPassword(string memberId, string password)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@Password", OleDbType.VarChar, 50, password) };
            object o = AccessHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Member where [MemberId]=@MemberId and [Password]=@Password", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// Performs the same check against PayPassword, which is stored apart from the login
        /// password.
        /// </summary>
        public int CheckMemberPayPassword(string memberId, string payPassword)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@PayPassword", OleDbType.VarChar, 50, payPassword) };
            object o = AccessHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Member where [MemberId]=@MemberId and [PayPassword]=@PayPassword", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        public int EditMemberPayPassword(string memberId, string payPassword)
        {
            // PayPassword comes first in the array because the SET clause precedes the WHERE.
            OleDbParameter[] para = { AccessHelper.MakeInParam("@PayPassword", OleDbType.VarChar, 50, payPassword), AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [PayPassword]=@PayPassword where [MemberId]=@MemberId", para);
        }

        public int EditMemberSmsCellPhone(string memberId, string smsCellPhone, bool isOpenSmsConfirmPay)
        {
            // Writes the phone number and the confirm-pay switch together; the Boolean parameters
            // here are built with size 1.
            OleDbParameter[] para = { AccessHelper.MakeInParam("@smsCellPhone", OleDbType.VarChar, 20, smsCellPhone), AccessHelper.MakeInParam("@IsOpenSmsConfirmPay", OleDbType.Boolean, 1, isOpenSmsConfirmPay), AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [smsCellPhone]=@smsCellPhone,[IsOpenSmsConfirmPay]=@IsOpenSmsConfirmPay where [MemberId]=@MemberId", para);
        }

        public int EditMemberSmsConfirmPayStatus(string memberId, bool isOpenSmsConfirmPay)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@IsOpenSmsConfirmPay", OleDbType.Boolean, 1, isOpenSmsConfirmPay), AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId) };
            // Changes only the switch, leaving the bound phone number as it is.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [IsOpenSmsConfirmPay]=@IsOpenSmsConfirmPay where [MemberId]=@MemberId", para);
        }

        public DataSet GetMemberSmsCellPhoneAndSmsConfirmPay(string memberId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId) };
            // Returns one row per matching member, holding the bound phone and whether SMS
            // confirmation of payment is on.
            return AccessHelper.RunParamedSqlGetDataSet("select [smsCellPhone],[IsOpenSmsConfirmPay] from MisaZo_Member where [MemberId]=@MemberId", para);
        }

        /// <summary>
        /// isSended为true时读取该会员、IP已发出的验证码；为false时生成新验证码(发送次数1-3循环)，
        /// 并连同会员绑定的手机号、开启的短信接口帐号一并返回
        /// </summary>
        public DataSet GetSmsVerificationCode(string memberId, string ip, bool isSended)
        {
            // The same two-parameter array serves both reads, since both filter on MemberId and
            // then Ip in that order.
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@Ip", OleDbType.VarChar, 50, ip) };
            if (isSended)
            {
                // When isSended is true, nothing is generated or written; the stored row for this
                // member and IP is returned, and it is empty if no code was ever sent.
                return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_SmsVerification where [MemberId]=@MemberId and [Ip]=@Ip", para);
            }
            DataSet ds = AccessHelper.RunParamedSqlGetDataSet("select [smsSendNum] from MisaZo_SmsVerification where [MemberId]=@MemberId and [Ip]=@Ip", para);
            // Next(100000, 1000000) has an exclusive upper bound, so the code always has six
            // digits, from 100000 to 999999. The Random is seeded from a new Guid's hash, so each
            // call gets its own seed.
            string randNum = new Random(Guid.NewGuid().GetHashCode()).Next(100000, 1000000).ToString();
            OleDbParameter[] setPara = { AccessHelper.MakeInParam("@smsRandNum", OleDbType.VarChar, 20, randNum), AccessHelper.MakeInParam("@smsSendTime", OleDbType.Date, 8, DateTime.Now), AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@Ip", OleDbType.VarChar, 50, ip) };
            // An existing row for this member and IP is updated in place; otherwise a new row is
            // inserted with a send count of 1.
            if (Util.CheckDataSet(ds))
            {
                // The send count wraps: 1 becomes 2, 2 becomes 3, and 3 or more goes back to 1.
                // The new code and send time replace the old ones.
                AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_SmsVerification set [smsRandNum]=@smsRandNum,[smsSendNum]=iif([smsSendNum]>=3,1,[smsSendNum]+1),[smsSendTime]=@smsSendTime where [MemberId]=@MemberId and [Ip]=@Ip", setPara);
            }
            else
            {
                // OleDb 按位置传参
                OleDbParameter[] insertPara = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@Ip", OleDbType.VarChar, 50, ip), AccessHelper.MakeInParam("@smsRandNum", OleDbType.VarChar, 20, randNum), AccessHelper.MakeInParam("@smsSendTime", OleDbType.Date, 8, DateTime.Now) };
                AccessHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_SmsVerification([MemberId],[Ip],[smsRandNum],[smsSendNum],[smsSendTime]) values(@MemberId,@Ip,@smsRandNum,1,@smsSendTime)", insertPara);
            }
            OleDbParameter[] getPara = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@Ip", OleDbType.VarChar, 50, ip) };
            // Reads back the code just stored together with the member's phone. Account and Pwd
            // come from the first MisaZo_SMS row with IsOpen true, and ServiceProvider is 1 when
            // any such row exists, otherwise 0. Because of the inner join, no row is returned when
            // the member is missing from MisaZo_Member.
            return AccessHelper.RunParamedSqlGetDataSet("select v.[smsRandNum],v.[smsSendNum],v.[smsSendTime],m.[smsCellPhone],(select top 1 [Account] from MisaZo_SMS where [IsOpen]=true) as Account,(select top 1 [password] from MisaZo_SMS where [IsOpen]=true) as Pwd,iif((select count(*) from MisaZo_SMS where [IsOpen]=true)>0,1,0) as ServiceProvider from MisaZo_SmsVerification v inner join MisaZo_Member m on m.[MemberId]=v.[MemberId] where v.[MemberId]=@MemberId and v.[Ip]=@Ip", getPara);
        }

        public DataSet GetPromotionMember(string memberId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@RecommendManId", OleDbType.VarChar, 20, memberId) };
            // Lists the members whose RecommendManId is this member, newest by AutoId first; the
            // id is bound as a VarChar of size 20.
            return AccessHelper.RunParamedSqlGetDataSet("select [MemberId],[AddingTime] from MisaZo_Member where [RecommendManId]=@RecommendManId order by [AutoId] desc", para);
        }
        #endregion

        #region 积分与等级
        public int UpdateMemberRank(string memberId, int rankId, int consumePointNum)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@RankId", OleDbType.Integer, 4, rankId), AccessHelper.MakeInParam("@PointNum", OleDbType.Integer, 4, consumePointNum), AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId) };
            // Sets the new rank and subtracts the points it costs from the stored value in one
            // statement. For example, a PointNum of 1500 with a consumePointNum of 1000 leaves
            // 500.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [RankId]=@RankId,[PointNum]=[PointNum]-@PointNum where [MemberId]=@MemberId", para);
        }

        /// <summary>
        /// 所需积分高于当前等级的下一个等级，没有时返回-1
        /// </summary>
        public int GetNextRankId(int rankId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, rankId) };
            // The subquery reads the current rank's NeedPointsNum, and the outer query takes the
            // rank with the smallest higher threshold. With ranks needing 0, 1000 and 5000 points,
            // the 1000 rank gives the 5000 rank's AutoId, while the 5000 rank gives no row and
            // hence -1. An unknown rankId makes the subquery empty, so it also matches nothing.
            object o = AccessHelper.RunParamedSqlGetFirstCellValue("select top 1 [AutoId] from MisaZo_MemberRank where [NeedPointsNum]>(select [NeedPointsNum] from MisaZo_MemberRank where [AutoId]=@AutoId) order by [NeedPointsNum] asc", para);
            return o == null ? -1 : Convert.ToInt32(o);
        }

        public int AddPointLog(PointLog pl)
        {
            // AddingTime is stamped from DateTime.Now, while PointSum and IsPlus are stored as
            // given.
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, pl.MemberId), AccessHelper.MakeInParam("@PointSum", OleDbType.Integer, 4, pl.PointSum), AccessHelper.MakeInParam("@IsPlus", OleDbType.Boolean, 1, pl.IsPlus), AccessHelper.MakeInParam("@Remarks", OleDbType.VarChar, 200, pl.Remarks), AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, DateTime.Now) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_PointLog([MemberId],[PointSum],[IsPlus],[Remarks],[AddingTime]) values(@MemberId,@PointSum,@IsPlus,@Remarks,@AddingTime)", para);
        }

        public DataSet GetMemberPointLog(PointLog pl)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, pl.MemberId) };
            // Unlike the other paged reads here, the sort column comes from pl.SortingName instead
            // of a fixed [AutoId].
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_PointLog", pl.ColumnList, " and [MemberId]=@MemberId", pl.PageSize, pl.PageIndex, pl.SortingName), para);
        }
        #endregion

        #region 充值卡
        /// <summary>
        /// 卡号密码相符、未使用(Status不为2)且未过期的卡数
        /// </summary>
        public int CheckRechargeCard(string cardNum, string cardPwd)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@CardNum", OleDbType.VarChar, 50, cardNum), AccessHelper.MakeInParam("@CardPwd", OleDbType.VarChar, 50, cardPwd), AccessHelper.MakeInParam("@Now", OleDbType.Date, 8, DateTime.Now) };
            // An ExpiringDate equal to the current time still counts as valid, since the test is
            // >=.
            object o = AccessHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_RechargeCard where [CardNum]=@CardNum and [CardPwd]=@CardPwd and [Status]<>2 and [ExpiringDate]>=@Now", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        public decimal GetRechargeCardFaceValue(string cardNum, string cardPwd)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@CardNum", OleDbType.VarChar, 50, cardNum), AccessHelper.MakeInParam("@CardPwd", OleDbType.VarChar, 50, cardPwd) };
            // Checks only the card number and password, not status or expiry, which
            // CheckRechargeCard covers. Returns 0 when no card matches.
            object o = AccessHelper.RunParamedSqlGetFirstCellValue("select [FaceValue] from MisaZo_RechargeCard where [CardNum]=@CardNum and [CardPwd]=@CardPwd", para);
            return o == null ? 0 : Util.ChangeStrToDecimal(o.ToString());
        }

        /// <summary>
        /// 改变卡的状态并记下会员(帐户余额由充值记录AddPayRecord加入)
        /// </summary>
        public int EditRechargeCardStatus(string cardNum, string cardPwd, int status, string memberId)
        {
            // @OldStatus carries the same value as @Status, so only a card not already in the
            // target status is changed. Marking a card at status 1 as 2 returns 1, and repeating
            // the call returns 0.
            OleDbParameter[] para = { AccessHelper.MakeInParam("@Status", OleDbType.Integer, 4, status), AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@CardNum", OleDbType.VarChar, 50, cardNum), AccessHelper.MakeInParam("@CardPwd", OleDbType.VarChar, 50, cardPwd), AccessHelper.MakeInParam("@OldStatus", OleDbType.Integer, 4, status) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_RechargeCard set [Status]=@Status,[MemberId]=@MemberId where [CardNum]=@CardNum and [CardPwd]=@CardPwd and [Status]<>@OldStatus", para);
        }

        /// <summary>
        /// 会员已付款订单中商品proId的购买数量(不是该会员已付款的订单或订单无此商品时为0)
        /// </summary>
        public int GetPaidOrderProNum(string orderNo, string memberId, int proId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@OrderId", OleDbType.VarChar, 50, orderNo), AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, proId) };
            // The sum spans every detail line for proId in that one order, so two lines of 2 and 3
            // items give 5. The order must belong to memberId and have PaidFlag set to true.
            object o = AccessHelper.RunParamedSqlGetFirstCellValue("select sum(d.[ItemNum]) from MisaZo_OrderDetails d inner join MisaZo_OrderInfo o on o.[AutoId]=d.[OrderAutoId] where o.[OrderId]=@OrderId and o.[MemberId]=@MemberId and o.[PaidFlag]=true and d.[ProId]=@ProId", para);
            return o == null ? 0 : Util.ChangeStrToInt(o.ToString());
        }

        /// <summary>
        /// 关联商品proId的充值卡：会员的(已售出3给会员，或会员已使用2)在前，其后为未使用(1)且未过期的
        /// </summary>
        public DataSet GetProductRechargeCard(string proId, string memberId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@RelatingProductId", OleDbType.VarChar, 50, proId), AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@Now", OleDbType.Date, 8, DateTime.Now) };
            // proId is bound as VarChar text. Ordering by Status descending puts sold cards (3)
            // before used cards (2) before unused cards (1), with each group in ascending AutoId
            // order.
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_RechargeCard where [RelatingProductId]=@RelatingProductId and (([Status] in (2,3) and [MemberId]=@MemberId) or ([Status]=1 and [ExpiringDate]>=@Now)) order by [Status] desc,[AutoId]", para);
        }

        /// <summary>
        /// 将一张未使用的卡标为已售出(3)给会员
        /// </summary>
        public int SellRechargeCard(int autoId, string memberId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId), AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, autoId) };
            // The Status=1 guard leaves a card that is already sold or used untouched, and the
            // call then returns 0, so a result of 1 confirms that this member got the card. Expiry
            // is not checked here.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_RechargeCard set [Status]=3,[MemberId]=@MemberId where [AutoId]=@AutoId and [Status]=1", para);
        }
        #endregion

        #region 站内短信
        public int AddSiteNote(SiteNote sn)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, sn.MemberId), AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 100, sn.Title), AccessHelper.MakeInParam("@Content", OleDbType.LongVarChar, 0, sn.Content), AccessHelper.MakeInParam("@IsOld", OleDbType.Boolean, 1, sn.IsOld), AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, DateTime.Now) };
            // AddingTime is stamped at the call, and IsOld is written as given by sn.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_SiteNote([MemberId],[Title],[Content],[IsOld],[AddingTime]) values(@MemberId,@Title,@Content,@IsOld,@AddingTime)", para);
        }

        public DataSet GetMemberSiteNote(SiteNote sn)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, sn.MemberId) };
            // The filter is passed as a fragment starting with ' and ' and bound to @MemberId.
            // Pages come from sn.PageSize and sn.PageIndex, ordered by [AutoId].
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_SiteNote", sn.ColumnList, " and [MemberId]=@MemberId", sn.PageSize, sn.PageIndex, "[AutoId]"), para);
        }

        public DataSet GetMemberReSiteNote(ReSiteNote rsn)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, rsn.MemberId) };
            // Applies the same paging to MisaZo_ReSiteNote for this member.
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_ReSiteNote", rsn.ColumnList, " and [MemberId]=@MemberId", rsn.PageSize, rsn.PageIndex, "[AutoId]"), para);
        }

        public DataSet GetSiteNote(int AutoId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_SiteNote where [AutoId]=@AutoId", para);
        }
        #endregion

        #region 商品咨询
        public DataSet GetMemberProInquiry(ProInquiry pi)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, pi.MemberId) };
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_ProInquiry", pi.ColumnList, " and [MemberId]=@MemberId", pi.PageSize, pi.PageIndex, "[AutoId]"), para);
        }
        #endregion

        #region 订单赠送礼品
        public DataSet GetOrderinfo(Order o)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, o.AutoId) };
            // o.ColumnList is spliced into the SQL text, so it must hold only column names.
            // PaymentStatus is 2 for a paid order and 1 otherwise.
            return AccessHelper.RunParamedSqlGetDataSet("select " + o.ColumnList + ",iif([PaidFlag]=true,2,1) as PaymentStatus from MisaZo_OrderInfo where [AutoId]=@AutoId", para);
        }

        public DataSet GetOrderUserInfo(Order o)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, o.AutoId) };
            // Here the PaymentStatus column carries GiftStatus, with a null GiftStatus read as 0.
            return AccessHelper.RunParamedSqlGetDataSet("select " + o.ColumnList + ",iif(isnull([GiftStatus]),0,[GiftStatus]) as PaymentStatus from MisaZo_OrderInfo where [AutoId]=@AutoId", para);
        }

        /// <summary>
        /// 订单的商品明细及随商品赠送的礼品；OnlyDetails为1时只取明细
        /// </summary>
        public DataSet GetOrderGiftList(OrderGiftList ogl)
        {
            // ogl.OrderId is bound to OrderAutoId, so it must hold the order's numeric AutoId
            // rather than its order number string.
            OleDbParameter[] para = { AccessHelper.MakeInParam("@OrderAutoId", OleDbType.Integer, 4, ogl.OrderId) };
            if (ogl.OnlyDetails == 1)
            {
                return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_OrderDetails where [OrderAutoId]=@OrderAutoId", para);
            }
            // Access needs the parentheses to chain the two joins. Both are left joins, so a
            // detail line with no matching product or gift still appears, with ProName or GiftName
            // null.
            return AccessHelper.RunParamedSqlGetDataSet("select d.[AutoId],p.[ProName],d.[ItemNum],g.[GiftName] from (MisaZo_OrderDetails d left join MisaZo_Product p on p.[AutoId]=d.[ProId]) left join MisaZo_Gift g on g.[AutoId]=d.[GiftId] where d.[OrderAutoId]=@OrderAutoId", para);
        }

        /// <summary>
        /// 礼品交由网站发货(3)
        /// </summary>
        public int SendGift(int orderAutoId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, orderAutoId) };
            // Sets GiftStatus to 3 whatever its current value, and returns 0 for an unknown order.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [GiftStatus]=3 where [AutoId]=@AutoId", para);
        }
        #endregion

        #region 分类与充值卡商品
        public DataSet GetCategoryByParentId(int parentId)
        {
            // parentId is turned into text and bound as VarChar, so ParentId is compared as a
            // string: 5 matches '5'.
            OleDbParameter[] para = { AccessHelper.MakeInParam("@ParentId", OleDbType.VarChar, 50, parentId.ToString()) };
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_Category where [ParentId]=@ParentId order by [SortingValue]", para);
        }

        public DataSet GetCatAttributeByAttrName(int catId, string attrName)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@CatId", OleDbType.Integer, 4, catId), AccessHelper.MakeInParam("@AttrName", OleDbType.VarChar, 50, attrName) };
            // Both the category id and the attribute name must match exactly.
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_ProAttribute where [CatId]=@CatId and [AttrName]=@AttrName", para);
        }

        /// <summary>
        /// 分类下自定义属性为attrArrayValue的商品(充值卡)，RetailPrice取市场价
        /// </summary>
        public DataSet GetRechargeCardProduct(int catId, string attrArrayValue)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@ParentId", OleDbType.Integer, 4, catId), AccessHelper.MakeInParam("@CostomAttribute", OleDbType.VarChar, 200, attrArrayValue) };
            // catId is matched against the product's ParentId, and attrArrayValue must equal the
            // whole CostomAttribute string.
            return AccessHelper.RunParamedSqlGetDataSet("select [AutoId],[MarketPrice] as RetailPrice from MisaZo_Product where [ParentId]=@ParentId and [CostomAttribute]=@CostomAttribute", para);
        }
        #endregion
    }
}
