/*
 * Holds site-wide settings as public static fields: upload folders, a shared placeholder image,
 * login and error pages, cookie lifetimes and the full rights string. It also routes cached
 * lookups per language through MisaZo.Cache.CachedData and the ASP.NET cache, so the cache methods
 * need a live HttpContext because they read HttpContext.Current.Cache directly. Besides that it
 * runs SQL Server setup scripts batch by batch and reads the DbType app setting. Logged table
 * names and operation types become Chinese display labels, drawn from two case-insensitive tables
 * built once when the class loads.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using MisaZo.Cache;
using MisaZo.Entity;

namespace MisaZo.Config
{
    /// <summary>
    /// 全局配置：上传目录、默认图片、登录地址、Cookie周期、权限全集以及缓存数据的统一入口
    /// </summary>
    public static class Global
    {
        #region 上传目录(虚拟路径，图片工具在其后加文件名)
        public static string NewsBigFolderName = "~/UploadFile/News/";
        public static string NewsSmallFolderName = "~/UploadFile/News/Small/";
        public static string FileFolderName = "~/UploadFile/File/";
        public static string AdvertiseBigPicFolderName = "~/UploadFile/Advertise/";
        public static string AdvertiseSmallPicFolderName = "~/UploadFile/Advertise/Small/";
        public static string BigSideViewFolderName = "~/UploadFile/SideView/";
        public static string SmallSideViewFolderName = "~/UploadFile/SideView/Small/";
        public static string BigActivityFolderName = "~/UploadFile/Activity/";
        public static string SmallActivityFolderName = "~/UploadFile/Activity/Small/";
        public static string GlobalFolder = "~/UploadFile/Global/";
        public static string FriendLinkLogoFolderName = "~/UploadFile/FriendLink/";
        public static string GiftLogoFolderName = "~/UploadFile/Gift/";
        public static string DeliveryLogoFolderName = "~/UploadFile/Delivery/";
        public static string waterMarkIconFolderName = "~/UploadFile/WaterMark/";
        public static string ProductPicFolderName = "~/UploadFile/Product/";
        public static string SmallProductPicFolderName = "~/UploadFile/Product/Small/";
        public static string PayModeBigLogoFolderPath = "~/UploadFile/PayMode/";
        public static string PayModeSmallLogoFolderPath = "~/UploadFile/PayMode/Small/";
        public static string BrandBigPicFolderName = "~/UploadFile/Brand/";
        public static string BrandSmallPicFolderName = "~/UploadFile/Brand/Small/";
        public static string ThirdPartPayModeFolderName = "~/UploadFile/ThirdPartPayMode/";
        public static string SmallThirdPartPayModeFolderName = "~/UploadFile/ThirdPartPayMode/Small/";
        #endregion

        #region 默认图片(一张共用的占位图)
        public static string GlobalDefaultPic = "/Images/nopic.gif";
        /// <summary>
        /// Static fields initialize in the order written, so GlobalDefaultPic must stay above
        /// these; placed below them, they would read null.
        /// </summary>
        public static string ProductDefaultPic = GlobalDefaultPic;
        public static string DeliveryDefaultLogo = GlobalDefaultPic;
        public static string DefaultWaterMarkPic = GlobalDefaultPic;
        public static string DefaultGiftLogoPic = GlobalDefaultPic;
        public static string DefaultFriendLogoPic = GlobalDefaultPic;
        public static string DefaultPaymentLogo = GlobalDefaultPic;
        public static string DefaultBrandPic = GlobalDefaultPic;
        #endregion

        #region 登录、错误页及Cookie周期(天，与登录页写Cookie时所用一致)
        public static string AdminLoginPageUrl = "/Admin/Login.aspx";
        public static string UILoginPageUrl = "/UserLogin.aspx";
        public static string UIEerrorPageUrl = "/Admin/Error.aspx";
        public static double MemberCookieCycleNum = 1;
        public static double OperatorCookieCycleNum = 5;
        #endregion

        #region 权限全集
        /// <summary>
        /// Every right id the admin pages check (0 to 214), in the operators' RightsList form "0|1|2|…|".
        /// </summary>
        public static string AllRights = BuildAllRights(214);
        /// <summary>
        /// AllRights is declared above this field, so both hold the same string once the class has
        /// loaded.
        /// </summary>
        public static string AllRightsValueCollection = AllRights;

        /// <summary>
        /// Appends each id from 0 through maxRightsId, each followed by a bar, trailing bar
        /// included: 2 gives "0|1|2|", and 214 gives 215 ids. A negative value gives an empty
        /// string.
        /// </summary>
        private static string BuildAllRights(int maxRightsId)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i <= maxRightsId; i++)
            {
                sb.Append(i).Append("|");
            }
            return sb.ToString();
        }
        #endregion

        #region 缓存数据
        /// <summary>
        /// Hands the key on to MisaZo.Cache.CachedData, which reads the row for the language on a
        /// miss and keeps it 5 minutes (sliding). Keys are matched without regard to case.
        /// </summary>
        public static object GetCachedData(string cacheKeyName, string languages)
        {
            // ToLower lets the named cases match in any case, such as "Config" or "CONFIG", and a
            // null key throws here. The currenttemplate and default branches call Trim on
            // languages, so there it must not be null either.
            switch (cacheKeyName.ToLower())
            {
                case "config":
                    // Each typed branch passes an otherwise empty entity with only Languages set,
                    // as the lookup input for CachedData.
                    Entity.Config c = new Entity.Config();
                    c.Languages = languages;
                    return CachedData.FetchConfig(c);
                case "configcontroller":
                    ConfigController cc = new ConfigController();
                    cc.Languages = languages;
                    return CachedData.FetchConfigController(cc);
                case "emailconfig":
                    EmailConfig ec = new EmailConfig();
                    ec.Languages = languages;
                    return CachedData.FetchEmailConfig(ec);
                case "picsize":
                    PicSize ps = new PicSize();
                    ps.Languages = languages;
                    return CachedData.FetchPicSize(ps);
                case "picwatermark":
                    PicWaterMark pwm = new PicWaterMark();
                    pwm.Languages = languages;
                    return CachedData.FetchPicWaterMark(pwm);
                case "proinitialdata":
                    ProInitialData pid = new ProInitialData();
                    pid.Languages = languages;
                    return CachedData.FetchProInitialData(pid);
                case "currenttemplate":
                    // The path of the template in use (empty when none is).
                    if (!CachedData.CacheExists("CurrentTemplate_" + languages.Trim()))
                    {
                        Templates t = MisaZo.Logic.Shop.GetCurrentInUseTemplate();
                        CachedData.RefreshCache(t == null ? string.Empty : t.Path, "CurrentTemplate_" + languages.Trim());
                    }
                    return HttpContext.Current.Cache["CurrentTemplate_" + languages.Trim()];
                default:
                    // Any other key is read straight from the ASP.NET cache as key + "_" + trimmed
                    // language, keeping the key's case: "Banner" with "cn " reads "Banner_cn".
                    // Nothing is loaded on a miss, so the result is then null.
                    return HttpContext.Current.Cache[cacheKeyName + "_" + languages.Trim()];
            }
        }

        /// <summary>
        /// With isRefresh the entry is dropped first, so it is read again from the database.
        /// </summary>
        public static string GetCachedData(string cacheKeyName, string languages, bool isRefresh)
        {
            if (isRefresh)
            {
                // The removed entry is cacheKeyName + "_" + trimmed language, with the case as
                // passed, the same form the default branch reads.
                HttpContext.Current.Cache.Remove(cacheKeyName + "_" + languages.Trim());
            }
            object obj = GetCachedData(cacheKeyName, languages);
            // Null becomes an empty string; any other value comes back through its ToString.
            return obj == null ? string.Empty : obj.ToString();
        }
        #endregion

        #region 数据库
        /// <summary>
        /// appSettings DbType: Access, MySql or SqlServer.
        /// </summary>
        public static string GetCurrDbType()
        {
            // Returns null when the appSettings entry is absent.
            return ConfigurationManager.AppSettings["DbType"];
        }

        /// <summary>
        /// Runs a SQL Server script file batch by batch (batches split on GO lines).
        /// </summary>
        public static bool CreateDB_SQLServer(string server, string user, string pwd, string sqlFilePhysicalPath)
        {
            try
            {
                // A file without a byte order mark is decoded with the system ANSI code page, not
                // UTF-8.
                string script = File.ReadAllText(sqlFilePhysicalPath, Encoding.Default);
                // The connection string names no database, so batches run in the login's default
                // database unless the script switches with USE.
                using (SqlConnection conn = new SqlConnection("server=" + server + ";uid=" + user + ";pwd=" + pwd))
                {
                    conn.Open();
                    // Multiline makes ^ and $ match at each line, so only a line holding GO alone
                    // (any case, spaces around it allowed) splits the script; GO inside other text
                    // does not.
                    foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    {
                        // Whitespace-only pieces, such as the one after a final GO, are skipped
                        // rather than sent.
                        if (batch.Trim().Length == 0) continue;
                        using (SqlCommand cmd = new SqlCommand(batch, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure in reading the file, connecting or running a batch returns false.
                // Batches that ran before it stay applied, since no transaction wraps them.
                return false;
            }
        }
        #endregion

        #region 日志显示名称
        /// <summary>
        /// Keys are table names and values their Chinese labels, split into pairs by BuildNames.
        /// </summary>
        private static Hashtable tableNames = BuildNames("MisaZo_Activity:促销活动,MisaZo_Advertisement:广告,MisaZo_Brand:品牌,MisaZo_Category:商品分类,MisaZo_Config:网站配置,MisaZo_ConfigController:网站控制,MisaZo_ConsumeRecord:消费记录,MisaZo_Coupon:优惠券,MisaZo_Currency:货币,MisaZo_DeliveryArea:配送区域,MisaZo_DeliveryMode:配送方式,MisaZo_EmailTemplate:邮件模板,MisaZo_FriendLink:友情链接,MisaZo_HelpItems:帮助内容,MisaZo_HelpType:帮助分类,MisaZo_IPAccessConfig:IP访问限制,MisaZo_Language:语言,MisaZo_Member:会员,MisaZo_MemberRank:会员等级,MisaZo_Message:留言,MisaZo_NavItems:导航内容,MisaZo_NavType:导航分类,MisaZo_News:新闻,MisaZo_Operator:管理员,MisaZo_OrderDetails:订单明细,MisaZo_OrderInfo:订单,MisaZo_OrderStatus:订单状态,MisaZo_PayRecord:支付记录,MisaZo_PaymentMode:支付方式,MisaZo_PicSize:图片尺寸,MisaZo_PicWaterMark:图片水印,MisaZo_ProComment:商品评论,MisaZo_ProInitialData:商品初始设置,MisaZo_ProUnit:商品单位,MisaZo_Product:商品,MisaZo_PromotionMessage:促销信息,MisaZo_Reply:回复,MisaZo_SubscriptionInfo:订阅,MisaZo_Supplier:供应商,MisaZo_VoteItem:投票选项,MisaZo_VoteTheme:投票主题");
        private static Hashtable operationTypes = BuildNames("add:添加,delete:删除,update:修改,select:查询");

        /// <summary>
        /// Splits on commas, then each pair on colons, taking the text before the first colon as
        /// key and the next part as value. Each pair must contain a colon, or kv[1] throws while
        /// the class initializes. A repeated key keeps the later value, and the OrdinalIgnoreCase
        /// comparer lets "ADD" or "misazo_news" match.
        /// </summary>
        private static Hashtable BuildNames(string pairs)
        {
            Hashtable ht = new Hashtable(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in pairs.Split(','))
            {
                string[] kv = pair.Split(':');
                ht[kv[0]] = kv[1];
            }
            return ht;
        }

        /// <summary>
        /// Table name as logged, shown as "中文名(TableName)"; unknown names come back unchanged.
        /// </summary>
        public static string SwitchTableName(string tableNameIn)
        {
            // "MisaZo_News" gives "新闻(MisaZo_News)", and "misazo_news" gives "新闻(misazo_news)",
            // since the input text, not the stored key, goes inside the brackets. A null name
            // throws from ContainsKey.
            return tableNames.ContainsKey(tableNameIn) ? tableNames[tableNameIn] + "(" + tableNameIn + ")" : tableNameIn;
        }

        /// <summary>
        /// Operation type as logged (add, delete, update, select), shown as "中文(type)".
        /// </summary>
        public static string SwitchOperationType(string OpContent)
        {
            // Same lookup as SwitchTableName: "Delete" gives "删除(Delete)", while "export" comes
            // back unchanged.
            return operationTypes.ContainsKey(OpContent) ? operationTypes[OpContent] + "(" + OpContent + ")" : OpContent;
        }
        #endregion
    }
}
