/*
 * Reads and writes the site's named cookies, each holding url-encoded subkey values. Every write
 * goes through Write, which sets path "/" and HttpOnly and gives an expiry only for a positive
 * lifespan. Every read goes through Get, which prefers a cookie already set on this response, so a
 * login written earlier in the same request is visible at once. Removal overwrites a cookie with a
 * past expiry. The operator cookie keeps its own expiry time as a subkey, so ReWriteLanguage can
 * rewrite it without extending or shortening its life.
 */
using System;
using System.Web;

namespace MisaZo.Common
{
    /// <summary>
    /// 前台会员、后台管理员及投票等Cookie的读写
    /// 会员Cookie：MisaZoMember(MemberId,Language,RankDiscount,RankId)
    /// 管理员Cookie：MisaZoOperator(OperatorId,RightsList,Language)
    /// </summary>
    public static class MisaZoCookie
    {
        public const string MemberCookieName = "MisaZoMember";
        public const string OperatorCookieName = "MisaZoOperator";
        public const string VoteCookieName = "MisaZoVote";
        public const string PromotionCookieName = "MisaZoPromotion";
        public const string LoginUrlCookieName = "MisaZoLoginUrl";
        public const string MemberFileCookieName = "MisaZoMemberFile";

        #region 基础读写
        private static void Write(HttpCookie cookie, TimeSpan ts)
        {
            cookie.Path = "/";
            cookie.HttpOnly = true;
            // A zero or negative span sets no Expires, which makes it a browser session cookie.
            if (ts > TimeSpan.Zero)
            {
                cookie.Expires = DateTime.Now.Add(ts);
            }
            // Set replaces any cookie of the same name already on this response.
            HttpContext.Current.Response.Cookies.Set(cookie);
        }

        /// <summary>
        /// 本次请求中刚写入的Cookie优先(登录后同一请求内即可读到)，否则读请求中的Cookie
        /// </summary>
        private static HttpCookie Get(string name)
        {
            HttpContext context = HttpContext.Current;
            if (context == null) return null;
            // AllKeys is searched first because indexing Response.Cookies with an unknown name
            // creates and adds an empty cookie.
            if (Array.IndexOf(context.Response.Cookies.AllKeys, name) >= 0)
            {
                return context.Response.Cookies[name];
            }
            return context.Request.Cookies[name];
        }

        private static string Read(string name, string key)
        {
            HttpCookie cookie = Get(name);
            // A missing cookie or subkey yields an empty string, never null, so callers can test
            // Length.
            if (cookie == null || cookie.Values[key] == null) return string.Empty;
            // Text values were url-encoded on write. Numeric subkeys are stored unencoded, and
            // decoding leaves them unchanged.
            return HttpUtility.UrlDecode(cookie.Values[key]);
        }

        private static void Expire(string name)
        {
            HttpCookie cookie = new HttpCookie(name);
            cookie.Path = "/";
            cookie.HttpOnly = true;
            // Uses the same path "/" as Write, so the browser matches and drops the earlier
            // cookie.
            cookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }
        #endregion

        #region 会员
        public static void WriteMemberCookie(string memberId, string language, TimeSpan ts)
        {
            // Defaults to discount 100, which GetMemberRankDiscount also returns when no discount
            // is stored, and to rank 0.
            WriteMemberCookie(memberId, language, ts, 100, 0);
        }

        public static void WriteMemberCookie(string memberId, string language, TimeSpan ts, decimal rankDiscount, int rankId)
        {
            HttpCookie cookie = new HttpCookie(MemberCookieName);
            cookie.Values["MemberId"] = HttpUtility.UrlEncode(memberId);
            cookie.Values["Language"] = HttpUtility.UrlEncode(language ?? string.Empty);
            cookie.Values["RankDiscount"] = rankDiscount.ToString();
            cookie.Values["RankId"] = rankId.ToString();
            Write(cookie, ts);
        }

        public static string ReadMemberId()
        {
            return Read(MemberCookieName, "MemberId");
        }

        public static string ReadMemberLanguage()
        {
            return Read(MemberCookieName, "Language");
        }

        /// <summary>
        /// 会员等级折扣(百分比)，未登录或无折扣为100
        /// </summary>
        public static decimal GetMemberRankDiscount()
        {
            // A stored 85 returns 85, while a stored 0 or negative value returns 100.
            decimal discount = Util.ChangeStrToDecimal(Read(MemberCookieName, "RankDiscount"));
            return discount > 0 ? discount : 100;
        }

        internal static void ClearMemberCookie()
        {
            Expire(MemberCookieName);
        }

        public static void WriteMemberFileCookie(string memberId, string fileId, TimeSpan ts)
        {
            HttpCookie cookie = new HttpCookie(MemberFileCookieName);
            cookie.Values["MemberId"] = HttpUtility.UrlEncode(memberId);
            cookie.Values["FileId"] = HttpUtility.UrlEncode(fileId ?? string.Empty);
            Write(cookie, ts);
        }

        public static void WritePromotionCookie(string promotionUserId, TimeSpan ts)
        {
            HttpCookie cookie = new HttpCookie(PromotionCookieName);
            cookie.Values["UserId"] = HttpUtility.UrlEncode(promotionUserId);
            Write(cookie, ts);
        }

        public static string ReadPromotionUserId()
        {
            return Read(PromotionCookieName, "UserId");
        }

        public static void WriteLoginUrlCookie(string url)
        {
            HttpCookie cookie = new HttpCookie(LoginUrlCookieName);
            cookie.Values["Url"] = HttpUtility.UrlEncode(url);
            // TimeSpan.Zero makes the return URL last only for the browser session.
            Write(cookie, TimeSpan.Zero);
        }
        #endregion

        #region 管理员
        public static void WriteOperatorCookie(string operatorId, string rightsList, TimeSpan ts, string languageName)
        {
            HttpCookie cookie = new HttpCookie(OperatorCookieName);
            cookie.Values["OperatorId"] = HttpUtility.UrlEncode(operatorId);
            cookie.Values["RightsList"] = HttpUtility.UrlEncode(rightsList ?? string.Empty);
            cookie.Values["Language"] = HttpUtility.UrlEncode(languageName ?? string.Empty);
            // 记录到期时间，切换语言时保持原有效期
            cookie.Values["Expires"] = DateTime.Now.Add(ts).Ticks.ToString();
            Write(cookie, ts);
        }

        public static string ReadOperatorId()
        {
            return Read(OperatorCookieName, "OperatorId");
        }

        public static string ReadOperatorCurrLanguage()
        {
            return Read(OperatorCookieName, "Language");
        }

        internal static string ReadOperatorRightsList()
        {
            return Read(OperatorCookieName, "RightsList");
        }

        /// <summary>
        /// 切换后台当前语言，保留原有帐号和权限
        /// </summary>
        public static void ReWriteLanguage(string languageName)
        {
            HttpCookie old = Get(OperatorCookieName);
            // Without an operator cookie there is nothing to switch, and nothing is written.
            if (old == null) return;
            HttpCookie cookie = new HttpCookie(OperatorCookieName);
            // OperatorId and RightsList are copied in their stored, already-encoded form, so they
            // are not encoded twice.
            cookie.Values["OperatorId"] = old.Values["OperatorId"];
            cookie.Values["RightsList"] = old.Values["RightsList"];
            cookie.Values["Language"] = HttpUtility.UrlEncode(languageName ?? string.Empty);
            cookie.Values["Expires"] = old.Values["Expires"];
            long ticks;
            // The lifespan is the time left until the stored expiry; for example, an expiry two
            // hours ahead gives two hours. A missing, unparsable or past expiry gives a zero or
            // negative span, so the rewritten cookie becomes a session cookie.
            Write(cookie, long.TryParse(old.Values["Expires"], out ticks) ? new DateTime(ticks) - DateTime.Now : TimeSpan.Zero);
        }

        internal static void ClearOperatorCookie()
        {
            Expire(OperatorCookieName);
        }
        #endregion

        #region 投票
        /// <summary>
        /// 没有投票Cookie(尚未投过票)时返回true
        /// </summary>
        public static bool ReadVoteCookie()
        {
            // True means no vote cookie is present on either the response or the request.
            return Get(VoteCookieName) == null;
        }

        public static void WriteVoteCookie()
        {
            HttpCookie cookie = new HttpCookie(VoteCookieName, "1");
            // The vote marker lasts one day.
            Write(cookie, TimeSpan.FromDays(1));
        }
        #endregion
    }
}
