/*
 * Creates an online shop's full set of tables in a SQL Server database from a connection string
 * supplied by the caller, and returns whether the install went through. MsSqlInstall first calls
 * CheckMsSql and then DropMsSqlTable, both with the same string. Only when both return true does
 * it build one long T-SQL string of create table statements and send it in a single execution on
 * one connection. Most tables get an AutoId identity primary key and an AddingTime column that
 * defaults to getdate(). Nothing is kept between calls: the connection is created, opened and
 * closed inside the method.
 */
using System;
using System.Data.SqlClient;
using System.Web;

namespace MisaZo.Data
{
    /// <summary>
    ///此类用于安装Sql Server数据库
    /// </summary>
    public partial class MySql
    {

        /// <summary>
        /// 安装MsSql数据库的方法
        /// </summary>
        /// <param name="ConStr">数据库连接字符串</param>
        /// <returns></returns>
        public bool MsSqlInstall(string ConStr)
        {
            // The connection string must pass CheckMsSql before anything else happens. When
            // CheckMsSql returns false, the method skips both the drop step and the create batch
            // and goes to the branch at the bottom, which reports the false as a failed
            // connection. Checking first keeps a string that fails this test away from
            // DropMsSqlTable and from the create batch. The same ConStr is then passed on
            // unchanged to the next two steps.
            if (CheckMsSql(ConStr))
            {
                // DropMsSqlTable runs before the batch is built. In SQL Server, a create table
                // statement raises an error when a table of that name already exists. SqlClient
                // turns that error into an exception from ExecuteNonQuery further down. So the
                // create statements below depend on none of their tables being present when the
                // batch runs, and they run only after this call has returned true.
                if (DropMsSqlTable(ConStr))
                {
                    // Building the SqlConnection only stores the connection string. No round trip
                    // to the server happens until Open further down, so all the string
                    // concatenation that follows is local work. CheckMsSql and DropMsSqlTable are
                    // given only the string, not this object, so this connection belongs to this
                    // call alone.
                    SqlConnection Mycon = new SqlConnection(ConStr);
                    // Mysql collects every create statement into one batch string. Each
                    // fragment is appended with no separator, so every statement must end with its
                    // closing parenthesis and the next must start with its own keyword. A new
                    // table added to this list must keep that shape.
                    string Mysql;

                    /*创建数据表*/
                    #region 创建数据表
                    //创建活动表
                    Mysql = "create table MisaZo_Activity(AutoId int identity(1,1) primary key,"
                          + "Title nvarchar(100),"
                          + "Content text,"
                          + "StartTime datetime default(getdate()),"
                          + "EndTime datetime,"
                          + "Remarks nvarchar(200),"
                          + "BottomConsumeCost decimal,"
                          + "Languages nvarchar(20))";

                    //创建会员收件人地址表
                    Mysql += "create table MisaZo_AddressList(AutoId int identity(1,1) primary key,"
                           + "MemberId nvarchar(50),"
                           + "DeliveryAreaId int,"
                           + "Consignee nvarchar(50),"
                           + "ZipCode nvarchar(50),"
                           + "CellPhone nvarchar(50),"
                           + "Fax nvarchar(50),"
                           + "Tel nvarchar(50),"
                           + "Address nvarchar(200),"
                           + "Email nvarchar(50),"
                           + "AddingTime datetime default(getdate()),"
                           + "AlteringTime datetime,"
                           + "Remarks nvarchar(200))";

                    //创建广告表
                    Mysql += "create table MisaZo_Advertisement(AutoId int identity(1,1) primary key,"
                          + "CatName nvarchar(50),"
                          + "Type bit,"
                          + "Width nvarchar(50),"
                          + "Height nvarchar(50),"
                          + "Link nvarchar(100),"
                          + "PicPath nvarchar(100),"
                          + "SmallPicPath nvarchar(100),"
                          + "IsOpen bit,"
                          + "SortingValue int,"
                          + "LinkText nvarchar(50),"
                          + "Languages nvarchar(20))";

                    //创建品牌表
                    Mysql += "create table MisaZo_Brand(AutoId int identity(1,1) primary key,"
                          + "[Name] nvarchar(100),"
                          + "BriefIntro text,"
                          + "FirmSiteUrl nvarchar(100),"
                          + "SortingValue int,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "IsRecommended bit,"
                          + "BrandPic nvarchar(100),"
                          + "SmallBrandPic nvarchar(100),"
                          + "DisplayMode bit,"
                          + "Languages nvarchar(50))";

                    //产品分类信息表
                    Mysql += "create table MisaZo_Category(AutoId int identity(1,1) primary key,"
                          + "CatName nvarchar(50),"
                          + "ParentId nvarchar(50),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "SortingValue int,"
                          + "Remarks nvarchar(200),"
                          + "IsPublished bit,"
                          + "SelfAttribute text,"
                          + "Languages nvarchar(20))";

                    //创建站点配置表
                    Mysql += "create table MisaZo_Config(siteName nvarchar(50),"
                          + "title nvarchar(200),"
                          + "keywords text,"
                          + "[description] text,"
                          + "SiteDomain nvarchar(200),"
                          + "Address nvarchar(100),"
                          + "Postcode nvarchar(10),"
                          + "Contact nvarchar(20),"
                          + "OnlineChat nvarchar(200),"
                          + "companyName nvarchar(50),"
                          + "Tell nvarchar(20),"
                          + "Fax nvarchar(20),"
                          + "Email nvarchar(50),"
                          + "CellPhone nvarchar(20),"
                          + "Logo nvarchar(100),"
                          + "UrlIconPicPath nvarchar(200),"
                          + "InnerStatisticNum nvarchar(20),"
                          + "OuterStatisticCode text,"
                          + "Notice text,"
                          + "ClientCopyRight nvarchar(50),"
                          + "SitePollCode nvarchar(50),"
                          + "QQList nvarchar(100),"
                          + "MSNList nvarchar(100),"
                          + "ProNameLength int,"
                          + "CategoryNameLength int,"
                          + "ProPageSize int,"
                          + "ProRowNum int,"
                          + "CatPageSize int,"
                          + "CatRowNum int,"
                          + "DefaultUILanguage nvarchar(10),"
                          + "MessageBottomCharNum int,"
                          + "MessageFilteringWords nvarchar(100),"
                          + "CommentBottomCharNum int,"
                          + "CommentFilteringWords nvarchar(100),"
                          + "ShowingNewsNum int,"
                          + "EqualRMBValPerPoint int,"
                          + "RegistrationAgreement text,"
                          + "Languages nvarchar(20))";

                    //创建会员账户资金变动表
                    Mysql += "create table MisaZo_ConfigController(AutoId int identity(1,1) primary key,"
                          + "MemberId nvarchar(50),"
                          + "OrderId nvarchar(50),"
                          + "ConsumeSum decimal,"
                          + "OccuringTime datetime,"
                          + "CloseReason nvarchar(500),"
                          + "Languages nvarchar(50))";

                    //创建优惠券表
                    Mysql += "create table MisaZo_Coupon(AutoId int identity(1,1) primary key,"
                          + "SerialNum nvarchar(50),"
                          + "IsUsed bit,"
                          + "StartTime datetime default(getdate()),"
                          + "EndTime datetime,"
                          + "FaceValue decimal,"
                          + "Balance decimal,"
                          + "Remarks nvarchar(200),"
                          + "UserId nvarchar(50),"
                          + "Languages nvarchar(20))";

                    //创建货币方案信息表
                    Mysql += "create table MisaZo_Currency(AutoId int identity(1,1) primary key,"
                          + "CurrencyName nvarchar(50),"
                          + "CurrencyMark nvarchar(50),"
                          + "ExchangeRate int,"
                          + "SortingValue int,"
                          + "[Description] nvarchar(100),"
                          + "[BackRemarks] nvarchar(200),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "Languages nvarchar(20))";

                    //创建配送区域表
                    Mysql += "create table MisaZo_DeliveryArea(AutoId int identity(1,1) primary key,"
                          + "AreaName nvarchar(50),"
                          + "ShowStatus bit,"
                          + "SortingValue int,"
                          + "Languages nvarchar(20))";

                    //创建配送方式表
                    Mysql += "create table MisaZo_DeliveryMode(AutoId int identity(1,1) primary key,"
                          + "DeliveryModeName nvarchar(50),"
                          + "StartingWeight int,"
                          + "PlusFeeWeight int,"
                          + "DefaultFee decimal,"
                          + "DefaultPlusFee decimal,"
                          + "AreaChargeConfig text,"
                          + "SortingValue int,"
                          + "[Description] nvarchar(100),"
                          + "BackRemarks nvarchar(200),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "AvailableAreas text,"
                          + "IsOpen bit,"
                          + "DeliveryPic nvarchar(100),"
                          + "Languages nvarchar(20),"
                          + "NoChargeConsumingNum money)";

                    //创建部门表
                    Mysql += "create table MisaZo_Department(AutoId int identity(1,1) primary key,"
                          + "DepName nvarchar(100),"
                          + "ParentDepId int,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "RightsList text,"
                          + "Remarks nvarchar(200))";

                    //创建附件下载记录表
                    Mysql += "create table MisaZo_DownInfo(AutoId int identity(1,1) primary key,"
                          + "FileId int,"
                          + "DownCount int,"
                          + "PageURL nvarchar(50),"
                          + "DownIP nvarchar(50),"
                          + "DownArea nvarchar(50),"
                          + "DownTime datetime)";

                    //创建系统邮箱配置信息表
                    Mysql += "create table MisaZo_EmailConfig(AutoId int identity(1,1) primary key,"
                          + "Email nvarchar(100),"
                          + "Pwd nvarchar(100),"
                          + "EmailCarbonCopy text,"
                          + "SmtpServer nvarchar(50),"
                          + "PopServer nvarchar(50),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "IsOpen bit,"
                          + "Languages nvarchar(20))";

                    //创建邮件模板表
                    Mysql += "create table MisaZo_EmailTemplate(AutoId int identity(1,1) primary key,"
                          + "TemplateName nvarchar(50),"
                          + "TemplateContent text,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "SymbolIntroduction text,"
                          + "Languages nvarchar(20))";

                    //创建友情链接表
                    Mysql += "create table MisaZo_FriendLink(AutoId int identity(1,1) primary key,"
                          + "linkType bit,"
                          + "linkText nvarchar(100),"
                          + "linkUrl nvarchar(100),"
                          + "PicPath nvarchar(100),"
                          + "LinkStatus bit,"
                          + "SortingValue int,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "Languages nvarchar(20))";

                    //创建赠品表
                    Mysql += "create table MisaZo_Gift(AutoId int identity(1,1) primary key,"
                          + "GiftName nvarchar(50),"
                          + "[Description] text,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "Quantity int,"
                          + "Remarks nvarchar(200),"
                          + "SmallPicPath nvarchar(100),"
                          + "BigPicPath nvarchar(50),"
                          + "Languages nvarchar(20))";

                    //创建帮助条目信息表
                    Mysql += "create table MisaZo_HelpItems(AutoId int identity(1,1) primary key,"
                          + "typeID int,"
                          + "Title nvarchar(100),"
                          + "Content text,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "Languages nvarchar(20))";

                    //创建帮助分类表
                    Mysql += "create table MisaZo_HelpType(AutoId int identity(1,1) primary key,"
                          + "TypeName nvarchar(100),"
                          + "SortingValue int,"
                          + "Languages nvarchar(20))";

                    //创建IP访问控制表
                    Mysql += "create table MisaZo_IPAccessConfig(AutoId int identity(1,1) primary key,"
                          + "IpToShield nvarchar(20),"
                          + "IsShielded bit,"
                          + "ShieldStartTime datetime,"
                          + "ShieldEndTime datetime,"
                          + "ShieldReason nvarchar(50)," +
                          "Languages nvarchar(20))";

                    //创建多语言配置表
                    Mysql += "create table MisaZo_Language(AutoId int identity(1,1) primary key,"
                          + "LanguageName nvarchar(20),"
                          + "XMLFileName nvarchar(20),"
                          + "IsOpen bit,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime)";

                    //创建登录日志表
                    Mysql += "create table MisaZo_LoginLog(AutoId int identity(1,1) primary key,"
                          + "AccountId nvarchar(50),"
                          + "LogIp nvarchar(20),"
                          + "LogResult nvarchar(50),"
                          + "IsMember bit,"
                          + "OccuringTime datetime,"
                          + "Remarks nvarchar(200),"
                          + "Languages nvarchar(20))";

                    //创建会员信息表
                    Mysql += "create table MisaZo_Member(AutoId int identity(1,1) primary key,"
                          + "MemberId nvarchar(50),"
                          + "FullName nvarchar(50),"
                          + "[Password] nvarchar(50),"
                          + "PwdHint nvarchar(50),"
                          + "PwdHintAnswer nvarchar(50),"
                          + "Telephone nvarchar(20),"
                          + "CellPhone nvarchar(20),"
                          + "Fax nvarchar(20),"
                          + "Email nvarchar(100),"
                          + "Origin nvarchar(100),"
                          + "Sex bit,"
                          + "Address nvarchar(200),"
                          + "ZipCode nvarchar(10),"
                          + "BirthDay datetime,"
                          + "QQ nvarchar(20),"
                          + "Msn nvarchar(50),"
                          + "OtherContactMethod nvarchar(100),"
                          + "CompanyName nvarchar(50),"
                          + "FirmContactMethod nvarchar(50),"
                          + "FirmIntroduction text,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "LastLogingTime datetime,"
                          + "LoginNum int,"
                          + "Introduction nvarchar(200),"
                          + "RankId int,"
                          + "PointNum int,"
                          + "AccountBalance decimal,"
                          + "TotalConsumingSum decimal,"
                          + "RegIp nvarchar(20),"
                          + "RecommendManId nvarchar(20),"
                          + "IsVerified bit,"
                          + "IsBanned bit,"
                          + "BanPeriod int,"
                          + "BanTime datetime,"
                          + "BackRemarks nvarchar(200),"
                          + "Languages nvarchar(20))";

                    //创建会员等级表
                    Mysql += "create table MisaZo_MemberRank(AutoId int identity(1,1) primary key,"
                          + "RankName nvarchar(50),"
                          + "NeedPointsNum int,"
                          + "NeedConsumingMoney decimal,"
                          + "Discount int,"
                          + "RightsList text,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "SortingValue int,"
                          + "Remarks nvarchar(200),"
                          + "Languages nvarchar(20))";

                    // This statement is shaped differently from the ones around it. AutoId is an
                    // identity column marked NOT NULL but has no primary key constraint, so this
                    // script gives the table no key. AddingTime is a nullable smalldatetime with
                    // no default, so a row inserted without it keeps NULL there, and smalldatetime
                    // stores time only to the minute. The bracketed names and types mean the same
                    // as the bare ones elsewhere. The space after the closing parenthesis does no
                    // harm, because the next fragment starts with create.
                    Mysql += "create TABLE MisaZo_MemberCollection ([AutoId] [int] IDENTITY (1, 1) NOT NULL," +
        "[ProId] [int] NULL," +
        "[MemberId] [nvarchar] (50) ," +
        "[AddingTime] [smalldatetime] NULL," +
        "[Languages] [nvarchar] (20)) ";

                    //创建短讯表
                    Mysql += "create table MisaZo_Message(AutoId int identity(1,1) primary key,"
                          + "Title nvarchar(100),"
                          + "Content text,"
                          + "MemberId nvarchar(100),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "IsChecked bit,"
                          + "IsReplyed bit,"
                          + "IsShielded bit,"
                          + "IsAnonymous bit,"
                          + "IsSubject bit,"
                          + "RelatingQueryId int,"
                          + "ShieldReason nvarchar(50),"
                          + "Ip nvarchar(20),"
                          + "Languages nvarchar(20),"
                          + "Type nvarchar(20))";

                    //创建短讯主题表
                    Mysql += "create table MisaZo_MessagesType(AutoId int identity(1,1) primary key,"
                          + "ThemeName nvarchar(50),"
                          + "Languages nvarchar(20),"
                          + "IsOpen bit,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime)";

                    //创建导航信息表
                    Mysql += "create table MisaZo_NavItems(AutoId int identity(1,1) primary key,"
                          + "navID int,"
                          + "Content text,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "IsPublished bit,"
                          + "Languages nvarchar(20))";

                    //创建导航分类表
                    Mysql += "create table MisaZo_NavType(AutoId int identity(1,1) primary key," +
                          "NavName nvarchar(100)," +
                          "SortingValue int,UrlToNav nvarchar(100),IsPublished bit,Languages nvarchar(20))";

                    //创建新闻表
                    Mysql += "create table MisaZo_News(AutoId int identity(1,1) primary key,"
                          + "Title nvarchar(100),"
                          + "Content text,"
                          + "ViewNumber int,"
                          + "SortingValue int,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "Publisher nvarchar(50),"
                          + "Origin nvarchar(50),"
                          + "IsPublished bit,"
                          + "IsTop bit,"
                          + "Languages nvarchar(20))";

                    //创建操作日志表
                    Mysql += "create table MisaZo_OperationLog(AutoId int identity(1,1) primary key,"
                          + "TableName nvarchar(50),"
                          + "PKFieldValue nvarchar(50),"
                          + "OperatorType nvarchar(50),"
                          + "AccountId nvarchar(50),"
                          + "OccuringTime datetime,"
                          + "OperatorIp nvarchar(20),"
                          + "Remarks nvarchar(200),"
                          + "PKIsInt bit,"
                          + "Languages nvarchar(20))";

                    //创建操作员表
                    Mysql += "create table MisaZo_Operator(AutoId int identity(1,1) primary key,"
                          + "AccountId nvarchar(50),"
                          + "[Password] nvarchar(100),"
                          + "[Name] nvarchar(50),"
                          + "Email nvarchar(50),"
                          + "CellPhone nvarchar(20),"
                          + "RightsList nvarchar(1000),"
                          + "Remarks nvarchar(200),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "IsBanned bit,"
                          + "DepId int)";

                    //创建订单明细表
                    Mysql += "create table MisaZo_OrderDetails(AutoId int identity(1,1) primary key,"
                          + "OrderAutoId int,"
                          + "ProId int,"
                          + "ItemNum int,"
                          + "IsBuyByPoint bit,"
                          + "FinalSum decimal,"
                          + "IsWithGift bit,"
                          + "GiftId int,"
                          + "BackRemarks nvarchar(200),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "Languages nvarchar(20))";

                    //创建订单信息表
                    Mysql += "create table MisaZo_OrderInfo(AutoId int identity(1,1) primary key,"
                          + "OrderId nvarchar(50),"
                          + "PICode nvarchar(50),"
                          + "MemberId nvarchar(50),"
                          + "TotalCost decimal,"
                          + "ReceiveSum decimal,"
                          + "MemberRemarks nvarchar(200),"
                          + "PayModeId int,"
                          + "ShipingModeId int,"
                          + "OrderStatusId int,"
                          + "IsCanceled bit default(0),"
                          + "DeliveryTime datetime,"
                          + "DeliveryManId int,"
                          + "ConsigneeName nvarchar(50),"
                          + "Address nvarchar(100),"
                          + "ZipCode nvarchar(20),"
                          + "Telephone nvarchar(20),"
                          + "CellPhone nvarchar(20),"
                          + "Fax nvarchar(20),"
                          + "Email nvarchar(50),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "BackRemarks nvarchar(200),"
                          + "ExpressBillCode nvarchar(50),"
                          + "PaidFlag bit,"
                          + "Languages nvarchar(20),"
                          + "PointHandled bit default(0))";

                    //创建订单状态表
                    Mysql += "create table MisaZo_OrderStatus(AutoId int identity(1,1) primary key,"
                          + "StatusName nvarchar(50),"
                          + "SortingValue int,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "BackRemarks nvarchar(200),"
                          + "Languages nvarchar(20))";

                    //创建支付方式表
                    Mysql += "create table MisaZo_PaymentMode(AutoId int identity(1,1) primary key,"
                          + "PaymentModeName nvarchar(50),"
                          + "AccountId nvarchar(50),"
                          + "Payee nvarchar(50),"
                          + "BankName nvarchar(50),"
                          + "BankLogo nvarchar(100),"
                          + "SmallBankLogo nvarchar(100),"
                          + "SortingValue int,"
                          + "PaymentModeDetails text,"
                          + "BackRemarks nvarchar(200),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "IsOpen bit,"
                          + "Languages nvarchar(20))";

                    //创建充值记录信息表
                    Mysql += "create table MisaZo_PayRecord(AutoId int identity(1,1) primary key,"
                          + "PayModeName nvarchar(50),"
                          + "DepositNum decimal,"
                          + "CurrencyName nvarchar(50),"
                          + "ValueInRMB decimal,"
                          + "MemberId nvarchar(50),"
                          + "DepositingTime datetime,"
                          + "BackRemarks nvarchar(200),"
                          + "Languages nvarchar(20))";

                    //创建图片尺寸设置表
                    Mysql += "create table MisaZo_PicSize(AutoId int identity(1,1) primary key,"
                          + "ThumbnailWidth nvarchar(20),"
                          + "ThumbnailHeight nvarchar(20),"
                          + "ProSideViewWidth nvarchar(20),"
                          + "ProSideViewHeight nvarchar(20),"
                          + "ProBigPicWidth nvarchar(20),"
                          + "ProBigPicHeight nvarchar(20),"
                          + "ProSmallPicWidth nvarchar(20),"
                          + "ProSmallPicHeight nvarchar(20),"
                          + "AutoAdaptation bit,"
                          + "BrandPicWidth nvarchar(20),"
                          + "BrandPicHeight nvarchar(20),"
                          + "FLPicWidth nvarchar(20),"
                          + "FLPicHeight nvarchar(20),"
                          + "LogoWidth nvarchar(20),"
                          + "LogoHeight nvarchar(20),"
                          + "DeliveryPicWidth nvarchar(20),"
                          + "DeliveryPicHeight nvarchar(20),"
                          + "Languages varchar(20))";

                    //创建图片水印设置表
                    Mysql += "create table MisaZo_PicWaterMark(AutoId int identity(1,1) primary key,"
                          + "PicPath nvarchar(100),"
                          + "MarkType bit,"
                          + "TextInfo nvarchar(50),"
                          + "IsBlod bit,"
                          + "WaterMarkColor nvarchar(20),"
                          + "FontFamily nvarchar(50),"
                          + "FontSize nvarchar(20),"
                          + "ShadowColor nvarchar(20),"
                          + "ShowLocation nvarchar(50),"
                          + "Transparency int,"
                          + "Languages nvarchar(20))";

                    //创建产品评论表
                    Mysql += "create table MisaZo_ProComment(AutoId int identity(1,1) primary key,"
                          + "ProId int,"
                          + "Title nvarchar(50),"
                          + "Content text,"
                          + "IsChecked bit,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "IsShielded bit,"
                          + "ShieldReason nvarchar(50),"
                          + "IsReplied bit,"
                          + "ReplyingContent nvarchar(200),"
                          + "ReplyingTime datetime,"
                          + "ReplierName nvarchar(50),"
                          + "Email nvarchar(100),"
                          + "Ip nvarchar(20),"
                          + "Languages nvarchar(20))";

                    //创建产品信息表
                    Mysql += "create table MisaZo_Product(AutoId int identity(1,1) primary key,"
                          + "ProCode nvarchar(50),"
                          + "ProName nvarchar(50),"
                          + "ParentId int,"
                          + "BrandId int,"
                          + "ProviderId int,"
                          + "StockNumber int,"
                          + "Unit nvarchar(50),"
                          + "CostPrice money,"
                          + "MarketPrice money,"
                          + "SpecialPrice money,"
                          + "Discount int,"
                          + "PointsCost int,"
                          + "PointsDonation int,"
                          + "KeyWords nvarchar(100),"
                          + "SpecialBeginTime datetime,"
                          + "SpecialEndTime datetime,"
                          + "[Description] text,"
                          + "IsVirtual bit,"
                          + "IsNew bit,"
                          + "IsRecommended bit,"
                          + "IsHot bit,"
                          + "IsSpecial bit,"
                          + "IsRolling bit,"
                          + "IsPublished bit,"
                          + "BigPicPath nvarchar(100),"
                          + "SmallPicPath nvarchar(100),"
                          + "CostomAttribute nvarchar(200),"
                          + "SortingValue int,"
                          + "ClickNum int,"
                          + "SellNum int,"
                          + "BrowseRights nvarchar(100),"
                          + "RelatingProducts nvarchar(50),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "Remarks nvarchar(200),"
                          + "InDefaultPage bit,"
                          + "Languages nvarchar(20))";

                    //创建产品默认值设置表
                    Mysql += "create table MisaZo_ProInitialData(BuyNumber int,"
                          + "ShowBuyNumber bit,"
                          + "ClickNumber int,"
                          + "ShowClickNumber bit,"
                          + "DonatePoint int,"
                          + "IsDonatePoint bit,"
                          + "DeductPoint int,"
                          + "IsDeductPoint bit,"
                          + "StockAlertNum int,"
                          + "PricesCalculationType bit,"
                          + "MarketPrice decimal,"
                          + "ShowSelfPrice bit,"
                          + "ShowMarketPrice bit,"
                          + "ShowProAmount bit,"
                          + "ShowProWeight bit,"
                          + "ShowProPoint bit,"
                          + "Languages nvarchar(20))";

                    //创建促销消息表
                    Mysql += "create table MisaZo_PromotionMessage(AutoId int identity(1,1) primary key,"
                          + "Title nvarchar(100),"
                          + "Content text,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "IsPublished bit,"
                          + "Remarks nvarchar(200),"
                          + "SortingValue int,"
                          + "Languages nvarchar(20))";

                    //创建计价单位表
                    Mysql += "create table MisaZo_ProUnit(AutoId int identity(1,1) primary key,"
                          + "UnitName nvarchar(50),"
                          + "Summary nvarchar(100),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "Remarks nvarchar(200),"
                          + "Languages nvarchar(20))";

                    //创建短讯回复表
                    Mysql += "create table MisaZo_Reply(AutoId int identity(1,1) primary key,"
                          + "QuestionId int,"
                          + "ReplyingContent text,"
                          + "ReplyingTime datetime default(getdate()),"
                          + "ReplierName nvarchar(50),"
                          + "IsShielded bit,"
                          + "Ip nvarchar(20))";


                    //创建产品侧视图表
                    Mysql += "create table MisaZo_SideView(AutoId int identity(1,1) primary key,"
                          + "ProId int,"
                          + "LargeViewPath nvarchar(100),"
                          + "SmallViewPath nvarchar(100),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "SortingValue int,"
                          + "Languages nvarchar(20))";

                    //创建订阅表
                    Mysql += "create table MisaZo_SubscriptionInfo(AutoId int identity(1,1) primary key,"
                          + "UserName nvarchar(50),"
                          + "Email nvarchar(100),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "IsCanceled bit,"
                          + "BackRemarks nvarchar(200),"
                          + "Languages nvarchar(20))";

                    //创建供应商表
                    Mysql += "create table MisaZo_Supplier(AutoId int identity(1,1) primary key,"
                          + "SupplierName nvarchar(20),"
                          + "Site nvarchar(50),"
                          + "Address nvarchar(100),"
                          + "Email nvarchar(50),"
                          + "Tel nvarchar(20),"
                          + "CellPhone nvarchar(20),"
                          + "Contact nvarchar(50),"
                          + "Fax nvarchar(20),"
                          + "PostCode nvarchar(10),"
                          + "Remarks nvarchar(200),"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "Languages nvarchar(20))";

                    //创建调查投票信息表
                    Mysql += "create table MisaZo_VoteItem(AutoId int identity(1,1) primary key,"
                          + "ThemeId int,"
                          + "ItemContent nvarchar(100),"
                          + "VotingNum int,"
                          + "SortingValue int,"
                          + "Languages nvarchar(20))";

                    //创建调查投票主题表
                    Mysql += "create table MisaZo_VoteTheme(AutoId int identity(1,1) primary key,"
                          + "ThemeContent nvarchar(100),"
                          + "ThemeOpen bit,"
                          + "AddingTime datetime default(getdate()),"
                          + "AlteringTime datetime,"
                          + "SortingValue int,"
                          + "Languages nvarchar(20))";

                    //创建缺货登记表
                    Mysql += "create table MisaZo_ItemShortage(AutoId int identity(1,1) primary key,"
                          + "MemberId nvarchar(50),"
                          + "ProInNeedName nvarchar(50),"
                          + "ProPic nvarchar(100),"
                          + "NeedNum decimal,"
                          + "AddingTime datetime,"
                          + "Remarks nvarchar(200),"
                          + "Languages nvarchar(20))";

                    //创建第三方支付接口表
                    Mysql += "create table MisaZo_ThirdPartPayMode(AutoId int identity(1,1) primary key,"
                        + "PayModeName nvarchar(50),"
                        + "RelatingInfo nvarchar(500),"
                        + "LogoPath nvarchar(100),"
                        + "SmallLogoPath nvarchar(100),"
                        + "AddingTime datetime default(getdate()),"
                        + "AlteringTime datetime,"
                        + "BackRemarks nvarchar(200),"
                        + "Languages nvarchar(20),"
                        + "IsOpen bit)";

                    // This is the last fragment of the batch, written on one line. SQL keywords
                    // are case-insensitive, so Create Table and Identity here work the same as the
                    // lower-case forms above. As in MisaZo_MemberCollection, AddingTime is a
                    // smalldatetime with no default, so an insert must supply the time or the
                    // column stays NULL. Nothing is appended after this line, so a new table goes
                    // between it and the region end and must keep the no-separator shape described
                    // where Mysql is declared.
                    Mysql += "Create Table MisaZo_SendMail(AutoId int Identity(1,1) Primary Key,Sender nvarchar(100),Receiver nvarchar(100),Title nvarchar(100),Content text,AddingTime smalldatetime,Languages nvarchar(20))";
                    #endregion

                    // No foreign keys, as in DbInstall: the shop writes rows that a key would refuse,
                    // such as products with BrandId 0 and new orders with OrderStatusId -1.

                    /*执行数据表创建*/
                    SqlCommand InstallCom = new SqlCommand(Mysql, Mycon);
                    // The connection opens only now, once, for the whole batch. The create
                    // statements above go to the server in a single ExecuteNonQuery call.
                    Mycon.Open();
                    // ExecuteNonQuery sends the whole concatenated string as one command. An error
                    // from any create statement, such as a table that already exists or a column
                    // type the server rejects, comes back as a SqlException thrown from this call.
                    // The exception passes up to whoever called MsSqlInstall instead of becoming a
                    // false return, and the lines after this one do not run. No CommandTimeout is
                    // set, so the SqlCommand default applies, and a slow server can also end the
                    // call with an exception.
                    int Install_Num = InstallCom.ExecuteNonQuery();
                    // Close releases the connection once the batch has returned. With ADO.NET
                    // pooling, which is on unless the connection string turns it off, the physical
                    // connection goes back to the pool rather than being torn down. No transaction
                    // was opened, so each create statement has already committed on its own in SQL
                    // Server's autocommit mode, and the tables exist from this point on.
                    Mycon.Close();

                    // True here means only that the batch call returned without throwing. The
                    // create statements are not checked one by one.
                    return true;
                }
                else
                {
                    // This branch is reached when DropMsSqlTable returned false. At that point the
                    // method has opened nothing and created nothing, and unlike the connection
                    // branch below it writes no text to the response. A caller that looks only at
                    // the bool therefore cannot tell this failure from a failed connection check.
                    return false;
                }
            }
            else
            {
                // HttpContext.Current is set only while code runs inside an ASP.NET request.
                // Called from anywhere else, such as a console tool or a thread without request
                // context, it is null, and this line throws a NullReferenceException instead of
                // reaching the false return. Inside a request, the message goes straight into the
                // response body at whatever point the page has reached, ahead of any output the
                // page writes after this call returns.
                HttpContext.Current.Response.Write("Sql Server数据库连接失败!");
                // Both failure branches return false, so false alone only means the create batch
                // was not run. Of the two, only this branch leaves a message in the response.
                return false;
            }
        }   //安装方法结束
    }
}
