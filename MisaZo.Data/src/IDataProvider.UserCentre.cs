/*
 * Declares the member-centre operations that SqlServer implements in this document: name and
 * password checks, pay-password and SMS-binding edits, verification codes, points and ranks,
 * recharge cards, site notes, inquiries, order gifts, and recharge-card products.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 数据访问接口：会员中心(密码、支付密码、短信绑定、充值卡、积分与等级、站内短信、推荐会员)
    /// </summary>
    public partial interface IDataProvider
    {
        int CheckMemberFullName(string memberId, string fullName);
        int CheckMemberPassword(string memberId, string password);
        int CheckMemberPayPassword(string memberId, string payPassword);
        int EditMemberPayPassword(string memberId, string payPassword);
        int EditMemberSmsCellPhone(string memberId, string smsCellPhone, bool isOpenSmsConfirmPay);
        int EditMemberSmsConfirmPayStatus(string memberId, bool isOpenSmsConfirmPay);
        DataSet GetMemberSmsCellPhoneAndSmsConfirmPay(string memberId);
        DataSet GetSmsVerificationCode(string memberId, string ip, bool isSended);
        DataSet GetPromotionMember(string memberId);
        int UpdateMemberRank(string memberId, int rankId, int consumePointNum);
        /// <summary>
        /// Returns -1 when no rank has a higher NeedPointsNum, so that value must be tested before
        /// it is passed to UpdateMemberRank.
        /// </summary>
        int GetNextRankId(int rankId);
        int AddPointLog(PointLog pl);
        DataSet GetMemberPointLog(PointLog pl);
        int CheckRechargeCard(string cardNum, string cardPwd);
        decimal GetRechargeCardFaceValue(string cardNum, string cardPwd);
        /// <summary>
        /// In the SQL Server implementation, a call that repeats the card's current status returns
        /// 0 rather than 1.
        /// </summary>
        int EditRechargeCardStatus(string cardNum, string cardPwd, int status, string memberId);
        int GetPaidOrderProNum(string orderNo, string memberId, int proId);
        DataSet GetProductRechargeCard(string proId, string memberId);
        /// <summary>
        /// Returns 1 only for a card still at status 1; a card already sold returns 0.
        /// </summary>
        int SellRechargeCard(int autoId, string memberId);
        int AddSiteNote(SiteNote sn);
        DataSet GetMemberSiteNote(SiteNote sn);
        DataSet GetMemberReSiteNote(ReSiteNote rsn);
        DataSet GetSiteNote(int AutoId);
        DataSet GetMemberProInquiry(ProInquiry pi);
        DataSet GetOrderinfo(Order o);
        DataSet GetOrderUserInfo(Order o);
        DataSet GetOrderGiftList(OrderGiftList ogl);
        int SendGift(int orderAutoId);
        DataSet GetCategoryByParentId(int parentId);
        DataSet GetCatAttributeByAttrName(int catId, string attrName);
        DataSet GetRechargeCardProduct(int catId, string attrArrayValue);
    }
}
