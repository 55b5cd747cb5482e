/*
 * Keeps site settings in the ASP.NET application cache, one entry per kind of setting and
 * language, so repeated requests avoid the database. Each Fetch method builds a key from a prefix
 * and the trimmed Languages value, and returns the cached entity on a hit. On a miss it runs one
 * query, copies the first row of the first table into the entity it was given, stores that entity
 * through RefreshCache and then reads it back from the cache. RefreshCache gives entries a
 * five-minute sliding expiration, so an entry that keeps being read stays, and one left unread for
 * five minutes is dropped and reloaded on the next call. All members go through
 * HttpContext.Current, so they need a current web request; outside one, Current is null and the
 * access throws.
 */
using System;
using System.Data;
using System.Web;
namespace MisaZo.Cache
{
    /// <summary>
    /// Static helpers only; the class holds no state of its own. All shared state lives in the
    /// application-wide cache, so an entry written by one request is seen by every other.
    /// </summary>
    public class CachedData
    {
        /// <summary>
        /// Returns the entry under the key if one is present, and otherwise stores obj under it and
        /// returns what the cache then holds. On a hit obj is ignored, so a caller passing fresh
        /// data still gets the older cached value until it expires.
        /// </summary>
        public static object GetCachedData(object obj, string cachKeyName)
        {
            if (System.Web.HttpContext.Current.Cache[cachKeyName] != null)
            {
                return System.Web.HttpContext.Current.Cache[cachKeyName];
            }
            else
            {
                // Insert-then-reread means both branches return what the cache holds rather than
                // obj itself.
                RefreshCache(obj, cachKeyName);
                return System.Web.HttpContext.Current.Cache[cachKeyName];
            }
        }
        /// <summary>
        /// Insert replaces any entry already under the key, so this method overwrites stale data as
        /// well as adding new entries.
        /// </summary>
        public static void RefreshCache(object obj, string cacheKeyName)
        {
            // No dependency, no absolute expiry and a five-minute sliding window: each read pushes
            // expiry back, e.g. an entry read at minute 0 and again at minute 4 lives until about
            // minute 9.
            System.Web.HttpContext.Current.Cache.Insert(cacheKeyName, obj, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(5));
        }

        public static Boolean CacheExists(string cacheKeyName)
        {
            // A missing key and a null lookup are the same case here, and the Fetch methods treat
            // it as the signal to load from the database.
            if (System.Web.HttpContext.Current.Cache[cacheKeyName] != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取网站控制配置信息
        /// </summary>
        /// <param name="cc">网站控制配置信息实体对象</param>
        /// <returns>网站控制配置信息</returns>
        public static MisaZo.Entity.ConfigController FetchConfigController(MisaZo.Entity.ConfigController cc)
        {
            // The key is the prefix plus the trimmed language, e.g. Languages " zh-cn " gives
            // "ConfigController_zh-cn", so padded and unpadded values share one entry. A null
            // Languages throws on Trim before any cache access.
            if (CacheExists("ConfigController_" + cc.Languages.Trim()))
            {
                // On a hit the cached object is returned as is and cc is left untouched, so the
                // caller must use the return value, not its own argument.
                return (MisaZo.Entity.ConfigController)System.Web.HttpContext.Current.Cache["ConfigController_" + cc.Languages.Trim()];
            }
            else
            {
                // The query receives cc itself, so whatever the caller set on it before the call
                // is available to the query. The using block disposes the DataSet once the fields
                // are copied.
                using (DataSet ds = MisaZo.Logic.Shop.GetConfigcontroller(cc))
                {
                    // Both guards are needed, because a null result or a DataSet with no tables
                    // would otherwise throw on the indexers below.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Only the first row is read; any further rows are ignored.
                            DataRow dr = ds.Tables[0].Rows[0];

                            // Each column is read through ToString, so a database null becomes an
                            // empty string before any conversion. Every column name must exist in
                            // the result, or the DataRow indexer throws.
                            cc.CloseReason = dr["CloseReason"].ToString();
                            cc.CommentOpen = MisaZo.Common.Util.ChangeStrToBool(dr["CommentOpen"].ToString());
                            cc.CouponOpen = MisaZo.Common.Util.ChangeStrToBool(dr["CouponOpen"].ToString());
                            cc.DepositsConversionOpen = MisaZo.Common.Util.ChangeStrToBool(dr["DepositsConversionOpen"].ToString());
                            cc.FriendsLinkOpen = MisaZo.Common.Util.ChangeStrToBool(dr["FriendsLinkOpen"].ToString());
                            cc.InvoiceOpen = MisaZo.Common.Util.ChangeStrToBool(dr["InvoiceOpen"].ToString());
                            cc.IsAutoUpdating = MisaZo.Common.Util.ChangeStrToBool(dr["IsAutoUpdating"].ToString());
                            cc.IsMagazineSubscribeOpen = MisaZo.Common.Util.ChangeStrToBool(dr["IsMagazineSubscribeOpen"].ToString());
                            cc.IsMustVerify = MisaZo.Common.Util.ChangeStrToBool(dr["IsMustVerify"].ToString());
                            cc.IsNeedEnroll = MisaZo.Common.Util.ChangeStrToBool(dr["IsNeedEnroll"].ToString());
                            cc.IsPromotionOpen = MisaZo.Common.Util.ChangeStrToBool(dr["IsPromotionOpen"].ToString());
                            cc.IsRecommendOpen = MisaZo.Common.Util.ChangeStrToBool(dr["IsRecommendOpen"].ToString());
                            cc.IsShowShopNotice = MisaZo.Common.Util.ChangeStrToBool(dr["IsShowShopNotice"].ToString());
                            cc.IsSiteOpen = MisaZo.Common.Util.ChangeStrToBool(dr["IsSiteOpen"].ToString());
                            cc.LoginMistakeLimitsOpen = MisaZo.Common.Util.ChangeStrToBool(dr["LoginMistakeLimitsOpen"].ToString());
                            cc.MemberUpgradePattern = MisaZo.Common.Util.ChangeStrToBool(dr["MemberUpgradePattern"].ToString());
                            cc.MessageLeavingOpen = MisaZo.Common.Util.ChangeStrToBool(dr["MessageLeavingOpen"].ToString());
                            cc.PointConversionOpen = MisaZo.Common.Util.ChangeStrToBool(dr["PointConversionOpen"].ToString());
                            // Two columns here use the int converter and two use the short
                            // converter; apart from the CloseReason text, the remaining columns go
                            // through the bool converter.
                            cc.PromotionPointNum = MisaZo.Common.Util.ChangeStrToInt(dr["PromotionPointNum"].ToString());
                            cc.ReceivingAddCeiling = MisaZo.Common.Util.ChangeStrToShort(dr["ReceivingAddCeiling"].ToString());
                            cc.ReceivingTime = MisaZo.Common.Util.ChangeStrToBool(dr["ReceivingTime"].ToString());
                            cc.RecommendedPointNum = MisaZo.Common.Util.ChangeStrToInt(dr["RecommendedPointNum"].ToString());
                            cc.SubscribeConfirm = MisaZo.Common.Util.ChangeStrToBool(dr["SubscribeConfirm"].ToString());
                            cc.TransferToShopPageOpen = MisaZo.Common.Util.ChangeStrToBool(dr["TransferToShopPageOpen"].ToString());
                            cc.UIRightClickOpen = MisaZo.Common.Util.ChangeStrToBool(dr["UIRightClickOpen"].ToString());
                            cc.UnsubscribeConfirmOpen = MisaZo.Common.Util.ChangeStrToBool(dr["UnsubscribeConfirmOpen"].ToString()); 
                            cc.UnsubscribeType = MisaZo.Common.Util.ChangeStrToBool(dr["UnsubscribeType"].ToString());
                            cc.UserPaymentOpen = MisaZo.Common.Util.ChangeStrToBool(dr["UserPaymentOpen"].ToString());
                            cc.UserPaymentTime = MisaZo.Common.Util.ChangeStrToShort(dr["UserPaymentTime"].ToString());
                            cc.UserUpgradeOpen = MisaZo.Common.Util.ChangeStrToBool(dr["UserUpgradeOpen"].ToString());
                            cc.VoteSystemOpen = MisaZo.Common.Util.ChangeStrToBool(dr["VoteSystemOpen"].ToString());

                            // The instance that was passed in and filled is the one stored, so it
                            // becomes the object every later caller for this language receives.
                            RefreshCache(cc, "ConfigController_" + cc.Languages.Trim());
                        }
                    }
                }
                // Because the result is read back rather than returned from cc, an empty query
                // result means nothing was stored and the method returns null; callers must handle
                // that.
                cc = (MisaZo.Entity.ConfigController)System.Web.HttpContext.Current.Cache["ConfigController_" + cc.Languages.Trim()];
                return cc;
            }
        }
        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="c">配置信息实体对象</param>
        /// <returns>配置信息</returns>
        public static MisaZo.Entity.Config FetchConfig(MisaZo.Entity.Config c)
        {
            // Same keying as the controller settings, with the prefix "Config_" and the trimmed
            // language.
            if (CacheExists("Config_" + c.Languages.Trim()))
            {
                return (MisaZo.Entity.Config)System.Web.HttpContext.Current.Cache["Config_" + c.Languages.Trim()];
            }
            else
            {
                // These two values are set on the entity before it is passed to GetConfig, and
                // they stay on the object that gets cached.
                c.PageIndex = 0;
                c.ColumnList = "*";
                using (System.Data.DataSet ds = MisaZo.Logic.Shop.GetConfig(c))
                {
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables[0].Rows[0];
                            // Text columns are copied directly. The short-typed page and length
                            // settings go through the short converter, and the per-point value
                            // goes through the decimal converter.
                            c.Address = dr["Address"].ToString();
                            c.CategoryNameLength = MisaZo.Common.Util.ChangeStrToShort(dr["CategoryNameLength"].ToString());
                            c.CatPageSize = MisaZo.Common.Util.ChangeStrToShort(dr["CatPageSize"].ToString());
                            c.CatRowNum = MisaZo.Common.Util.ChangeStrToShort(dr["CatRowNum"].ToString());
                            c.CellPhone = dr["CellPhone"].ToString();
                            c.ClientCopyRight = dr["ClientCopyRight"].ToString();
                            c.CommentBottomCharNum = MisaZo.Common.Util.ChangeStrToShort(dr["CommentBottomCharNum"].ToString());
                            c.CommentFilteringWords = dr["CommentFilteringWords"].ToString();
                            c.companyName = dr["companyName"].ToString();
                            c.Contact = dr["Contact"].ToString();
                            c.DefaultUILanguage = dr["DefaultUILanguage"].ToString();
                            c.description = dr["description"].ToString();
                            c.Email = dr["Email"].ToString();
                            c.EqualRMBValPerPoint = MisaZo.Common.Util.ChangeStrToDecimal(dr["EqualRMBValPerPoint"].ToString());
                            c.Fax = dr["Fax"].ToString();
                            c.Tell = dr["Tell"].ToString();
                            c.InnerStatisticNum = dr["InnerStatisticNum"].ToString();
                            c.keywords = dr["keywords"].ToString();
                            // Every "~/" in the stored path becomes "/", e.g. "~/upload/logo.gif"
                            // turns into "/upload/logo.gif", so the cached value holds a
                            // root-relative path.
                            c.Logo = dr["Logo"].ToString().Replace("~/", "/");
                            c.MessageBottomCharNum = MisaZo.Common.Util.ChangeStrToShort(dr["MessageBottomCharNum"].ToString());
                            c.MessageFilteringWords = dr["MessageFilteringWords"].ToString();
                            c.MSNList = dr["MSNList"].ToString();
                            c.Notice = dr["Notice"].ToString();
                            c.OnlineChat = dr["OnlineChat"].ToString();
                            c.OuterStatisticCode = dr["OuterStatisticCode"].ToString();
                            c.Postcode = dr["Postcode"].ToString();
                            c.ProNameLength = MisaZo.Common.Util.ChangeStrToShort(dr["ProNameLength"].ToString());
                            c.ProPageSize = MisaZo.Common.Util.ChangeStrToShort(dr["ProPageSize"].ToString());
                            c.ProRowNum = MisaZo.Common.Util.ChangeStrToShort(dr["ProRowNum"].ToString());
                            c.QQList = dr["QQList"].ToString();
                            c.ShowingNewsNum = MisaZo.Common.Util.ChangeStrToShort(dr["ShowingNewsNum"].ToString());
                            c.SiteDomain = dr["SiteDomain"].ToString();
                            c.siteName = dr["siteName"].ToString();
                            c.SitePollCode = dr["SitePollCode"].ToString();
                            c.title = dr["title"].ToString();
                            c.UrlIconPicPath = dr["UrlIconPicPath"].ToString();
                            c.NewsTitleNum = MisaZo.Common.Util.ChangeStrToShort(dr["NewsTitleNum"].ToString());
                            c.RegistrationAgreement = dr["RegistrationAgreement"].ToString();
                            c.BrandNameLength = MisaZo.Common.Util.ChangeStrToShort(dr["BrandNameLength"].ToString());

                            // Caching happens only after all fields are copied, so a reader never
                            // gets a half-filled entity from this path.
                            RefreshCache(c, "Config_" + c.Languages.Trim());

                        }
                    }

                    // This read-back sits inside the using block but outside the row checks. It
                    // therefore also runs for an empty result, and then yields null.
                    c = (MisaZo.Entity.Config)System.Web.HttpContext.Current.Cache["Config_" + c.Languages.Trim()];
                    return c;
                }
            }
        }
        /// <summary>
        /// 获取图片大小配置信息
        /// </summary>
        /// <param name="ps">图片大小配置信息</param>
        /// <returns>图片大小配置信息</returns>
        public static MisaZo.Entity.PicSize FetchPicSize(MisaZo.Entity.PicSize ps)
        {
            // GetPicSize takes no argument, so within this method Languages only selects the cache
            // entry. Each language gets its own entry, filled from the same call.
            if (CacheExists("PicSize_" + ps.Languages.Trim()))
            {
                return (MisaZo.Entity.PicSize)System.Web.HttpContext.Current.Cache["PicSize_" + ps.Languages.Trim()];
            }
            else
            {
                using (System.Data.DataSet ds = MisaZo.Logic.Shop.GetPicSize())
                {
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables[0].Rows[0];
                            // The width and height values stay as the strings from the row; only
                            // AutoAdaptation and AutoId are converted.
                            ps.AutoAdaptation = MisaZo.Common.Util.ChangeStrToBool(dr["AutoAdaptation"].ToString());
                            ps.AutoId = MisaZo.Common.Util.ChangeStrToInt(dr["AutoId"].ToString());
                            ps.BrandPicHeight = dr["BrandPicHeight"].ToString();
                            ps.BrandPicWidth = dr["BrandPicWidth"].ToString();
                            ps.DeliveryPicHeight = dr["DeliveryPicHeight"].ToString();
                            ps.DeliveryPicWidth = dr["DeliveryPicWidth"].ToString();
                            ps.FLPicHeight = dr["FLPicHeight"].ToString();
                            ps.FLPicWidth = dr["FLPicWidth"].ToString();
                            ps.LogoHeight = dr["LogoHeight"].ToString();
                            ps.LogoWidth = dr["LogoWidth"].ToString();
                            ps.ProBigPicHeight = dr["ProBigPicHeight"].ToString();
                            ps.ProBigPicWidth = dr["ProBigPicWidth"].ToString();
                            ps.ProSideViewHeight = dr["ProSideViewHeight"].ToString();
                            ps.ProSideViewWidth = dr["ProSideViewWidth"].ToString();
                            ps.ProSmallPicHeight = dr["ProSmallPicHeight"].ToString();
                            ps.ProSmallPicWidth = dr["ProSmallPicWidth"].ToString();
                            ps.ThumbnailHeight = dr["ThumbnailHeight"].ToString();
                            ps.ThumbnailWidth = dr["ThumbnailWidth"].ToString();

                            RefreshCache(ps, "PicSize_" + ps.Languages.Trim());

                        }
                    }

                    // As in the other Fetch methods, a missing table or row leaves the key empty
                    // and this returns null.
                    ps = (MisaZo.Entity.PicSize)System.Web.HttpContext.Current.Cache["PicSize_" + ps.Languages.Trim()];
                    return ps;
                }
            }
        }

        /// <summary>
        /// 查询当前语言下的数据
        /// </summary>
        /// <param name="dt">要更新的数据源</param>
        /// <param name="Languages">语言名称</param>
        /// <returns>当前语言下的数据</returns>
        public static System.Data.DataTable LabelLanguages(System.Data.DataTable dt, string Languages)
        {
            // Unlike the Fetch methods, this method does not trim the language, so "en" and "en "
            // are separate entries. A null Languages simply yields the key "XMLLanguages_".
            if (CacheExists("XMLLanguages_" + Languages))
            {
                // On a hit the dt argument is ignored and the cached table is returned instead,
                // even if dt holds newer data.
                return (System.Data.DataTable)System.Web.HttpContext.Current.Cache["XMLLanguages_" + Languages];
            }
            else {
                // On a miss dt is cached and returned directly, without reading it back, so this
                // path never returns null unless dt was null.
                RefreshCache(dt, "XMLLanguages_" + Languages);
                return dt;
            }
        }
        /// <summary>
        /// 获取图片属性配置信息
        /// </summary>
        /// <param name="pwm">图片属性配置信息</param>
        /// <returns>图片属性配置信息</returns>
        public static MisaZo.Entity.PicWaterMark FetchPicWaterMark(MisaZo.Entity.PicWaterMark pwm)
        {
            // Like GetPicSize, GetPicWaterMark is called without the entity, so the language only
            // decides which cache entry receives the row.
            if (CacheExists("PicWaterMark_" + pwm.Languages.Trim()))
            {
                return (MisaZo.Entity.PicWaterMark)System.Web.HttpContext.Current.Cache["PicWaterMark_" + pwm.Languages.Trim()];
            }
            else
            {
                using (System.Data.DataSet ds = MisaZo.Logic.Shop.GetPicWaterMark())
                {
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables[0].Rows[0];
                            // AutoId, IsBlod, MarkType and Transparency are converted; the colour,
                            // font, path, text and location columns stay as text.
                            pwm.AutoId = MisaZo.Common.Util.ChangeStrToInt(dr["AutoId"].ToString());
                            pwm.FontFamily = dr["FontFamily"].ToString();
                            pwm.FontSize = dr["FontSize"].ToString();
                            pwm.IsBlod = MisaZo.Common.Util.ChangeStrToBool(dr["IsBlod"].ToString());
                            pwm.PicPath = dr["PicPath"].ToString();
                            pwm.MarkType = MisaZo.Common.Util.ChangeStrToBool(dr["MarkType"].ToString());
                            pwm.ShadowColor = dr["ShadowColor"].ToString();
                            pwm.ShowLocation = dr["ShowLocation"].ToString();
                            pwm.TextInfo = dr["TextInfo"].ToString();
                            pwm.Transparency = MisaZo.Common.Util.ChangeStrToDecimal(dr["Transparency"].ToString());
                            pwm.WaterMarkColor = dr["WaterMarkColor"].ToString();

                            // The key is built with the entity's trimmed language, which this
                            // method never changes, so the read-back below uses the same key as
                            // the lookup.
                            RefreshCache(pwm, "PicWaterMark_" + pwm.Languages.Trim());

                        }
                    }

                    pwm = (MisaZo.Entity.PicWaterMark)System.Web.HttpContext.Current.Cache["PicWaterMark_" + pwm.Languages.Trim()];
                    return pwm;
                }
            }
        }
        /// <summary>
        /// 获取Eamil配置信息
        /// </summary>
        /// <param name="ec">配置信息</param>
        /// <returns>Eamil配置信息</returns>
        public static MisaZo.Entity.EmailConfig FetchEmailConfig(MisaZo.Entity.EmailConfig ec)
        {
            // The lookup key uses the language supplied by the caller. Further down, Languages is
            // overwritten from the row, so the entry can be stored under a different key than the
            // one looked up.
            if (CacheExists("EmailConfig_" + ec.Languages.Trim()))
            {
                return (MisaZo.Entity.EmailConfig)System.Web.HttpContext.Current.Cache["EmailConfig_" + ec.Languages.Trim()];
            }
            else
            {
                // GetOpenEmailConfig is called without the entity, so the row returned does not
                // depend on the language this method was given.
                using (System.Data.DataSet ds = MisaZo.Logic.Shop.GetOpenEmailConfig())
                {
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables[0].Rows[0];
                            ec.Email = dr["Email"].ToString();
                            ec.EmailCarbonCopy = dr["EmailCarbonCopy"].ToString();
                            ec.IsOpen = MisaZo.Common.Util.ChangeStrToBool(dr["IsOpen"].ToString());
                            // Overwriting Languages changes the key used by RefreshCache and the
                            // read-back. A request with "en" whose row holds "zh-cn" stores and
                            // returns the entry under "EmailConfig_zh-cn", and the next "en" call
                            // misses and queries again.
                            ec.Languages = dr["Languages"].ToString();
                            ec.PopServer = dr["PopServer"].ToString();
                            ec.Pwd = dr["Pwd"].ToString();
                            ec.SmtpServer = dr["SmtpServer"].ToString();

                            // The entity is cached under the language taken from the row, not the
                            // one the caller supplied.
                            RefreshCache(ec, "EmailConfig_" + ec.Languages.Trim());

                        }
                    }
                    else {
                        // Among the Fetch methods, only this one returns null explicitly, for a
                        // null or table-less result. A table with no rows falls through to the
                        // read-back under the caller's language.
                        return null;
                    }
                    // When a row was found, this reads the entry just stored under the row's
                    // language; otherwise it looks up the caller's key.
                    ec = (MisaZo.Entity.EmailConfig)System.Web.HttpContext.Current.Cache["EmailConfig_" + ec.Languages.Trim()];
                    return ec;
                }
            }
        }
        /// <summary>
        /// 获取商品资料初始化配置信息
        /// </summary>
        /// <param name="pid">商品资料初始化配置信息实体对象</param>
        /// <returns>商品资料初始化配置信息</returns>
        public static MisaZo.Entity.ProInitialData FetchProInitialData(MisaZo.Entity.ProInitialData pid)
        {
            // Keyed by the "ProInitialData_" prefix and the trimmed language, in the same way as
            // the other settings.
            if (CacheExists("ProInitialData_" + pid.Languages.Trim()))
            {
                return (MisaZo.Entity.ProInitialData)System.Web.HttpContext.Current.Cache["ProInitialData_" + pid.Languages.Trim()];
            }
            else
            {
                // As with the controller settings and the site settings, the entity is passed into
                // the query, so fields set by the caller reach it.
                using (System.Data.DataSet ds = MisaZo.Logic.Shop.GetProInitialData(pid))
                {
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables[0].Rows[0];
                            // Counts, point values and the stock alert threshold use the int
                            // converter, MarketPrice uses the decimal converter, and the flags use
                            // the bool converter.
                            pid.BuyNumber = MisaZo.Common.Util.ChangeStrToInt(dr["BuyNumber"].ToString());
                            pid.ClickNumber = MisaZo.Common.Util.ChangeStrToInt(dr["ClickNumber"].ToString());
                            pid.DeductPoint = MisaZo.Common.Util.ChangeStrToInt(dr["DeductPoint"].ToString());
                            pid.DonatePoint = MisaZo.Common.Util.ChangeStrToInt(dr["DonatePoint"].ToString());
                            pid.IsDeductPoint = MisaZo.Common.Util.ChangeStrToBool(dr["IsDeductPoint"].ToString());
                            pid.IsDonatePoint = MisaZo.Common.Util.ChangeStrToBool(dr["IsDonatePoint"].ToString());
                            pid.MarketPrice = MisaZo.Common.Util.ChangeStrToDecimal(dr["MarketPrice"].ToString());
                            pid.PricesCalculationType = MisaZo.Common.Util.ChangeStrToBool(dr["PricesCalculationType"].ToString());
                            pid.ShowBuyNumber = MisaZo.Common.Util.ChangeStrToBool(dr["ShowBuyNumber"].ToString());
                            pid.ShowClickNumber = MisaZo.Common.Util.ChangeStrToBool(dr["ShowClickNumber"].ToString());
                            pid.ShowMarketPrice = MisaZo.Common.Util.ChangeStrToBool(dr["ShowMarketPrice"].ToString());
                            pid.ShowProAmount = MisaZo.Common.Util.ChangeStrToBool(dr["ShowProAmount"].ToString());
                            pid.ShowProPoint = MisaZo.Common.Util.ChangeStrToBool(dr["ShowProPoint"].ToString());
                            pid.ShowProWeight = MisaZo.Common.Util.ChangeStrToBool(dr["ShowProWeight"].ToString());
                            pid.ShowSelfPrice = MisaZo.Common.Util.ChangeStrToBool(dr["ShowSelfPrice"].ToString());
                            pid.StockAlertNum = MisaZo.Common.Util.ChangeStrToInt(dr["StockAlertNum"].ToString());

                            // The filled entity is stored only when a row was found; an empty
                            // result leaves the cache unchanged.
                            RefreshCache(pid, "ProInitialData_" + pid.Languages.Trim());
                        }
                    }
                    // On an empty result nothing was stored under this key, so the cast yields
                    // null and the method returns null.
                    pid = (MisaZo.Entity.ProInitialData)System.Web.HttpContext.Current.Cache["ProInitialData_" + pid.Languages.Trim()];
                    return pid;
                }
            }
        }
    }

}
