/*
 * Member-centre data access against MySQL. Every method builds an array of named parameters
 * through MySqlHelper.MakeInParam and hands SQL text to a MySqlHelper runner, which returns a
 * count, an affected-row number, one scalar or a DataSet. Check methods return how many rows
 * match, and a null first cell becomes 0, so a result above 0 means a match. Paged listings pass
 * the table, column list, a member filter fragment, page size, page index and sort column to
 * MySqlHelper.SqlBuilder. GetSmsVerificationCode is the one method that chains statements: it
 * reads, then updates or inserts, then reads a joined result.
 */
namespace MisaZo.Data
{
    #region 导入

    using System;
    using System.Data;
    using System.Text;

    using MisaZo.Common;
    using MisaZo.Entity;
    using global::MySql.Data.MySqlClient;

    #endregion

    /// <summary>
    /// 会员中心：密码、支付密码、短信绑定、充值卡、积分与等级、站内短信、推荐会员
    /// </summary>
    public partial class MySql
    {
        #region 会员密码与短信
        /// <summary>
        /// Counts members whose id and full name both match. The count covers the pair, so a wrong
        /// name and an unknown id both give 0.
        /// </summary>
        public int CheckMemberFullName(string memberId, string fullName)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId), MySqlHelper.MakeInParam("?FullName", MySqlDbType.VarChar, 50, fullName) };
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Member where [MemberId]=?MemberId and [FullName]=?FullName", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// The password is compared in SQL exactly as passed, so it must be in the same form as the
        /// stored column value.
        /// </summary>
        public int CheckMemberPassword(string memberId, string password)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId), MySqlHelper.MakeInParam("?Password", MySqlDbType.VarChar, 50, password) };
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Member where [MemberId]=?MemberId and [Password]=?Password", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// Pay-password counterpart of CheckMemberPassword. An unknown member and a wrong pay
        /// password both return 0.
        /// </summary>
        public int CheckMemberPayPassword(string memberId, string payPassword)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId), MySqlHelper.MakeInParam("?PayPassword", MySqlDbType.VarChar, 50, payPassword) };
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Member where [MemberId]=?MemberId and [PayPassword]=?PayPassword", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// Returns the number of rows updated, so 0 means no member has this id.
        /// </summary>
        public int EditMemberPayPassword(string memberId, string payPassword)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?PayPassword", MySqlDbType.VarChar, 50, payPassword), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [PayPassword]=?PayPassword where [MemberId]=?MemberId", para);
        }

        /// <summary>
        /// Writes the bound phone and the SMS pay-confirmation flag in one statement, so the two
        /// change together.
        /// </summary>
        public int EditMemberSmsCellPhone(string memberId, string smsCellPhone, bool isOpenSmsConfirmPay)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?smsCellPhone", MySqlDbType.VarChar, 20, smsCellPhone), MySqlHelper.MakeInParam("?IsOpenSmsConfirmPay", MySqlDbType.Bit, 1, isOpenSmsConfirmPay), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [smsCellPhone]=?smsCellPhone,[IsOpenSmsConfirmPay]=?IsOpenSmsConfirmPay where [MemberId]=?MemberId", para);
        }

        /// <summary>
        /// Changes only the flag and leaves the bound phone as it is. EditMemberSmsCellPhone is the
        /// call that sets both.
        /// </summary>
        public int EditMemberSmsConfirmPayStatus(string memberId, bool isOpenSmsConfirmPay)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?IsOpenSmsConfirmPay", MySqlDbType.Bit, 1, isOpenSmsConfirmPay), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [IsOpenSmsConfirmPay]=?IsOpenSmsConfirmPay where [MemberId]=?MemberId", para);
        }

        /// <summary>
        /// Reads back the two values written by EditMemberSmsCellPhone and
        /// EditMemberSmsConfirmPayStatus.
        /// </summary>
        public DataSet GetMemberSmsCellPhoneAndSmsConfirmPay(string memberId)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId) };
            return MySqlHelper.RunParamedSqlGetDataSet("select [smsCellPhone],[IsOpenSmsConfirmPay] from MisaZo_Member where [MemberId]=?MemberId", para);
        }

        /// <summary>
        /// isSended为true时读取该会员、IP已发出的验证码；为false时生成新验证码(发送次数1-3循环)，
        /// 并连同会员绑定的手机号、开启的短信接口帐号一并返回
        /// </summary>
        public DataSet GetSmsVerificationCode(string memberId, string ip, bool isSended)
        {
            // These two parameters filter both the early read and the existence check. The final
            // joined read builds its own array below.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId), MySqlHelper.MakeInParam("?Ip", MySqlDbType.VarChar, 50, ip) };
            // With isSended true nothing is written: the stored row for this member and IP is
            // returned as it is.
            if (isSended)
            {
                return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_SmsVerification where [MemberId]=?MemberId and [Ip]=?Ip", para);
            }
            // Only whether a row exists matters here. smsSendNum itself is advanced inside the
            // update statement, not from this value.
            DataSet ds = MySqlHelper.RunParamedSqlGetDataSet("select [smsSendNum] from MisaZo_SmsVerification where [MemberId]=?MemberId and [Ip]=?Ip", para);
            // Next's upper bound is exclusive, so the code runs from 100000 to 999999 and always
            // has six digits.
            string randNum = new Random(Guid.NewGuid().GetHashCode()).Next(100000, 1000000).ToString();
            MySqlParameter[] setPara = { MySqlHelper.MakeInParam("?smsRandNum", MySqlDbType.VarChar, 20, randNum), MySqlHelper.MakeInParam("?smsSendTime", MySqlDbType.DateTime, 8, DateTime.Now), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId), MySqlHelper.MakeInParam("?Ip", MySqlDbType.VarChar, 50, ip) };
            // Util.CheckDataSet picks update or insert. A member and IP pair that already has a
            // row gets it overwritten rather than a second row added.
            if (Util.CheckDataSet(ds))
            {
                // The send counter cycles 1, 2, 3, 1: a stored 3 resets to 1, otherwise it goes up
                // by one, so 2 becomes 3. The new code and send time replace the previous ones.
                MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_SmsVerification set [smsRandNum]=?smsRandNum,[smsSendNum]=(case when [smsSendNum]>=3 then 1 else [smsSendNum]+1 end),[smsSendTime]=?smsSendTime where [MemberId]=?MemberId and [Ip]=?Ip", setPara);
            }
            else
            {
                // The first request for this member and IP starts the counter at 1.
                MySqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_SmsVerification([MemberId],[Ip],[smsRandNum],[smsSendNum],[smsSendTime]) values(?MemberId,?Ip,?smsRandNum,1,?smsSendTime)", setPara);
            }
            MySqlParameter[] getPara = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId), MySqlHelper.MakeInParam("?Ip", MySqlDbType.VarChar, 50, ip) };
            // The inner join returns nothing when no member row matches. The left join attaches
            // the SMS account with IsOpen=1, and ServiceProvider is 1 when one was found and 0
            // when none is open. More than one open account would repeat the code row once per
            // account.
            return MySqlHelper.RunParamedSqlGetDataSet("select v.[smsRandNum],v.[smsSendNum],v.[smsSendTime],m.[smsCellPhone],s.[Account],s.[password] as Pwd,(case when s.[AutoId] is null then 0 else 1 end) as ServiceProvider from (MisaZo_SmsVerification v inner join MisaZo_Member m on m.[MemberId]=v.[MemberId]) left join MisaZo_SMS s on s.[IsOpen]=1 where v.[MemberId]=?MemberId and v.[Ip]=?Ip", getPara);
        }

        /// <summary>
        /// Lists members whose RecommendManId equals the given id, newest first by AutoId.
        /// </summary>
        public DataSet GetPromotionMember(string memberId)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?RecommendManId", MySqlDbType.VarChar, 20, memberId) };
            return MySqlHelper.RunParamedSqlGetDataSet("select [MemberId],[AddingTime] from MisaZo_Member where [RecommendManId]=?RecommendManId order by [AutoId] desc", para);
        }
        #endregion

        #region 积分与等级
        /// <summary>
        /// Sets the new rank and subtracts the spent points in one statement, so both change
        /// together. The database subtracts from the stored value, so PointNum 500 with
        /// consumePointNum 200 leaves 300.
        /// </summary>
        public int UpdateMemberRank(string memberId, int rankId, int consumePointNum)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?RankId", MySqlDbType.Int32, 4, rankId), MySqlHelper.MakeInParam("?PointNum", MySqlDbType.Int32, 4, consumePointNum), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Member set [RankId]=?RankId,[PointNum]=[PointNum]-?PointNum where [MemberId]=?MemberId", para);
        }

        /// <summary>
        /// 所需积分高于当前等级的下一个等级，没有时返回-1
        /// </summary>
        public int GetNextRankId(int rankId)
        {
            // The subquery reads the current rank's NeedPointsNum, and the outer query takes the
            // smallest threshold above it. With ranks needing 0, 100 and 500 and the current one
            // at 100, the result is the rank needing 500. An unknown rankId makes the subquery
            // null, nothing matches, and -1 is returned.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, rankId) };
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue("select [AutoId] from MisaZo_MemberRank where [NeedPointsNum]>(select [NeedPointsNum] from MisaZo_MemberRank where [AutoId]=?AutoId) order by [NeedPointsNum] asc limit 1", para);
            return o == null ? -1 : Convert.ToInt32(o);
        }

        public int AddPointLog(PointLog pl)
        {
            // PointSum is stored as given, with IsPlus marking whether it was added or taken. The
            // log time comes from DateTime.Now here, not from the entity.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, pl.MemberId), MySqlHelper.MakeInParam("?PointSum", MySqlDbType.Int32, 4, pl.PointSum), MySqlHelper.MakeInParam("?IsPlus", MySqlDbType.Bit, 1, pl.IsPlus), MySqlHelper.MakeInParam("?Remarks", MySqlDbType.VarChar, 200, pl.Remarks), MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.DateTime, 8, DateTime.Now) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_PointLog([MemberId],[PointSum],[IsPlus],[Remarks],[AddingTime]) values(?MemberId,?PointSum,?IsPlus,?Remarks,?AddingTime)", para);
        }

        public DataSet GetMemberPointLog(PointLog pl)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, pl.MemberId) };
            // SqlBuilder gets the member filter as a fragment that starts with " and " and sorts
            // by the entity's own SortingName. The ?MemberId placeholder in that fragment is bound
            // by para.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_PointLog", pl.ColumnList, " and [MemberId]=?MemberId", pl.PageSize, pl.PageIndex, pl.SortingName), para);
        }
        #endregion

        #region 充值卡
        /// <summary>
        /// 卡号密码相符、未使用(Status不为2)且未过期的卡数
        /// </summary>
        public int CheckRechargeCard(string cardNum, string cardPwd)
        {
            // Status 2 counts as used. The expiry test is inclusive, so a card whose ExpiringDate
            // equals the current moment still passes.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?CardNum", MySqlDbType.VarChar, 50, cardNum), MySqlHelper.MakeInParam("?CardPwd", MySqlDbType.VarChar, 50, cardPwd), MySqlHelper.MakeInParam("?Now", MySqlDbType.DateTime, 8, DateTime.Now) };
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_RechargeCard where [CardNum]=?CardNum and [CardPwd]=?CardPwd and [Status]<>2 and [ExpiringDate]>=?Now", para);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        public decimal GetRechargeCardFaceValue(string cardNum, string cardPwd)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?CardNum", MySqlDbType.VarChar, 50, cardNum), MySqlHelper.MakeInParam("?CardPwd", MySqlDbType.VarChar, 50, cardPwd) };
            // Status and expiry are not tested here; CheckRechargeCard does that. When no card
            // matches number and password, the result is 0.
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue("select [FaceValue] from MisaZo_RechargeCard where [CardNum]=?CardNum and [CardPwd]=?CardPwd", para);
            return o == null ? 0 : Util.ChangeStrToDecimal(o.ToString());
        }

        /// <summary>
        /// 改变卡的状态并记下会员(帐户余额由充值记录AddPayRecord加入)
        /// </summary>
        public int EditRechargeCardStatus(string cardNum, string cardPwd, int status, string memberId)
        {
            // The Status<>?Status condition means a repeat call with the same status changes no
            // rows. A return of 0 therefore covers both a card already in that state and a number
            // and password that do not match.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?Status", MySqlDbType.Int32, 4, status), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId), MySqlHelper.MakeInParam("?CardNum", MySqlDbType.VarChar, 50, cardNum), MySqlHelper.MakeInParam("?CardPwd", MySqlDbType.VarChar, 50, cardPwd) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_RechargeCard set [Status]=?Status,[MemberId]=?MemberId where [CardNum]=?CardNum and [CardPwd]=?CardPwd and [Status]<>?Status", para);
        }

        /// <summary>
        /// 会员已付款订单中商品proId的购买数量(不是该会员已付款的订单或订单无此商品时为0)
        /// </summary>
        public int GetPaidOrderProNum(string orderNo, string memberId, int proId)
        {
            // The order must belong to the member and have PaidFlag=1. Several detail lines for
            // the same product are summed, so lines of 2 and 3 give 5.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?OrderId", MySqlDbType.VarChar, 50, orderNo), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId), MySqlHelper.MakeInParam("?ProId", MySqlDbType.Int32, 4, proId) };
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue("select sum(d.[ItemNum]) from MisaZo_OrderDetails d inner join MisaZo_OrderInfo o on o.[AutoId]=d.[OrderAutoId] where o.[OrderId]=?OrderId and o.[MemberId]=?MemberId and o.[PaidFlag]=1 and d.[ProId]=?ProId", para);
            return o == null ? 0 : Util.ChangeStrToInt(o.ToString());
        }

        /// <summary>
        /// 关联商品proId的充值卡：会员的(已售出3给会员，或会员已使用2)在前，其后为未使用(1)且未过期的
        /// </summary>
        public DataSet GetProductRechargeCard(string proId, string memberId)
        {
            // Sold (3) and used (2) cards appear only when they belong to this member, and unsold
            // cards (1) appear only while unexpired. Status desc puts 3, then 2, then 1, and
            // AutoId breaks ties within each status.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?RelatingProductId", MySqlDbType.VarChar, 50, proId), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId), MySqlHelper.MakeInParam("?Now", MySqlDbType.DateTime, 8, DateTime.Now) };
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_RechargeCard where [RelatingProductId]=?RelatingProductId and (([Status] in (2,3) and [MemberId]=?MemberId) or ([Status]=1 and [ExpiringDate]>=?Now)) order by [Status] desc,[AutoId]", para);
        }

        /// <summary>
        /// 将一张未使用的卡标为已售出(3)给会员
        /// </summary>
        public int SellRechargeCard(int autoId, string memberId)
        {
            // The Status=1 condition lets only one call take a given card. A return of 1 means
            // this call sold it, and 0 means it was no longer unsold or the id is unknown.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId), MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, autoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_RechargeCard set [Status]=3,[MemberId]=?MemberId where [AutoId]=?AutoId and [Status]=1", para);
        }
        #endregion

        #region 站内短信
        public int AddSiteNote(SiteNote sn)
        {
            // Content is bound as Text with size 0. IsOld comes from the entity, and AddingTime is
            // set here.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, sn.MemberId), MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 100, sn.Title), MySqlHelper.MakeInParam("?Content", MySqlDbType.Text, 0, sn.Content), MySqlHelper.MakeInParam("?IsOld", MySqlDbType.Bit, 1, sn.IsOld), MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.DateTime, 8, DateTime.Now) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_SiteNote([MemberId],[Title],[Content],[IsOld],[AddingTime]) values(?MemberId,?Title,?Content,?IsOld,?AddingTime)", para);
        }

        public DataSet GetMemberSiteNote(SiteNote sn)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, sn.MemberId) };
            // Unlike GetMemberPointLog, the sort is fixed to [AutoId] rather than taken from the
            // entity.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_SiteNote", sn.ColumnList, " and [MemberId]=?MemberId", sn.PageSize, sn.PageIndex, "[AutoId]"), para);
        }

        public DataSet GetMemberReSiteNote(ReSiteNote rsn)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, rsn.MemberId) };
            // Same paging and fixed [AutoId] sort as GetMemberSiteNote, over the MisaZo_ReSiteNote
            // table.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ReSiteNote", rsn.ColumnList, " and [MemberId]=?MemberId", rsn.PageSize, rsn.PageIndex, "[AutoId]"), para);
        }

        public DataSet GetSiteNote(int AutoId)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            // Looks up one note by AutoId with no member filter.
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_SiteNote where [AutoId]=?AutoId", para);
        }
        #endregion

        #region 商品咨询
        public DataSet GetMemberProInquiry(ProInquiry pi)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, pi.MemberId) };
            // The member's product inquiries, paged in the same way with a fixed [AutoId] sort.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ProInquiry", pi.ColumnList, " and [MemberId]=?MemberId", pi.PageSize, pi.PageIndex, "[AutoId]"), para);
        }
        #endregion

        #region 订单赠送礼品
        public DataSet GetOrderinfo(Order o)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, o.AutoId) };
            // The entity's column list is joined into the SQL text, and a computed PaymentStatus
            // column is appended: 2 when PaidFlag is 1, otherwise 1.
            return MySqlHelper.RunParamedSqlGetDataSet("select " + o.ColumnList + ",(case when [PaidFlag]=1 then 2 else 1 end) as PaymentStatus from MisaZo_OrderInfo where [AutoId]=?AutoId", para);
        }

        public DataSet GetOrderUserInfo(Order o)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, o.AutoId) };
            // Same shape as GetOrderinfo, but here PaymentStatus carries GiftStatus, with NULL
            // shown as 0. The column name means different things in the two methods.
            return MySqlHelper.RunParamedSqlGetDataSet("select " + o.ColumnList + ",ifnull([GiftStatus],0) as PaymentStatus from MisaZo_OrderInfo where [AutoId]=?AutoId", para);
        }

        /// <summary>
        /// 订单的商品明细及随商品赠送的礼品；OnlyDetails为1时只取明细
        /// </summary>
        public DataSet GetOrderGiftList(OrderGiftList ogl)
        {
            // ogl.OrderId is bound as the order's AutoId, the same key GetOrderinfo and SendGift
            // use.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?OrderAutoId", MySqlDbType.Int32, 4, ogl.OrderId) };
            // Any value other than 1 takes the joined query below.
            if (ogl.OnlyDetails == 1)
            {
                return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_OrderDetails where [OrderAutoId]=?OrderAutoId", para);
            }
            // The left joins keep every detail line. ProName or GiftName is NULL where no product
            // or gift row matches.
            return MySqlHelper.RunParamedSqlGetDataSet("select d.[AutoId],p.[ProName],d.[ItemNum],g.[GiftName] from (MisaZo_OrderDetails d left join MisaZo_Product p on p.[AutoId]=d.[ProId]) left join MisaZo_Gift g on g.[AutoId]=d.[GiftId] where d.[OrderAutoId]=?OrderAutoId", para);
        }

        /// <summary>
        /// 礼品交由网站发货(3)
        /// </summary>
        public int SendGift(int orderAutoId)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, orderAutoId) };
            // Sets status 3 whatever the current GiftStatus is. The return is the number of orders
            // changed, 0 for an unknown id.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [GiftStatus]=3 where [AutoId]=?AutoId", para);
        }
        #endregion

        #region 分类与充值卡商品
        public DataSet GetCategoryByParentId(int parentId)
        {
            // parentId is turned into a string and bound as VarChar, so the comparison with
            // ParentId uses a text parameter.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?ParentId", MySqlDbType.VarChar, 50, parentId.ToString()) };
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_Category where [ParentId]=?ParentId order by [SortingValue]", para);
        }

        public DataSet GetCatAttributeByAttrName(int catId, string attrName)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?CatId", MySqlDbType.Int32, 4, catId), MySqlHelper.MakeInParam("?AttrName", MySqlDbType.VarChar, 50, attrName) };
            // Exact match on the attribute name within one category.
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ProAttribute where [CatId]=?CatId and [AttrName]=?AttrName", para);
        }

        /// <summary>
        /// 分类下自定义属性为attrArrayValue的商品(充值卡)，RetailPrice取市场价
        /// </summary>
        public DataSet GetRechargeCardProduct(int catId, string attrArrayValue)
        {
            // catId is matched against the product's ParentId column. The whole attribute string
            // must equal CostomAttribute exactly.
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?ParentId", MySqlDbType.Int32, 4, catId), MySqlHelper.MakeInParam("?CostomAttribute", MySqlDbType.VarChar, 200, attrArrayValue) };
            return MySqlHelper.RunParamedSqlGetDataSet("select [AutoId],[MarketPrice] as RetailPrice from MisaZo_Product where [ParentId]=?ParentId and [CostomAttribute]=?CostomAttribute", para);
        }
        #endregion
    }
}
