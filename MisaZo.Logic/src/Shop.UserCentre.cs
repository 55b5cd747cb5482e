/*
 * Member-centre operations behind the front end: account, password and SMS settings, points and
 * rank, recharge cards, site notes, product inquiries, order gifts and recharge-card products.
 * Passwords and pay passwords are hashed with Util.EncryptPassword using "MD5" before any provider
 * check or update, so the provider only receives hashed values. Most methods forward to the
 * provider. ViewPurchasedRechargeCard combines a paid-order check, the member's cards and per-card
 * sales to hand over the cards that were bought.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Logic
{
    public partial class Shop
    {
        #region 会员帐号、密码与短信
        public static int CheckMember(string memberId)
        {
            Member m = new Member();
            m.MemberId = memberId;
            // Only MemberId is set on the Member. CheckMemberEmail below sets only Email and
            // passes true instead of false.
            return provider.CheckMember(m, false);
        }

        public static int CheckMemberEmail(string email)
        {
            Member m = new Member();
            m.Email = email;
            return provider.CheckMember(m, true);
        }

        public static int CheckMemberFullName(string memberId, string fullName)
        {
            return provider.CheckMemberFullName(memberId, fullName);
        }

        /// <summary>
        /// 明文密码与会员密码(MD5)相符时返回1
        /// </summary>
        public static int CheckMemberPassword(string memberId, string password)
        {
            // The plain password is hashed here before the comparison, so the stored value has to
            // be a hash made the same way.
            return provider.CheckMemberPassword(memberId, Util.EncryptPassword(password, "MD5"));
        }

        public static int CheckMemberPayPassword(string memberId, string payPassword)
        {
            return provider.CheckMemberPayPassword(memberId, Util.EncryptPassword(payPassword, "MD5"));
        }

        public static int EditMemberPassword(string memberId, string password)
        {
            // EditMemberPwd takes the hash first and memberId second, the reverse of the other
            // password methods in this region.
            return provider.EditMemberPwd(Util.EncryptPassword(password, "MD5"), memberId);
        }

        public static int EditMemberPayPassword(string memberId, string payPassword)
        {
            return provider.EditMemberPayPassword(memberId, Util.EncryptPassword(payPassword, "MD5"));
        }

        public static int EditMemberSmsCellPhone(string memberId, string smsCellPhone, bool isOpenSmsConfirmPay)
        {
            return provider.EditMemberSmsCellPhone(memberId, smsCellPhone, isOpenSmsConfirmPay);
        }

        public static int EditMemberSmsConfirmPayStatus(string memberId, bool isOpenSmsConfirmPay)
        {
            return provider.EditMemberSmsConfirmPayStatus(memberId, isOpenSmsConfirmPay);
        }

        public static DataSet GetMemberSmsCellPhoneAndSmsConfirmPay(string memberId)
        {
            return provider.GetMemberSmsCellPhoneAndSmsConfirmPay(memberId);
        }

        public static DataSet GetSmsVerificationCode(string memberId, string ip, bool isSended)
        {
            return provider.GetSmsVerificationCode(memberId, ip, isSended);
        }

        public static DataSet GetPromotionMember(string memberId)
        {
            return provider.GetPromotionMember(memberId);
        }
        #endregion

        #region 积分与等级
        public static int UpdateMemberRank(string memberId, int rankId, int consumePointNum)
        {
            return provider.UpdateMemberRank(memberId, rankId, consumePointNum);
        }

        public static int GetNextRankId(int rankId)
        {
            return provider.GetNextRankId(rankId);
        }

        public static int AddPointLog(PointLog pl)
        {
            return provider.AddPointLog(pl);
        }

        public static DataSet GetMemberPointLog(PointLog pl)
        {
            return provider.GetMemberPointLog(pl);
        }
        #endregion

        #region 充值卡
        public static int CheckRechargeCard(string cardNum, string cardPwd)
        {
            return provider.CheckRechargeCard(cardNum, cardPwd);
        }

        public static decimal GetRechargeCardFaceValue(string cardNum, string cardPwd)
        {
            return provider.GetRechargeCardFaceValue(cardNum, cardPwd);
        }

        public static int EditRechargeCardStatus(string cardNum, string cardPwd, int status, string memberId)
        {
            return provider.EditRechargeCardStatus(cardNum, cardPwd, status, memberId);
        }

        /// <summary>
        /// 会员已付款的订单orderNo中购得buyNum件商品proId(充值卡)时，返回会员的buyNum张该商品充值卡：
        /// 会员的卡(已售出3给会员，或会员已使用2)不足时，依次将未使用的卡标为已售出给会员；其他订单返回null
        /// </summary>
        public static DataSet ViewPurchasedRechargeCard(int proId, string memberId, string orderNo, int buyNum)
        {
            // A buyNum of 0 or less, or an order that does not show at least buyNum of this
            // product paid by this member, returns null before any card is touched.
            if (buyNum <= 0 || provider.GetPaidOrderProNum(orderNo, memberId, proId) < buyNum)
            {
                return null;
            }
            using (DataSet ds = provider.GetProductRechargeCard(proId.ToString(), memberId))
            {
                // Clone gives an empty table with the same columns. ImportRow copies the chosen
                // rows into it, so they outlive the source DataSet that the using block disposes.
                DataTable cards = ds.Tables[0].Clone();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Collection stops once buyNum cards are gathered. If the rows run out first,
                    // fewer than buyNum cards are returned.
                    if (cards.Rows.Count == buyNum)
                    {
                        break;
                    }
                    // A card with Status 1 is taken only if SellRechargeCard reports a change, and
                    // any other status is taken as it is. Example: with buyNum 2 and rows of
                    // status 3, 1, 1, the first is taken, the second is sold and taken, and the
                    // loop stops.
                    if (Util.ChangeStrToInt(dr["Status"].ToString()) != 1 || provider.SellRechargeCard(Util.ChangeStrToInt(dr["AutoId"].ToString()), memberId) > 0)
                    {
                        cards.ImportRow(dr);
                    }
                }
                // The copied table is placed in a new DataSet that is handed to the caller.
                DataSet result = new DataSet();
                result.Tables.Add(cards);
                return result;
            }
        }
        #endregion

        #region 站内短信
        public static int AddSiteNote(SiteNote sn)
        {
            return provider.AddSiteNote(sn);
        }

        public static DataSet GetMemberSiteNote(SiteNote sn)
        {
            return provider.GetMemberSiteNote(sn);
        }

        public static DataSet GetMemberReSiteNote(ReSiteNote rsn)
        {
            return provider.GetMemberReSiteNote(rsn);
        }

        public static int DelSiteNote(int AutoId)
        {
            // This overload takes an int id; the DelSiteNote overload in the feedback code takes a
            // string and parses it.
            return provider.DelSiteNote(AutoId);
        }

        public static DataSet GetSiteNote(int AutoId)
        {
            return provider.GetSiteNote(AutoId);
        }
        #endregion

        #region 商品咨询
        public static DataSet GetMemberProInquiry(ProInquiry pi)
        {
            return provider.GetMemberProInquiry(pi);
        }
        #endregion

        #region 订单赠送礼品
        /// <summary>
        /// 订单，PaymentStatus为2表示已付款完成
        /// </summary>
        public static DataSet GetOrderinfo(Order o)
        {
            return provider.GetOrderinfo(o);
        }

        /// <summary>
        /// 订单的会员收货信息，PaymentStatus为礼品赠送状态(3 已交由网站发货)
        /// </summary>
        public static DataSet GetOrderUserInfo(Order o)
        {
            return provider.GetOrderUserInfo(o);
        }

        public static DataSet GetOrderGiftList(OrderGiftList ogl)
        {
            return provider.GetOrderGiftList(ogl);
        }

        public static int SendGift(string orderId)
        {
            // orderId is parsed to an int before the provider call.
            return provider.SendGift(Util.ChangeStrToInt(orderId));
        }
        #endregion

        #region 分类与充值卡商品
        public static DataSet GetCategoryByParentId(int parentId)
        {
            return provider.GetCategoryByParentId(parentId);
        }

        public static DataSet GetCatAttributeByAttrName(int catId, string attrName)
        {
            return provider.GetCatAttributeByAttrName(catId, attrName);
        }

        public static DataSet GetRechargeCardProduct(int catId, string attrArrayValue)
        {
            return provider.GetRechargeCardProduct(catId, attrArrayValue);
        }
        #endregion
    }
}
