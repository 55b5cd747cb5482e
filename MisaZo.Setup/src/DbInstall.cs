/*
 * Sets up the shop database on Access, SQL Server or MySQL from the server address, database name,
 * account and password a caller passes in. The SQL Server and MySQL paths run in a fixed order: a
 * connection check, then a drop of the tables already present, then the create statements with a
 * few seed inserts mixed in. The Access path stops after the check. Each of those steps builds its
 * own connection through DbHelper from the same arguments, and nothing passes between them except
 * the bool each one returns. A failure can show up as false, as a message written to the current
 * HTTP response, as the response being ended, or as an exception that reaches the caller,
 * depending on the path and the step.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using MySql.Data.MySqlClient;
using MisaZo.Common;
namespace MisaZo.Setup
{
	/// <summary>
	/// 数据库安装类。
	/// CreatedTime:2008-06-27
	/// </summary>
	public class DbInstall
	{	
		public static string MySqlstr="";

		/// <summary>
		/// 执行根据Access数据库文件创建表
		/// </summary>
		/// <returns>是否创建成功</returns>
		public static bool AccessInstall(string Uid,string Pwd,string FilePathAndDbName)
		{
			// For Access only the connection is tried; no table is dropped or created. True here
			// just means the file opened with the given account.
			if(CheckAccess(Uid,Pwd,FilePathAndDbName))
			{
                // Reached only when CheckAccess opened the file. The path and account are not
                // stored anywhere, so any later step that needs the database must be given them
                // again.
                return true;
			}
			else
			{
				// CheckAccess turns every exception into false, so this branch carries no reason
				// for the failure. Unlike the SQL Server path, nothing is written to the response
				// here.
				return false;
			}
		}

		/// <summary>
		/// 执行根据SQL Server数据库创建表
		/// </summary>
		/// <returns></returns>
		public static bool MsSqlInstall(string DbIp,string DbName,string Uid,string Pwd)
		{
			// The check opens a connection of its own and returns. The drop and create steps below
			// each build a new one from the same four arguments, so success here only shows that
			// the server accepted them at that moment.
			if(CheckMsSql(DbIp,DbName,Uid,Pwd))
			{
				// Every user table in the target database is dropped here, not only the MisaZo_
				// ones. That happens before any create, so the new tables never meet an existing
				// name.
				if(DropMsSqlTable(DbIp,DbName,Uid,Pwd))
				{
					// The connection is built now but opened only after the whole statement text
					// has been assembled, just before the single ExecuteNonQuery further down.
					SqlConnection conn=DbHelper.CreateMsSqlConn(DbIp,DbName,Uid,Pwd);
					// Starts empty and grows by plain concatenation, so the order of the +=
					// statements is the order in which SQL Server runs the creates and the
					// inserts.
					string SqlStr="";
					// The statements are joined with no separator and sent as one batch by a
					// single ExecuteNonQuery. Each one starts with create, so SQL Server parses
					// them as separate statements. If one of them fails, the exception leaves this
					// method, and any tables created earlier in the batch remain.
					SqlStr += "create table MisaZo_Activity(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,StartTime datetime default(getdate()),EndTime datetime,Remarks nvarchar(200),BottomConsumeCost decimal(18,2),Languages nvarchar(20))";
					// MemberId here is text and DeliveryAreaId an int. None of the create
					// statements declares a foreign key, so nothing in the database ties these
					// values to rows in other tables.
					SqlStr += "create table MisaZo_AddressList(AutoId int identity(1,1) primary key,MemberId nvarchar(50),DeliveryAreaId int,Consignee nvarchar(50),ZipCode nvarchar(50),CellPhone nvarchar(50),Fax nvarchar(50),Tel nvarchar(50),Address nvarchar(200),Email nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200))";
					// Width and Height are nvarchar rather than int, so sizes are kept as text.
					// Content uses the text type, which holds long strings but cannot be compared
					// with = in T-SQL.
					SqlStr += "create table MisaZo_Advertisement(AutoId int identity(1,1) primary key,CatName nvarchar(50),Type bit,Width nvarchar(50),Height nvarchar(50),Link nvarchar(100),PicPath nvarchar(100),SmallPicPath nvarchar(100),IsOpen bit,SortingValue int,LinkText nvarchar(50),Languages nvarchar(20),AlterWords nvarchar(200),ShowMethodId int,ShowPages nvarchar(200),StartDate datetime,EndDate datetime,FontSize nvarchar(50),Content text,FlashUrl nvarchar(100))";
					// Square brackets quote a column name in T-SQL, as with [Name] here and
					// [Password], [Description] and [Path] further on. The MySQL list writes the
					// same names bare.
					SqlStr += "create table MisaZo_Brand(AutoId int identity(1,1) primary key,[Name] nvarchar(100),BriefIntro text,FirmSiteUrl nvarchar(100),SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,IsRecommended bit,BrandPic nvarchar(100),SmallBrandPic nvarchar(100),DisplayMode bit,Languages nvarchar(50))";
					// ParentId is nvarchar(50) in this schema, while the MySQL list declares it
					// int. Values read from it come back as strings on SQL Server and as numbers
					// on MySQL.
					SqlStr += "create table MisaZo_Category(AutoId int identity(1,1) primary key,CatName nvarchar(50),ParentId nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Remarks nvarchar(200),IsPublished bit,SelfAttribute text,Languages nvarchar(20))";
					// This table has no AutoId and no primary key. It holds site-wide settings
					// rather than rows keyed by id.
					SqlStr += "create table MisaZo_Config(siteName nvarchar(50),title nvarchar(200),keywords text,[description] text,SiteDomain nvarchar(200),Address nvarchar(100),Postcode nvarchar(10),Contact nvarchar(20),OnlineChat nvarchar(200),companyName nvarchar(50),Tell nvarchar(20),Fax nvarchar(20),Email nvarchar(50),CellPhone nvarchar(20),Logo nvarchar(100),UrlIconPicPath nvarchar(200),InnerStatisticNum nvarchar(20),OuterStatisticCode text,Notice text,ClientCopyRight nvarchar(50),SitePollCode nvarchar(50),QQList nvarchar(100),MSNList nvarchar(100),ProNameLength int,CategoryNameLength int,ProPageSize int,ProRowNum int,CatPageSize int,CatRowNum int,DefaultUILanguage nvarchar(10),MessageBottomCharNum int,MessageFilteringWords nvarchar(100),CommentBottomCharNum int,CommentFilteringWords nvarchar(100),ShowingNewsNum int,EqualRMBValPerPoint int,RegistrationAgreement text,Languages nvarchar(20),NewsTitleNum int,BrandNameLength int)";
					// InquiryOpen is the only column in this table with a default. It starts at 1
					// when an insert leaves it out, while every other bit column here starts as
					// NULL.
					SqlStr += "create table MisaZo_ConfigController(AutoId int identity(1,1) primary key,CloseReason nvarchar(500),CommentOpen bit,InquiryOpen bit default(1),CouponOpen bit,DepositsConversionOpen bit,FriendsLinkOpen bit,InvoiceOpen bit,IsAutoUpdating bit,IsMagazineSubscribeOpen bit,IsMustVerify bit,IsNeedEnroll bit,IsPromotionOpen bit,IsRecommendOpen bit,IsShowShopNotice bit,IsSiteOpen bit,LoginMistakeLimitsOpen bit,MemberUpgradePattern bit,MessageLeavingOpen bit,PointConversionOpen bit,PromotionPointNum int,ReceivingAddCeiling int,ReceivingTime bit,RecommendedPointNum int,SubscribeConfirm bit,TransferToShopPageOpen bit,UIRightClickOpen bit,UnsubscribeConfirmOpen bit,UnsubscribeType bit,UserPaymentOpen bit,UserPaymentTime int,UserUpgradeOpen bit,VoteSystemOpen bit,Languages nvarchar(50))";
					// decimal(18,2) keeps two digits after the point and up to sixteen before it.
					// A value such as 12.345 is rounded to 12.35 when stored in FaceValue or
					// Balance.
					SqlStr += "create table MisaZo_Coupon(AutoId int identity(1,1) primary key,SerialNum nvarchar(50),IsUsed bit,StartTime datetime default(getdate()),EndTime datetime,FaceValue decimal(18,2),Balance decimal(18,2),Remarks nvarchar(200),UserId nvarchar(50),Languages nvarchar(20))";
					// ExchangeRate is the only decimal column in this create list with four
					// places. A rate such as 6.8253 keeps every digit, while the money amounts
					// elsewhere keep two.
					SqlStr += "create table MisaZo_Currency(AutoId int identity(1,1) primary key,CurrencyName nvarchar(50),CurrencyMark nvarchar(50),ExchangeRate decimal(18,4),SortingValue int,[Description] nvarchar(100),[BackRemarks] nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_DeliveryArea(AutoId int identity(1,1) primary key,AreaName nvarchar(50),ShowStatus bit,SortingValue int,Languages nvarchar(20))";
					// NoChargeConsumingNum uses money, which keeps four decimal places, while the
					// MySQL list gives it decimal(18,2). StartingWeight and PlusFeeWeight are int,
					// unlike the decimal Weight columns in OrderDetails and Product.
					SqlStr += "create table MisaZo_DeliveryMode(AutoId int identity(1,1) primary key,DeliveryModeName nvarchar(50),StartingWeight int,PlusFeeWeight int,DefaultFee decimal(18,2),DefaultPlusFee decimal(18,2),AreaChargeConfig text,SortingValue int,[Description] nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,AvailableAreas text,IsOpen bit,DeliveryPic nvarchar(100),Languages nvarchar(20),NoChargeConsumingNum money)";
					// A department row carries both an int ParentDepId and a text ParentIdList of
					// up to 200 characters. Nothing in the schema keeps the two in step.
					SqlStr += "create table MisaZo_Department(AutoId int identity(1,1) primary key,DepName nvarchar(100),ParentDepId int,ParentIdList nvarchar(200),DepHead int,AddingTime datetime default(getdate()),AlteringTime datetime,RightsList text,Remarks nvarchar(200),Languages nvarchar(20))";
					// DownInfo has no Languages column and no default on DownTime, so an insert
					// that leaves out DownTime stores NULL there.
					SqlStr += "create table MisaZo_DownInfo(AutoId int identity(1,1) primary key,FileId int,DownCount int,PageURL nvarchar(50),DownIP nvarchar(50),DownArea nvarchar(50),DownTime datetime)";
					SqlStr += "create table MisaZo_EmailConfig(AutoId int identity(1,1) primary key,Email nvarchar(100),Pwd nvarchar(100),EmailCarbonCopy text,SmtpServer nvarchar(50),PopServer nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,IsOpen bit,Languages nvarchar(20))";
					// TemplateContent and SymbolIntroduction are text columns, so the only cap on
					// their length is that type's own limit.
					SqlStr += "create table MisaZo_EmailTemplate(AutoId int identity(1,1) primary key,TemplateName nvarchar(50),TemplateContent text,AddingTime datetime default(getdate()),AlteringTime datetime,SymbolIntroduction text,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_FriendLink(AutoId int identity(1,1) primary key,linkType bit,linkText nvarchar(100),linkUrl nvarchar(100),PicPath nvarchar(100),LinkStatus bit,SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_Gift(AutoId int identity(1,1) primary key,GiftName nvarchar(50),[Description] text,AddingTime datetime default(getdate()),AlteringTime datetime,Quantity int,Remarks nvarchar(200),SmallPicPath nvarchar(100),BigPicPath nvarchar(50),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_HelpItems(AutoId int identity(1,1) primary key,typeID int,Title nvarchar(100),Content text,AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";
					// The language column here is named LanguageArea, where most tables use
					// Languages. A query that filters by language must use this name for this
					// table.
					SqlStr += "create table MisaZo_HistoryMessage(AutoId int identity(1,1) primary key,MemberId nvarchar(50),Content text,LanguageArea nvarchar(20),AddingTime datetime default(getdate()))";
					// The timestamp column here is AlertingTime and has no default. The MySQL
					// HelpType further down is created without that column.
					SqlStr += "create table MisaZo_HelpType(AutoId int identity(1,1) primary key,TypeName nvarchar(100),SortingValue int,Languages nvarchar(20),AlertingTime datetime)";
					SqlStr += "create table MisaZo_IPAccessConfig(AutoId int identity(1,1) primary key,IpToShield nvarchar(20),IsShielded bit,ShieldStartTime datetime,ShieldEndTime datetime,ShieldReason nvarchar(50),Languages nvarchar(20))";
					// XMLFileName holds at most 20 characters. With default SQL Server settings, a
					// longer value makes the insert fail with a truncation error rather than being
					// cut short.
					SqlStr += "create table MisaZo_Language(AutoId int identity(1,1) primary key,LanguageName nvarchar(20),XMLFileName nvarchar(20),IsOpen bit,AddingTime datetime default(getdate()),AlteringTime datetime)";
					// A ParentId of 0 marks a top-level area, and a child row holds its parent's
					// AutoId. The two inserts that follow build a two-level tree on that rule.
					SqlStr += "create table MisaZo_Location(AutoId int identity(1,1) primary key,AreaName nvarchar(50),ParentId int)";
					// These 34 rows all have ParentId 0. The next insert uses ParentId values from
					// 1 to 34, which refer to the AutoIds these rows get in a table that was just
					// created with identity(1,1). The N prefix makes each literal Unicode so the
					// text reaches the nvarchar column intact.
					SqlStr += "insert into MisaZo_Location(AreaName,ParentId) values(N'北京',0),(N'天津',0),(N'河北',0),(N'山西',0),(N'内蒙古',0),(N'辽宁',0),(N'吉林',0),(N'黑龙江',0),(N'上海',0),(N'江苏',0),(N'浙江',0),(N'安徽',0),(N'福建',0),(N'江西',0),(N'山东',0),(N'河南',0),(N'湖北',0),(N'湖南',0),(N'广东',0),(N'广西',0),(N'海南',0),(N'重庆',0),(N'四川',0),(N'贵州',0),(N'云南',0),(N'西藏',0),(N'陕西',0),(N'甘肃',0),(N'青海',0),(N'宁夏',0),(N'新疆',0),(N'台湾',0),(N'香港',0),(N'澳门',0)";
					// Adds 70 child rows, which take the AutoIds 35 to 104 after the 34 parents.
					// Each ParentId names one parent from the insert above: the rows with ParentId
					// 1 sit under the row with AutoId 1, and the last row, with ParentId 34, sits
					// under the row with AutoId 34.
					SqlStr += "insert into MisaZo_Location(AreaName,ParentId) values(N'东城区',1),(N'西城区',1),(N'朝阳区',1),(N'海淀区',1),(N'和平区',2),(N'河西区',2),(N'南开区',2),(N'石家庄',3),(N'唐山',3),(N'保定',3),(N'太原',4),(N'大同',4),(N'呼和浩特',5),(N'包头',5),(N'沈阳',6),(N'大连',6),(N'长春',7),(N'吉林',7),(N'哈尔滨',8),(N'大庆',8),(N'黄浦区',9),(N'浦东新区',9),(N'徐汇区',9),(N'南京',10),(N'苏州',10),(N'无锡',10),(N'杭州',11),(N'宁波',11),(N'温州',11),(N'合肥',12),(N'芜湖',12),(N'福州',13),(N'厦门',13),(N'南昌',14),(N'九江',14),(N'济南',15),(N'青岛',15),(N'郑州',16),(N'洛阳',16),(N'武汉',17),(N'宜昌',17),(N'长沙',18),(N'株洲',18),(N'广州',19),(N'深圳',19),(N'珠海',19),(N'南宁',20),(N'桂林',20),(N'海口',21),(N'三亚',21),(N'渝中区',22),(N'江北区',22),(N'成都',23),(N'绵阳',23),(N'贵阳',24),(N'遵义',24),(N'昆明',25),(N'大理',25),(N'拉萨',26),(N'西安',27),(N'宝鸡',27),(N'兰州',28),(N'西宁',29),(N'银川',30),(N'乌鲁木齐',31),(N'台北',32),(N'高雄',32),(N'香港岛',33),(N'九龙',33),(N'澳门半岛',34)";
					// OccuringTime has no default, so each login row needs its time from the
					// caller, unlike the AddingTime columns that fill themselves from getdate().
					SqlStr += "create table MisaZo_LoginLog(AutoId int identity(1,1) primary key,AccountId nvarchar(50),LogIp nvarchar(20),LogResult nvarchar(50),IsMember bit,OccuringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))";
					// Several tables, among them AddressList, OrderInfo and PointLog, carry a
					// MemberId nvarchar(50) of the same type as this one. The primary key here is
					// the int AutoId, which is a separate column.
					SqlStr += "create table MisaZo_Member(AutoId int identity(1,1) primary key,MemberId nvarchar(50),FullName nvarchar(50),[Password] nvarchar(50),PwdHint nvarchar(50),PwdHintAnswer nvarchar(50),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(100),Origin nvarchar(100),Sex bit,Address nvarchar(200),ZipCode nvarchar(10),BirthDay datetime,QQ nvarchar(20),Msn nvarchar(50),OtherContactMethod nvarchar(100),CompanyName nvarchar(50),FirmContactMethod nvarchar(50),FirmIntroduction text,AddingTime datetime default(getdate()),AlteringTime datetime,LastLogingTime datetime,LoginNum int,Introduction nvarchar(200),RankId int,PointNum int,AccountBalance decimal(18,2),TotalConsumingSum decimal(18,2),RegIp nvarchar(20),RecommendManId nvarchar(20),IsVerified bit,IsBanned bit,BanPeriod int,BanTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20),PayPassword nvarchar(50),smsCellPhone nvarchar(20),IsOpenSmsConfirmPay bit)";
					// Discount is an int, so a rank cannot store a fractional discount.
					// NeedPointsNum and NeedConsumingMoney sit side by side in each rank row.
					SqlStr += "create table MisaZo_MemberRank(AutoId int identity(1,1) primary key,RankName nvarchar(50),NeedPointsNum int,NeedConsumingMoney decimal(18,2),Discount int,RightsList text,AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Remarks nvarchar(200),Languages nvarchar(20),NoChargeConsumingNum money)";
					// No unique constraint covers ProId and RankId, so two rows for the same
					// product and rank insert without error.
					SqlStr += "create table MisaZo_MemberRankPrice(AutoId int identity(1,1) primary key,ProId int,RankId int,Price decimal(18,2))";
					// Unlike the other tables, this one gets an identity column but no primary
					// key.
					SqlStr += "create table MisaZo_MemberCollection (AutoId int IDENTITY (1, 1) NOT NULL,ProId int NULL,MemberId nvarchar (50) ,AddingTime smalldatetime NULL,Languages nvarchar (20)) ";
					// The bit columns IsChecked, IsReplyed, IsShielded, IsAnonymous and IsSubject
					// have no defaults, so each one is NULL on a new row until it is written.
					// RelatingQueryId and Relatingid are two separate int columns.
					SqlStr += "create table MisaZo_Message(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,MemberId nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,IsChecked bit,IsReplyed bit,IsShielded bit,IsAnonymous bit,IsSubject bit,RelatingQueryId int,ShieldReason nvarchar(50),Ip nvarchar(20),Languages nvarchar(20),Type nvarchar(20),Relatingid int,Ofmemberid nvarchar(50))";
					SqlStr += "create table MisaZo_MessageType(AutoId int identity(1,1) primary key,ThemeName nvarchar(50),Languages nvarchar(20),IsOpen bit,AddingTime datetime default(getdate()),AlteringTime datetime)";
					SqlStr += "create table MisaZo_NavItems(AutoId int identity(1,1) primary key,navID int,Content text,AddingTime datetime default(getdate()),AlteringTime datetime,IsPublished bit,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_NavType(AutoId int identity(1,1) primary key,NavName nvarchar(100),SortingValue int,UrlToNav nvarchar(100),IsPublished bit,Languages nvarchar(20),Content text,IsInner bit)";
					// ViewNumber and SortingValue have no default, so a new news row starts with
					// NULL there rather than 0.
					SqlStr += "create table MisaZo_News(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,ViewNumber int,SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,Publisher nvarchar(50),Origin nvarchar(50),IsPublished bit,IsTop bit,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_OperationLog(AutoId int identity(1,1) primary key,TableName nvarchar(50),PKFieldValue nvarchar(50),OperatorType nvarchar(50),AccountId nvarchar(50),OccuringTime datetime,OperatorIp nvarchar(20),Remarks nvarchar(200),PKIsInt bit,Languages nvarchar(20))";
					// RightsList is nvarchar(1000) here, but text in Department and MemberRank.
					// Password holds up to 100 characters here, against 50 in Member.
					SqlStr += "create table MisaZo_Operator(AutoId int identity(1,1) primary key,AccountId nvarchar(50),[Password] nvarchar(100),[Name] nvarchar(50),Email nvarchar(50),CellPhone nvarchar(20),RightsList nvarchar(1000),Remarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,IsBanned bit,DepId int)";
					// OrderAutoId is an int, the same type as OrderInfo.AutoId, while OrderInfo
					// also has a text OrderId. FinalSum, UnitPrice and Weight are all
					// decimal(18,2).
					SqlStr += "create table MisaZo_OrderDetails(AutoId int identity(1,1) primary key,OrderAutoId int,ProId int,ItemNum int,IsBuyByPoint bit,FinalSum decimal(18,2),IsWithGift bit,GiftId int,BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20),UnitPrice decimal(18,2),Weight decimal(18,2))";
					// PointHandled starts at 0 on new rows, so a row counts as unhandled until
					// something sets it.
					SqlStr += "create table MisaZo_OrderInfo(AutoId int identity(1,1) primary key,OrderId nvarchar(50),PICode nvarchar(50),MemberId nvarchar(50),TotalCost decimal(18,2),ReceiveSum decimal(18,2),MemberRemarks nvarchar(200),PayModeId int,ShipingModeId int,OrderStatusId int,IsCanceled bit default(0),DeliveryTime datetime,DeliveryManId int,ConsigneeName nvarchar(50),Address nvarchar(100),ZipCode nvarchar(20),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,BackRemarks nvarchar(200),ExpressBillCode nvarchar(50),PaidFlag bit,Languages nvarchar(20),PointHandled bit default(0),IsPayByCard bit,PointsDonation int,RelatingCoupons nvarchar(200),TaiTou nvarchar(200),DeliveryFee decimal(18,2),GoodsFee decimal(18,2),IsNeedBill bit,CouponSum decimal(18,2) default(0),IsDeliveried bit,GiftStatus int)";
					SqlStr += "create table MisaZo_OrderStatus(AutoId int identity(1,1) primary key,StatusName nvarchar(50),SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_PaymentMode(AutoId int identity(1,1) primary key,PaymentModeName nvarchar(50),AccountId nvarchar(50),Payee nvarchar(50),BankName nvarchar(50),BankLogo nvarchar(100),SmallBankLogo nvarchar(100),SortingValue int,PaymentModeDetails text,BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,IsOpen bit,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_PayRecord(AutoId int identity(1,1) primary key,PayModeName nvarchar(50),DepositNum decimal(18,2),CurrencyName nvarchar(50),ValueInRMB decimal(18,2),MemberId nvarchar(50),DepositingTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))";
					// Every size column is nvarchar(20), so a width such as 120 is stored as text.
					// Languages is varchar here, the only non-Unicode text column in this create
					// list.
					SqlStr += "create table MisaZo_PicSize(AutoId int identity(1,1) primary key,ThumbnailWidth nvarchar(20),ThumbnailHeight nvarchar(20),ProSideViewWidth nvarchar(20),ProSideViewHeight nvarchar(20),ProBigPicWidth nvarchar(20),ProBigPicHeight nvarchar(20),ProSmallPicWidth nvarchar(20),ProSmallPicHeight nvarchar(20),AutoAdaptation bit,BrandPicWidth nvarchar(20),BrandPicHeight nvarchar(20),FLPicWidth nvarchar(20),FLPicHeight nvarchar(20),LogoWidth nvarchar(20),LogoHeight nvarchar(20),DeliveryPicWidth nvarchar(20),DeliveryPicHeight nvarchar(20),Languages varchar(20))";
					// The values match the column list by position. The thumbnail and side-view
					// sizes get '120', ProBigPicWidth and ProBigPicHeight get '400', LogoWidth
					// gets '200' and LogoHeight '60', AutoAdaptation gets 1 and Languages an empty
					// string. This is the only row the table starts with.
					SqlStr += "insert into MisaZo_PicSize(ThumbnailWidth,ThumbnailHeight,ProSideViewWidth,ProSideViewHeight,ProBigPicWidth,ProBigPicHeight,ProSmallPicWidth,ProSmallPicHeight,AutoAdaptation,BrandPicWidth,BrandPicHeight,FLPicWidth,FLPicHeight,LogoWidth,LogoHeight,DeliveryPicWidth,DeliveryPicHeight,Languages) values('120','120','120','120','400','400','120','120',1,'120','120','88','31','200','60','120','60','')";
					// Transparency is an int, while the colours, font family and font size are
					// stored as text.
					SqlStr += "create table MisaZo_PicWaterMark(AutoId int identity(1,1) primary key,PicPath nvarchar(100),MarkType bit,TextInfo nvarchar(50),IsBlod bit,WaterMarkColor nvarchar(20),FontFamily nvarchar(50),FontSize nvarchar(20),ShadowColor nvarchar(20),ShowLocation nvarchar(50),Transparency int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_PickUpPlace(AutoId int identity(1,1) primary key,AreaId int,Region nvarchar(50),CityName nvarchar(50),EntityShopName nvarchar(100),Address nvarchar(200),Remarks nvarchar(200))";
					// PointSum is an int with the separate IsPlus bit beside it. Like DownInfo,
					// this table has no Languages column.
					SqlStr += "create table MisaZo_PointLog(AutoId int identity(1,1) primary key,MemberId nvarchar(50),PointSum int,IsPlus bit,Remarks nvarchar(200),AddingTime datetime default(getdate()))";
					SqlStr += "create table MisaZo_ProAttribute(AutoId int identity(1,1) primary key,CatId int,AttrName nvarchar(50),AttrType int,FrontChooseMode int,OptionalValue nvarchar(500),IsRequired bit,OptionalPurchase bit,SortingValue int)";
					// Content is text but ReplyingContent is only nvarchar(200), so a reply longer
					// than 200 characters makes the insert or update fail, while the comment
					// itself has no such cap.
					SqlStr += "create table MisaZo_ProComment(AutoId int identity(1,1) primary key,ProId int,Title nvarchar(50),Content text,IsChecked bit,AddingTime datetime default(getdate()),AlteringTime datetime,IsShielded bit,ShieldReason nvarchar(50),IsReplied bit,ReplyingContent nvarchar(200),ReplyingTime datetime,ReplierName nvarchar(50),Email nvarchar(100),Ip nvarchar(20),Languages nvarchar(20),MemberId nvarchar(50))";
					// BrandId sits beside BrandName, and ProviderId beside ProviderName. No
					// trigger or key links them, so a name stored here stays as written when the
					// brand or supplier row changes.
					SqlStr += "create table MisaZo_Product(AutoId int identity(1,1) primary key,ProCode nvarchar(50),ProName nvarchar(50),ParentId int,BrandId int,ProviderId int,StockNumber int,Unit nvarchar(50),CostPrice decimal(18,2),MarketPrice decimal(18,2),SpecialPrice decimal(18,2),Discount int,PointsCost int,PointsDonation int,KeyWords nvarchar(100),SpecialBeginTime datetime,SpecialEndTime datetime,[Description] text,IsVirtual bit,IsNew bit,IsRecommended bit,IsHot bit,IsSpecial bit,IsRolling bit,IsPublished bit,BigPicPath nvarchar(100),SmallPicPath nvarchar(100),CostomAttribute nvarchar(200),SortingValue int,ClickNum int,SellNum int,BrowseRights nvarchar(100),RelatingProducts nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200),InDefaultPage bit,Languages nvarchar(20),IsGift bit,Weight decimal(18,2),RetailPrice decimal(18,2),BrandName nvarchar(50),ProviderName nvarchar(50),ExchangeByPoint bit,OperatorAccount nvarchar(50))";
					// Like the config table, this one has no key column. It holds default product
					// settings.
					SqlStr += "create table MisaZo_ProInitialData(BuyNumber int,ShowBuyNumber bit,ClickNumber int,ShowClickNumber bit,DonatePoint int,IsDonatePoint bit,DeductPoint int,IsDeductPoint bit,StockAlertNum int,PricesCalculationType bit,MarketPrice decimal(18,2),ShowSelfPrice bit,ShowMarketPrice bit,ShowProAmount bit,ShowProWeight bit,ShowProPoint bit,Languages nvarchar(20))";
					// ReplyingContent is text here, unlike the nvarchar(200) column of the same
					// name in ProComment.
					SqlStr += "create table MisaZo_ProInquiry(AutoId int identity(1,1) primary key,ProId int,MemberId nvarchar(50),Email nvarchar(100),Title nvarchar(100),Content text,Ip nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,IsChecked bit,IsReplied bit,IsShielded bit,ShieldReason nvarchar(200),ReplierName nvarchar(50),ReplyingContent text,ReplyingTime datetime,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_PromotionMessage(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,AddingTime datetime default(getdate()),AlteringTime datetime,IsPublished bit,Remarks nvarchar(200),SortingValue int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_ProUnit(AutoId int identity(1,1) primary key,UnitName nvarchar(50),Summary nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))";
					// QueryNum and Status both default to 0, so a new row starts with a zero count
					// and a cleared Status without the caller naming them.
					SqlStr += "create table MisaZo_QueryWords(AutoId int identity(1,1) primary key,KeyWords nvarchar(100),QueryNum int default(0),Status bit default(0),Adder nvarchar(50),AdderIp nvarchar(20),AddingTime datetime default(getdate()))";
					// Status is an int rather than a bit, so it can hold more than two values.
					// ExpiringDate has no default.
					SqlStr += "create table MisaZo_RechargeCard(AutoId int identity(1,1) primary key,CardNum nvarchar(50),CardPwd nvarchar(50),FaceValue decimal(18,2),Price decimal(18,2),DonateNum int,ExpiringDate datetime,InnerCard bit,InnerSale bit,Agent nvarchar(50),MemberId nvarchar(50),RelatingProductId nvarchar(50),Unit nvarchar(20),Status int,AddingTime datetime default(getdate()))";
					// Has the same columns as SiteNote below, plus OperatorId.
					SqlStr += "create table MisaZo_ReSiteNote(AutoId int identity(1,1) primary key,MemberId nvarchar(50),OperatorId nvarchar(50),Title nvarchar(100),Content text,IsOld bit,AddingTime datetime default(getdate()))";
					// ReplyingTime is the only timestamp here, and it defaults to the time of the
					// insert.
					SqlStr += "create table MisaZo_Reply(AutoId int identity(1,1) primary key,QuestionId int,ReplyingContent text,ReplyingTime datetime default(getdate()),ReplierName nvarchar(50),IsShielded bit,Ip nvarchar(20))";
					SqlStr += "create table MisaZo_SettingsProAttribute(AutoId int identity(1,1) primary key,CatId int,AttrId int,AttrSelectedValue nvarchar(500))";
					SqlStr += "create table MisaZo_ShippingMethod(AutoId int identity(1,1) primary key,TempId int,DeliveryName nvarchar(50),Methods int,Area nvarchar(500),SinglePrice decimal(18,2),MultiplePrice decimal(18,2),IsDefault bit,Remark nvarchar(200))";
					SqlStr += "create table MisaZo_SideView(AutoId int identity(1,1) primary key,ProId int,LargeViewPath nvarchar(100),SmallViewPath nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_SiteNote(AutoId int identity(1,1) primary key,MemberId nvarchar(50),Title nvarchar(100),Content text,IsOld bit,AddingTime datetime default(getdate()))";
					// IsCanceled has no default, so a new subscription row has NULL there until it
					// is set.
					SqlStr += "create table MisaZo_SubscriptionInfo(AutoId int identity(1,1) primary key,UserName nvarchar(50),Email nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,IsCanceled bit,BackRemarks nvarchar(200),Languages nvarchar(20))";
					// AlteringTime also defaults to the insert time here, so a new row starts with
					// both timestamps equal.
					SqlStr += "create table MisaZo_Supplier(AutoId int identity(1,1) primary key,SupplierName nvarchar(20),Site nvarchar(50),Address nvarchar(100),Email nvarchar(50),Tel nvarchar(20),CellPhone nvarchar(20),Contact nvarchar(50),Fax nvarchar(20),PostCode nvarchar(10),Remarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime Default(getdate()),Languages nvarchar(20))";
					// ErrorInfo is the widest nvarchar column in this list at 2000 characters.
					// OcceringTime fills itself from getdate().
					SqlStr += "create table MisaZo_ErrorLog(AutoId int identity(1,1) primary key,ErrorInfo nvarchar(2000),ErrorPageUrl nvarchar(200),OcceringTime datetime default(getdate()),ErrorIP nvarchar(50),Languages nvarchar(20))";
					// VotingNum has no default. A new item starts at NULL, and adding to NULL in
					// SQL gives NULL, so an increment has no effect until the column holds a
					// number.
					SqlStr += "create table MisaZo_VoteItem(AutoId int identity(1,1) primary key,ThemeId int,ItemContent nvarchar(100),VotingNum int,SortingValue int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_VoteTheme(AutoId int identity(1,1) primary key,ThemeContent nvarchar(100),ThemeOpen bit,AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Languages nvarchar(20))";
					// AddingTime here has no default, unlike most AddingTime columns in this
					// batch.
					SqlStr += "create table MisaZo_ItemShortage(AutoId int identity(1,1) primary key,MemberId nvarchar(50),ProInNeedName nvarchar(50),ProPic nvarchar(100),NeedNum decimal(18,2),AddingTime datetime,Remarks nvarchar(200),Languages nvarchar(20),ReplyContent nvarchar(500))";
					// These six columns are the ones Shop.ToTemplates reads: AutoId, TempName,
					// Path, Author, ForFree and InUse. A bit column reads back as a Boolean whose
					// text is True or False, and that text is what ToTemplates hands to
					// ChangeStrToBool.
					SqlStr += "create table MisaZo_Templates(AutoId int identity(1,1) primary key,TempName nvarchar(50),[Path] nvarchar(200),Author nvarchar(50),ForFree bit,InUse bit)";
					// AlteringTime also defaults to the insert time, as in Supplier.
					SqlStr += "create table MisaZo_ThirdPartPayMode(AutoId int identity(1,1) primary key,PayModeName nvarchar(50),RelatingInfo nvarchar(500),LogoPath nvarchar(100),SmallLogoPath nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime Default(getdate()),BackRemarks nvarchar(200),Languages nvarchar(20),IsOpen bit)";
					// smalldatetime keeps time only to the minute. The MySQL list uses datetime
					// for this column.
					SqlStr+="Create Table MisaZo_SendMail(AutoId int Identity(1,1) Primary Key,Sender nvarchar(100),Receiver nvarchar(100),Title nvarchar(100),Content text,AddingTime smalldatetime,Languages nvarchar(20))";
					// The column password is written lowercase, without brackets and with two
					// spaces before its type, and T-SQL accepts it that way.
					SqlStr+="Create Table MisaZo_SMS(AutoId int Identity(1,1) Primary Key,Account nvarchar(50),password  nvarchar(50),price decimal(18,2),ServiceUrl nvarchar(200),IsOpen bit)";
					// Every text column is seeded empty, with price 0 and IsOpen 0, so the table
					// holds exactly one row after install.
					SqlStr += "insert into MisaZo_SMS(Account,password,price,ServiceUrl,IsOpen) values('','',0,'',0)";
					SqlStr += "create table MisaZo_SmsVerification(AutoId int identity(1,1) primary key,MemberId nvarchar(50),Ip nvarchar(50),smsRandNum nvarchar(20),smsSendNum int,smsSendTime datetime)";
					// SendTime fills itself with the time of the insert.
					SqlStr+="Create Table MisaZo_SmsSendList(AutoId int Identity(1,1) Primary Key,AccountId int,mobile nvarchar(20),Content nvarchar(500),SendTime datetime default(getdate()),Backinfo nvarchar(200))";
					// Both AddingTime and AlertingTime default to the insert time, so a new
					// invoice row starts with the two equal.
					SqlStr+="create table MisaZo_Invoice(AutoId int Identity(1,1) Primary Key,OrderId nvarchar(50),InvoiceId nvarchar(50),ObjectName nvarchar(100),Amount decimal(18,2),Address nvarchar(200),Tel nvarchar(50),ZipCode nvarchar(20),Fax nvarchar(20),AddingTime datetime Default(getdate()),AlertingTime datetime Default(getdate()))";
					SqlStr+="create table MisaZo_Article(AutoId int identity(1,1) primary key,TypeId int,Title nvarchar(200),Content text,AddingTime datetime default(getdate()),AlertingTime datetime default(getdate()))";
					SqlStr+="create table MisaZo_ArticleType(AutoId int identity(1,1) primary key,TypeName nvarchar(100),IsOpen bit,AddingTime datetime default(getdate()),AlertingTime datetime default(getdate()))";
					SqlStr+="create table MisaZo_ConsumeRecord(AutoId int identity(1,1) primary key,MemberId nvarchar(50),OrderId nvarchar(50),ConsumeSum decimal(18,2),OccuringTime datetime,Languages nvarchar(50))";
					// AddingTime defaults to getdate() here, while the MySQL CouponLog has no
					// default for it.
					SqlStr+="create table MisaZo_CouponLog(AutoId int identity(1,1) primary key,CouponId int,OrderId nvarchar(50),MemberId nvarchar(50),ConsumeSum decimal(18,2),AddingTime datetime default(getdate()))";
					// AUTOID and the other column names here are in capitals, unlike the
					// mixed-case names elsewhere. AddingTime has a default here but not in the
					// MySQL list.
					SqlStr+="create table MisaZo_FILEINFO(AUTOID int identity(1,1) primary key,FNAME nvarchar(100),AUTHOR nvarchar(50),FILEPATH nvarchar(200),AddingTime datetime default(getdate()))";
					// The create batch uses a fresh connection built from the same four values as
					// the check and the drop.
					SqlCommand comm=new SqlCommand(SqlStr,conn);
					// Opened only after the text is complete, and the whole batch runs on this one
					// connection.
					conn.Open();
					// The entire concatenated text goes to the server in one call. The true result
					// below rests only on this call returning without an exception.
					int result=comm.ExecuteNonQuery();
					// Reached only when the batch ran without an exception. An exception leaves
					// the method from ExecuteNonQuery, because this method has no catch.
					conn.Close();
					// True here means SQL Server ran the whole batch, creates and seed inserts
					// alike.
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				// This writes straight to the current HTTP response, so the method needs a live
				// request context. The drop failure path returns false without writing anything.
				HttpContext.Current.Response.Write("Sql Server数据库连接失败!");
				// The text goes into whatever output the current request has already built,
				// followed by false for the caller.
				return false;
			}
		}

		/// <summary>
		/// 执行根据MySql数据库创建表
		/// </summary>
		/// <returns></returns>
		public static bool MySqlInstall(string DbIp,string DbName,string Uid,string Pwd)
		{
			// As on SQL Server, this check uses a connection of its own, separate from the ones
			// the drop and create steps open.
			if(CheckMySql(DbIp,DbName,Uid,Pwd))
			{
				// Every table the connection can list is dropped first, whatever its prefix. The
				// create list then runs on an empty database.
				if(DropMySqlTable(DbIp,DbName,Uid,Pwd))
				{
					// The try covers this connection and every statement in the list, but not the
					// drop above. An exception from DropMySqlTable therefore reaches the caller
					// and never hits the catch below.
					try
					{
						// Built from the same four arguments as the check and the drop, through
						// DbHelper.
						MySqlConnection conn=DbHelper.CreateMySqlConn(DbIp,DbName,Uid,Pwd);
						// Opened once and kept open while every command in the list runs on it.
						conn.Open();
						// Here each statement runs as its own command, in list order, on one open
						// connection. The list order is the execution order.
						ArrayList SqlArray=new ArrayList();
						// These MySQL statements use auto_increment; text is utf8mb4, flags are
						// tinyint(1) so they read back as Boolean, and the time defaults follow the
						// SQL Server list.
						SqlArray.Add("create table MisaZo_Activity(AutoId int auto_increment primary key,Title varchar(100),Content text,StartTime datetime default current_timestamp,EndTime datetime,Remarks varchar(200),BottomConsumeCost decimal(18,2),Languages varchar(20)) default charset=utf8mb4");
						// In these MySQL statements varchar stands in for nvarchar. The utf8mb4
						// charset on each table is what gives the text columns Unicode storage.
						SqlArray.Add("create table MisaZo_AddressList(AutoId int auto_increment primary key,MemberId varchar(50),DeliveryAreaId int,Consignee varchar(50),ZipCode varchar(50),CellPhone varchar(50),Fax varchar(50),Tel varchar(50),Address varchar(200),Email varchar(50),AddingTime datetime default current_timestamp,AlteringTime datetime,Remarks varchar(200)) default charset=utf8mb4");
						// Type is plain tinyint, not tinyint(1), so it does not get the Boolean
						// reading the other flags get, while the SQL Server list makes it a bit.
						SqlArray.Add("create table MisaZo_Advertisement(AutoId int auto_increment primary key,CatName varchar(50),Type tinyint,Width varchar(50),Height varchar(50),Link varchar(100),PicPath varchar(100),SmallPicPath varchar(100),IsOpen tinyint(1),SortingValue int,LinkText varchar(50),Languages varchar(20),AlterWords varchar(200),ShowMethodId int,ShowPages varchar(200),StartDate datetime,EndDate datetime,FontSize varchar(50),Content text,FlashUrl varchar(100)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Brand(AutoId int auto_increment primary key,Name varchar(100),BriefIntro text,FirmSiteUrl varchar(100),SortingValue int,AddingTime datetime default current_timestamp,AlteringTime datetime,IsRecommended tinyint(1),BrandPic varchar(100),SmallBrandPic varchar(100),DisplayMode tinyint(1),Languages varchar(50)) default charset=utf8mb4");
						// ParentId is int here, where the SQL Server list uses nvarchar(50).
						SqlArray.Add("create table MisaZo_Category(AutoId int auto_increment primary key,CatName varchar(50),ParentId int,AddingTime datetime default current_timestamp,AlteringTime datetime,SortingValue int,Remarks varchar(200),IsPublished tinyint(1),SelfAttribute text,Languages varchar(20)) default charset=utf8mb4");
						// description appears without quotes because MySQL does not reserve it.
						// Like the SQL Server version, this table has no key column.
						SqlArray.Add("create table MisaZo_Config(siteName varchar(50),title varchar(200),keywords text,description text,SiteDomain varchar(200),Address varchar(100),Postcode varchar(10),Contact varchar(20),OnlineChat varchar(200),companyName varchar(50),Tell varchar(20),Fax varchar(20),Email varchar(50),CellPhone varchar(20),Logo varchar(100),UrlIconPicPath varchar(200),InnerStatisticNum varchar(20),OuterStatisticCode text,Notice text,ClientCopyRight varchar(50),SitePollCode varchar(50),QQList varchar(100),MSNList varchar(100),ProNameLength int,CategoryNameLength int,ProPageSize int,ProRowNum int,CatPageSize int,CatRowNum int,DefaultUILanguage varchar(10),MessageBottomCharNum int,MessageFilteringWords varchar(100),CommentBottomCharNum int,CommentFilteringWords varchar(100),ShowingNewsNum int,EqualRMBValPerPoint int,RegistrationAgreement text,Languages varchar(20),NewsTitleNum int,BrandNameLength int) default charset=utf8mb4");
						// InquiryOpen gets the same default of 1 as in the SQL Server schema.
						SqlArray.Add("create table MisaZo_ConfigController(AutoId int auto_increment primary key,CloseReason varchar(500),CommentOpen tinyint(1),InquiryOpen tinyint(1) default 1,CouponOpen tinyint(1),DepositsConversionOpen tinyint(1),FriendsLinkOpen tinyint(1),InvoiceOpen tinyint(1),IsAutoUpdating tinyint(1),IsMagazineSubscribeOpen tinyint(1),IsMustVerify tinyint(1),IsNeedEnroll tinyint(1),IsPromotionOpen tinyint(1),IsRecommendOpen tinyint(1),IsShowShopNotice tinyint(1),IsSiteOpen tinyint(1),LoginMistakeLimitsOpen tinyint(1),MemberUpgradePattern tinyint(1),MessageLeavingOpen tinyint(1),PointConversionOpen tinyint(1),PromotionPointNum int,ReceivingAddCeiling int,ReceivingTime tinyint(1),RecommendedPointNum int,SubscribeConfirm tinyint(1),TransferToShopPageOpen tinyint(1),UIRightClickOpen tinyint(1),UnsubscribeConfirmOpen tinyint(1),UnsubscribeType tinyint(1),UserPaymentOpen tinyint(1),UserPaymentTime int,UserUpgradeOpen tinyint(1),VoteSystemOpen tinyint(1),Languages varchar(50)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Coupon(AutoId int auto_increment primary key,SerialNum varchar(50),IsUsed tinyint(1),StartTime datetime default current_timestamp,EndTime datetime,FaceValue decimal(18,2),Balance decimal(18,2),Remarks varchar(200),UserId varchar(50),Languages varchar(20)) default charset=utf8mb4");
						// ExchangeRate keeps four decimal places, as it does on SQL Server.
						SqlArray.Add("create table MisaZo_Currency(AutoId int auto_increment primary key,CurrencyName varchar(50),CurrencyMark varchar(50),ExchangeRate decimal(18,4),SortingValue int,Description varchar(100),BackRemarks varchar(200),AddingTime datetime default current_timestamp,AlteringTime datetime,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_DeliveryArea(AutoId int auto_increment primary key,AreaName varchar(50),ShowStatus tinyint(1),SortingValue int,Languages varchar(20)) default charset=utf8mb4");
						// NoChargeConsumingNum is decimal(18,2) here, so it keeps two decimal
						// places where the SQL Server money column keeps four.
						SqlArray.Add("create table MisaZo_DeliveryMode(AutoId int auto_increment primary key,DeliveryModeName varchar(50),StartingWeight int,PlusFeeWeight int,DefaultFee decimal(18,2),DefaultPlusFee decimal(18,2),AreaChargeConfig text,SortingValue int,Description varchar(100),BackRemarks varchar(200),AddingTime datetime default current_timestamp,AlteringTime datetime,AvailableAreas text,IsOpen tinyint(1),DeliveryPic varchar(100),Languages varchar(20),NoChargeConsumingNum decimal(18,2)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Department(AutoId int auto_increment primary key,DepName varchar(100),ParentDepId int,ParentIdList varchar(200),DepHead int,AddingTime datetime default current_timestamp,AlteringTime datetime,RightsList text,Remarks varchar(200),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_DownInfo(AutoId int auto_increment primary key,FileId int,DownCount int,PageURL varchar(50),DownIP varchar(50),DownArea varchar(50),DownTime datetime) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_EmailConfig(AutoId int auto_increment primary key,Email varchar(100),Pwd varchar(100),EmailCarbonCopy text,SmtpServer varchar(50),PopServer varchar(50),AddingTime datetime default current_timestamp,AlteringTime datetime,IsOpen tinyint(1),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_EmailTemplate(AutoId int auto_increment primary key,TemplateName varchar(50),TemplateContent text,AddingTime datetime default current_timestamp,AlteringTime datetime,SymbolIntroduction text,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_FriendLink(AutoId int auto_increment primary key,linkType tinyint(1),linkText varchar(100),linkUrl varchar(100),PicPath varchar(100),LinkStatus tinyint(1),SortingValue int,AddingTime datetime default current_timestamp,AlteringTime datetime,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Gift(AutoId int auto_increment primary key,GiftName varchar(50),Description text,AddingTime datetime default current_timestamp,AlteringTime datetime,Quantity int,Remarks varchar(200),SmallPicPath varchar(100),BigPicPath varchar(50),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_HelpItems(AutoId int auto_increment primary key,typeID int,Title varchar(100),Content text,AddingTime datetime default current_timestamp,AlteringTime datetime,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_HistoryMessage(AutoId int auto_increment primary key,MemberId varchar(50),Content text,LanguageArea varchar(20),AddingTime datetime default current_timestamp) default charset=utf8mb4");
						// HelpType here has no AlertingTime column, unlike the SQL Server table.
						SqlArray.Add("create table MisaZo_HelpType(AutoId int auto_increment primary key,TypeName varchar(100),SortingValue int,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_IPAccessConfig(AutoId int auto_increment primary key,IpToShield varchar(20),IsShielded tinyint(1),ShieldStartTime datetime,ShieldEndTime datetime,ShieldReason varchar(50),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Language(AutoId int auto_increment primary key,LanguageName varchar(20),XMLFileName varchar(20),IsOpen tinyint(1),AddingTime datetime default current_timestamp,AlteringTime datetime) default charset=utf8mb4");
						// Same tree layout as on SQL Server, where a ParentId of 0 marks a
						// top-level area.
						SqlArray.Add("create table MisaZo_Location(AutoId int auto_increment primary key,AreaName varchar(50),ParentId int) default charset=utf8mb4");
						// MySQL has no N prefix here. The characters reach the utf8mb4 column
						// through the connection's character set.
						SqlArray.Add("insert into MisaZo_Location(AreaName,ParentId) values('北京',0),('天津',0),('河北',0),('山西',0),('内蒙古',0),('辽宁',0),('吉林',0),('黑龙江',0),('上海',0),('江苏',0),('浙江',0),('安徽',0),('福建',0),('江西',0),('山东',0),('河南',0),('湖北',0),('湖南',0),('广东',0),('广西',0),('海南',0),('重庆',0),('四川',0),('贵州',0),('云南',0),('西藏',0),('陕西',0),('甘肃',0),('青海',0),('宁夏',0),('新疆',0),('台湾',0),('香港',0),('澳门',0)");
						// The same 70 child rows as on SQL Server. On a table just created with
						// auto_increment they take the AutoIds 35 to 104, and ParentId 1 to 34
						// points at the parents inserted just before.
						SqlArray.Add("insert into MisaZo_Location(AreaName,ParentId) values('东城区',1),('西城区',1),('朝阳区',1),('海淀区',1),('和平区',2),('河西区',2),('南开区',2),('石家庄',3),('唐山',3),('保定',3),('太原',4),('大同',4),('呼和浩特',5),('包头',5),('沈阳',6),('大连',6),('长春',7),('吉林',7),('哈尔滨',8),('大庆',8),('黄浦区',9),('浦东新区',9),('徐汇区',9),('南京',10),('苏州',10),('无锡',10),('杭州',11),('宁波',11),('温州',11),('合肥',12),('芜湖',12),('福州',13),('厦门',13),('南昌',14),('九江',14),('济南',15),('青岛',15),('郑州',16),('洛阳',16),('武汉',17),('宜昌',17),('长沙',18),('株洲',18),('广州',19),('深圳',19),('珠海',19),('南宁',20),('桂林',20),('海口',21),('三亚',21),('渝中区',22),('江北区',22),('成都',23),('绵阳',23),('贵阳',24),('遵义',24),('昆明',25),('大理',25),('拉萨',26),('西安',27),('宝鸡',27),('兰州',28),('西宁',29),('银川',30),('乌鲁木齐',31),('台北',32),('高雄',32),('香港岛',33),('九龙',33),('澳门半岛',34)");
						SqlArray.Add("create table MisaZo_LoginLog(AutoId int auto_increment primary key,AccountId varchar(50),LogIp varchar(20),LogResult varchar(50),IsMember tinyint(1),OccuringTime datetime,Remarks varchar(200),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Member(AutoId int auto_increment primary key,MemberId varchar(50),FullName varchar(50),Password varchar(50),PwdHint varchar(50),PwdHintAnswer varchar(50),Telephone varchar(20),CellPhone varchar(20),Fax varchar(20),Email varchar(100),Origin varchar(100),Sex tinyint(1),Address varchar(200),ZipCode varchar(10),BirthDay datetime,QQ varchar(20),Msn varchar(50),OtherContactMethod varchar(100),CompanyName varchar(50),FirmContactMethod varchar(50),FirmIntroduction text,AddingTime datetime default current_timestamp,AlteringTime datetime,LastLogingTime datetime,LoginNum int,Introduction varchar(200),RankId int,PointNum int,AccountBalance decimal(18,2),TotalConsumingSum decimal(18,2),RegIp varchar(20),RecommendManId varchar(20),IsVerified tinyint(1),IsBanned tinyint(1),BanPeriod int,BanTime datetime,BackRemarks varchar(200),Languages varchar(20),PayPassword varchar(50),smsCellPhone varchar(20),IsOpenSmsConfirmPay tinyint(1)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_MemberRank(AutoId int auto_increment primary key,RankName varchar(50),NeedPointsNum int,NeedConsumingMoney decimal(18,2),Discount int,RightsList text,AddingTime datetime default current_timestamp,AlteringTime datetime,SortingValue int,Remarks varchar(200),Languages varchar(20),NoChargeConsumingNum decimal(18,2)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_MemberRankPrice(AutoId int auto_increment primary key,ProId int,RankId int,Price decimal(18,2)) default charset=utf8mb4");
						// Unlike the SQL Server table, MemberCollection gets a primary key here,
						// and AddingTime is datetime rather than smalldatetime.
						SqlArray.Add("create table MisaZo_MemberCollection(AutoId int auto_increment primary key,ProId int,MemberId varchar(50),AddingTime datetime,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Message(AutoId int auto_increment primary key,Title varchar(100),Content text,MemberId varchar(100),AddingTime datetime default current_timestamp,AlteringTime datetime,IsChecked tinyint(1),IsReplyed tinyint(1),IsShielded tinyint(1),IsAnonymous tinyint(1),IsSubject tinyint(1),RelatingQueryId int,ShieldReason varchar(50),Ip varchar(20),Languages varchar(20),Type varchar(20),Relatingid int,Ofmemberid varchar(50)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_MessageType(AutoId int auto_increment primary key,ThemeName varchar(50),Languages varchar(20),IsOpen tinyint(1),AddingTime datetime default current_timestamp,AlteringTime datetime) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_NavItems(AutoId int auto_increment primary key,navID int,Content text,AddingTime datetime default current_timestamp,AlteringTime datetime,IsPublished tinyint(1),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_NavType(AutoId int auto_increment primary key,NavName varchar(100),SortingValue int,UrlToNav varchar(100),IsPublished tinyint(1),Languages varchar(20),Content text,IsInner tinyint(1)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_News(AutoId int auto_increment primary key,Title varchar(100),Content text,ViewNumber int,SortingValue int,AddingTime datetime default current_timestamp,AlteringTime datetime,Publisher varchar(50),Origin varchar(50),IsPublished tinyint(1),IsTop tinyint(1),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_OperationLog(AutoId int auto_increment primary key,TableName varchar(50),PKFieldValue varchar(50),OperatorType varchar(50),AccountId varchar(50),OccuringTime datetime,OperatorIp varchar(20),Remarks varchar(200),PKIsInt tinyint(1),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Operator(AutoId int auto_increment primary key,AccountId varchar(50),Password varchar(100),Name varchar(50),Email varchar(50),CellPhone varchar(20),RightsList varchar(1000),Remarks varchar(200),AddingTime datetime default current_timestamp,AlteringTime datetime,IsBanned tinyint(1),DepId int) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_OrderDetails(AutoId int auto_increment primary key,OrderAutoId int,ProId int,ItemNum int,IsBuyByPoint tinyint(1),FinalSum decimal(18,2),IsWithGift tinyint(1),GiftId int,BackRemarks varchar(200),AddingTime datetime default current_timestamp,AlteringTime datetime,Languages varchar(20),UnitPrice decimal(18,2),Weight decimal(18,2)) default charset=utf8mb4");
						// PointHandled and IsCanceled get the same default of 0 as in the SQL Server schema.
						SqlArray.Add("create table MisaZo_OrderInfo(AutoId int auto_increment primary key,OrderId varchar(50),PICode varchar(50),MemberId varchar(50),TotalCost decimal(18,2),ReceiveSum decimal(18,2),MemberRemarks varchar(200),PayModeId int,ShipingModeId int,OrderStatusId int,IsCanceled tinyint(1) default(0),DeliveryTime datetime,DeliveryManId int,ConsigneeName varchar(50),Address varchar(100),ZipCode varchar(20),Telephone varchar(20),CellPhone varchar(20),Fax varchar(20),Email varchar(50),AddingTime datetime default current_timestamp,AlteringTime datetime,BackRemarks varchar(200),ExpressBillCode varchar(50),PaidFlag tinyint(1),Languages varchar(20),PointHandled tinyint(1) default(0),IsPayByCard tinyint(1),PointsDonation int,RelatingCoupons varchar(200),TaiTou varchar(200),DeliveryFee decimal(18,2),GoodsFee decimal(18,2),IsNeedBill tinyint(1),CouponSum decimal(18,2) default 0,IsDeliveried tinyint(1),GiftStatus int) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_OrderStatus(AutoId int auto_increment primary key,StatusName varchar(50),SortingValue int,AddingTime datetime default current_timestamp,AlteringTime datetime,BackRemarks varchar(200),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_PaymentMode(AutoId int auto_increment primary key,PaymentModeName varchar(50),AccountId varchar(50),Payee varchar(50),BankName varchar(50),BankLogo varchar(100),SmallBankLogo varchar(100),SortingValue int,PaymentModeDetails text,BackRemarks varchar(200),AddingTime datetime default current_timestamp,AlteringTime datetime,IsOpen tinyint(1),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_PayRecord(AutoId int auto_increment primary key,PayModeName varchar(50),DepositNum decimal(18,2),CurrencyName varchar(50),ValueInRMB decimal(18,2),MemberId varchar(50),DepositingTime datetime,BackRemarks varchar(200),Languages varchar(20)) default charset=utf8mb4");
						// The size columns are text here as well, and Languages is varchar like
						// every other text column in this list.
						SqlArray.Add("create table MisaZo_PicSize(AutoId int auto_increment primary key,ThumbnailWidth varchar(20),ThumbnailHeight varchar(20),ProSideViewWidth varchar(20),ProSideViewHeight varchar(20),ProBigPicWidth varchar(20),ProBigPicHeight varchar(20),ProSmallPicWidth varchar(20),ProSmallPicHeight varchar(20),AutoAdaptation tinyint(1),BrandPicWidth varchar(20),BrandPicHeight varchar(20),FLPicWidth varchar(20),FLPicHeight varchar(20),LogoWidth varchar(20),LogoHeight varchar(20),DeliveryPicWidth varchar(20),DeliveryPicHeight varchar(20),Languages varchar(20)) default charset=utf8mb4");
						// The same seed row as on SQL Server, matched to the columns by position.
						SqlArray.Add("insert into MisaZo_PicSize(ThumbnailWidth,ThumbnailHeight,ProSideViewWidth,ProSideViewHeight,ProBigPicWidth,ProBigPicHeight,ProSmallPicWidth,ProSmallPicHeight,AutoAdaptation,BrandPicWidth,BrandPicHeight,FLPicWidth,FLPicHeight,LogoWidth,LogoHeight,DeliveryPicWidth,DeliveryPicHeight,Languages) values('120','120','120','120','400','400','120','120',1,'120','120','88','31','200','60','120','60','')");
						SqlArray.Add("create table MisaZo_PicWaterMark(AutoId int auto_increment primary key,PicPath varchar(100),MarkType tinyint(1),TextInfo varchar(50),IsBlod tinyint(1),WaterMarkColor varchar(20),FontFamily varchar(50),FontSize varchar(20),ShadowColor varchar(20),ShowLocation varchar(50),Transparency int,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_PickUpPlace(AutoId int auto_increment primary key,AreaId int,Region varchar(50),CityName varchar(50),EntityShopName varchar(100),Address varchar(200),Remarks varchar(200)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_PointLog(AutoId int auto_increment primary key,MemberId varchar(50),PointSum int,IsPlus tinyint(1),Remarks varchar(200),AddingTime datetime default current_timestamp) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ProAttribute(AutoId int auto_increment primary key,CatId int,AttrName varchar(50),AttrType int,FrontChooseMode int,OptionalValue varchar(500),IsRequired tinyint(1),OptionalPurchase tinyint(1),SortingValue int) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ProComment(AutoId int auto_increment primary key,ProId int,Title varchar(50),Content text,IsChecked tinyint(1),AddingTime datetime default current_timestamp,AlteringTime datetime,IsShielded tinyint(1),ShieldReason varchar(50),IsReplied tinyint(1),ReplyingContent varchar(200),ReplyingTime datetime,ReplierName varchar(50),Email varchar(100),Ip varchar(20),Languages varchar(20),MemberId varchar(50)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Product(AutoId int auto_increment primary key,ProCode varchar(50),ProName varchar(50),ParentId int,BrandId int,ProviderId int,StockNumber int,Unit varchar(50),CostPrice decimal(18,2),MarketPrice decimal(18,2),SpecialPrice decimal(18,2),Discount int,PointsCost int,PointsDonation int,KeyWords varchar(100),SpecialBeginTime datetime,SpecialEndTime datetime,Description text,IsVirtual tinyint(1),IsNew tinyint(1),IsRecommended tinyint(1),IsHot tinyint(1),IsSpecial tinyint(1),IsRolling tinyint(1),IsPublished tinyint(1),BigPicPath varchar(100),SmallPicPath varchar(100),CostomAttribute varchar(200),SortingValue int,ClickNum int,SellNum int,BrowseRights varchar(100),RelatingProducts varchar(50),AddingTime datetime default current_timestamp,AlteringTime datetime,Remarks varchar(200),InDefaultPage tinyint(1),Languages varchar(20),IsGift tinyint(1),Weight decimal(18,2),RetailPrice decimal(18,2),BrandName varchar(50),ProviderName varchar(50),ExchangeByPoint tinyint(1),OperatorAccount varchar(50)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ProInitialData(BuyNumber int,ShowBuyNumber tinyint(1),ClickNumber int,ShowClickNumber tinyint(1),DonatePoint int,IsDonatePoint tinyint(1),DeductPoint int,IsDeductPoint tinyint(1),StockAlertNum int,PricesCalculationType tinyint(1),MarketPrice decimal(18,2),ShowSelfPrice tinyint(1),ShowMarketPrice tinyint(1),ShowProAmount tinyint(1),ShowProWeight tinyint(1),ShowProPoint tinyint(1),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ProInquiry(AutoId int auto_increment primary key,ProId int,MemberId varchar(50),Email varchar(100),Title varchar(100),Content text,Ip varchar(50),AddingTime datetime default current_timestamp,AlteringTime datetime,IsChecked tinyint(1),IsReplied tinyint(1),IsShielded tinyint(1),ShieldReason varchar(200),ReplierName varchar(50),ReplyingContent text,ReplyingTime datetime,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_PromotionMessage(AutoId int auto_increment primary key,Title varchar(100),Content text,AddingTime datetime default current_timestamp,AlteringTime datetime,IsPublished tinyint(1),Remarks varchar(200),SortingValue int,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ProUnit(AutoId int auto_increment primary key,UnitName varchar(50),Summary varchar(100),AddingTime datetime default current_timestamp,AlteringTime datetime,Remarks varchar(200),Languages varchar(20)) default charset=utf8mb4");
						// QueryNum and Status default to 0, matching the SQL Server table.
						SqlArray.Add("create table MisaZo_QueryWords(AutoId int auto_increment primary key,KeyWords varchar(100),QueryNum int default 0,Status tinyint(1) default 0,Adder varchar(50),AdderIp varchar(20),AddingTime datetime default current_timestamp) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_RechargeCard(AutoId int auto_increment primary key,CardNum varchar(50),CardPwd varchar(50),FaceValue decimal(18,2),Price decimal(18,2),DonateNum int,ExpiringDate datetime,InnerCard tinyint(1),InnerSale tinyint(1),Agent varchar(50),MemberId varchar(50),RelatingProductId varchar(50),Unit varchar(20),Status int,AddingTime datetime default current_timestamp) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ReSiteNote(AutoId int auto_increment primary key,MemberId varchar(50),OperatorId varchar(50),Title varchar(100),Content text,IsOld tinyint(1),AddingTime datetime default current_timestamp) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Reply(AutoId int auto_increment primary key,QuestionId int,ReplyingContent text,ReplyingTime datetime default current_timestamp,ReplierName varchar(50),IsShielded tinyint(1),Ip varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_SettingsProAttribute(AutoId int auto_increment primary key,CatId int,AttrId int,AttrSelectedValue varchar(500)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ShippingMethod(AutoId int auto_increment primary key,TempId int,DeliveryName varchar(50),Methods int,Area varchar(500),SinglePrice decimal(18,2),MultiplePrice decimal(18,2),IsDefault tinyint(1),Remark varchar(200)) default charset=utf8mb4");
						// ErrorLog is created here, before SideView, rather than near the end as
						// in the SQL Server batch. With no foreign keys, the order of the creates
						// does not change the result.
						SqlArray.Add("create table MisaZo_ErrorLog(AutoId int auto_increment primary key,ErrorInfo varchar(2000),ErrorPageUrl varchar(200),OcceringTime datetime default current_timestamp,ErrorIP varchar(50),Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_SideView(AutoId int auto_increment primary key,ProId int,LargeViewPath varchar(100),SmallViewPath varchar(100),AddingTime datetime default current_timestamp,AlteringTime datetime,SortingValue int,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_SiteNote(AutoId int auto_increment primary key,MemberId varchar(50),Title varchar(100),Content text,IsOld tinyint(1),AddingTime datetime default current_timestamp) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_SubscriptionInfo(AutoId int auto_increment primary key,UserName varchar(50),Email varchar(100),AddingTime datetime default current_timestamp,AlteringTime datetime,IsCanceled tinyint(1),BackRemarks varchar(200),Languages varchar(20)) default charset=utf8mb4");
						// Both timestamps default to current_timestamp, so a new supplier row
						// starts with them equal.
						SqlArray.Add("create table MisaZo_Supplier(AutoId int auto_increment primary key,SupplierName varchar(20),Site varchar(50),Address varchar(100),Email varchar(50),Tel varchar(20),CellPhone varchar(20),Contact varchar(50),Fax varchar(20),PostCode varchar(10),Remarks varchar(200),AddingTime datetime default current_timestamp,AlteringTime datetime default current_timestamp,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_VoteItem(AutoId int auto_increment primary key,ThemeId int,ItemContent varchar(100),VotingNum int,SortingValue int,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_VoteTheme(AutoId int auto_increment primary key,ThemeContent varchar(100),ThemeOpen tinyint(1),AddingTime datetime default current_timestamp,AlteringTime datetime,SortingValue int,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ItemShortage(AutoId int auto_increment primary key,MemberId varchar(50),ProInNeedName varchar(50),ProPic varchar(100),NeedNum decimal(18,2),AddingTime datetime,Remarks varchar(200),Languages varchar(20),ReplyContent varchar(500)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Templates(AutoId int auto_increment primary key,TempName varchar(50),Path varchar(200),Author varchar(50),ForFree tinyint(1),InUse tinyint(1)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ThirdPartPayMode(AutoId int auto_increment primary key,PayModeName varchar(50),RelatingInfo varchar(500),LogoPath varchar(100),SmallLogoPath varchar(100),AddingTime datetime default current_timestamp,AlteringTime datetime default current_timestamp,BackRemarks varchar(200),Languages varchar(20),IsOpen tinyint(1)) default charset=utf8mb4");
						// datetime replaces the SQL Server smalldatetime, so seconds are kept.
						// AddingTime has no default in either schema.
						SqlArray.Add("create table MisaZo_SendMail(AutoId int auto_increment primary key,Sender varchar(100),Receiver varchar(100),Title varchar(100),Content text,AddingTime datetime,Languages varchar(20)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_SMS(AutoId int auto_increment primary key,Account varchar(50),password varchar(50),price decimal(18,2),ServiceUrl varchar(200),IsOpen tinyint(1)) default charset=utf8mb4");
						// Seeds the one SMS row with empty text, price 0 and IsOpen 0, as on SQL
						// Server.
						SqlArray.Add("insert into MisaZo_SMS(Account,password,price,ServiceUrl,IsOpen) values('','',0,'',0)");
						SqlArray.Add("create table MisaZo_SmsVerification(AutoId int auto_increment primary key,MemberId varchar(50),Ip varchar(50),smsRandNum varchar(20),smsSendNum int,smsSendTime datetime) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_SmsSendList(AutoId int auto_increment primary key,AccountId int,mobile varchar(20),Content varchar(500),SendTime datetime default current_timestamp,Backinfo varchar(200)) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Invoice(AutoId int auto_increment primary key,OrderId varchar(50),InvoiceId varchar(50),ObjectName varchar(100),Amount decimal(18,2),Address varchar(200),Tel varchar(50),ZipCode varchar(20),Fax varchar(20),AddingTime datetime default current_timestamp,AlertingTime datetime default current_timestamp) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_Article(AutoId int auto_increment primary key,TypeId int,Title varchar(200),Content text,AddingTime datetime default current_timestamp,AlertingTime datetime default current_timestamp) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ArticleType(AutoId int auto_increment primary key,TypeName varchar(100),IsOpen tinyint(1),AddingTime datetime default current_timestamp,AlertingTime datetime default current_timestamp) default charset=utf8mb4");
						SqlArray.Add("create table MisaZo_ConsumeRecord(AutoId int auto_increment primary key,MemberId varchar(50),OrderId varchar(50),ConsumeSum decimal(18,2),OccuringTime datetime,Languages varchar(50)) default charset=utf8mb4");
						// AddingTime has no default here, while the SQL Server CouponLog fills it
						// from getdate().
						SqlArray.Add("create table MisaZo_CouponLog(AutoId int auto_increment primary key,CouponId int,OrderId varchar(50),MemberId varchar(50),ConsumeSum decimal(18,2),AddingTime datetime) default charset=utf8mb4");
						// AddingTime has no default here, unlike the SQL Server FILEINFO table.
						SqlArray.Add("create table MisaZo_FILEINFO(AUTOID int auto_increment primary key,FNAME varchar(100),AUTHOR varchar(50),FILEPATH varchar(200),AddingTime datetime) default charset=utf8mb4");
						// The first statement that throws stops the loop. Tables created before it
						// remain, and control jumps to the catch.
						for(int i=0;i<SqlArray.Count;i++)
						{
							// The ArrayList stores objects, so each entry goes back to a string
							// through ToString before it becomes a command on the shared open
							// connection.
							MySqlCommand comm=new MySqlCommand(SqlArray[i].ToString(),conn);
							// No transaction is opened in this method. Each create causes an
							// implicit commit in MySQL, so work done before a failure stays in
							// place.
							comm.ExecuteNonQuery();
						}
						// Runs only after every statement has succeeded.
						SqlArray.Clear();
						// Closed only on the success path, once the loop has finished.
						conn.Close();
						// True means every create and insert in the list ran.
						return true;
					}
					catch
					{
						// The message goes to the current response, and Response.End then stops
						// the request by throwing ThreadAbortException. So the return below is
						// normally not reached, and the caller gets no false back.
						HttpContext.Current.Response.Write("创建表出现问题");
						HttpContext.Current.Response.End();
						return false;
					}
				}
				else
				{
					// Returned when DropMySqlTable gives false. Nothing is written to the response
					// on this path.
					return false;
				}
			}
			else
			{
				// The connection check failed. Unlike the SQL Server path, no message goes to the
				// response, so the caller sees only false.
				return false;
			}
		}

		/// <summary>
		/// 检查Access连接情况
		/// </summary>
		/// <param name="Uid">数据库用户名</param>
		/// <param name="Pwd">数据库密码</param>
		/// <returns>结果</returns>
		public static bool CheckAccess(string Uid,string Pwd,string FilePathAndDbName)
		{
			// Both the building and the opening of the connection sit inside the try. A malformed
			// connection string and a failed open both end in the catch.
			try
			{
				// Any exception from building or opening the connection, such as a bad path or a
				// wrong password, turns into false.
				OleDbConnection conn=DbHelper.CreateAccessConn(Uid,Pwd,FilePathAndDbName);
				// Open is what tests the file path and the account together. A wrong value in
				// either makes it throw.
				conn.Open();
				// True only means Open returned. The connection is not used again in this method.
				return true;
			}
			catch
			{
				// Every exception type becomes the same false, so the caller cannot tell a bad
				// path from a bad password.
				return false;
			}
		}

		/// <summary>
		/// 检查Sql Server连接情况
		/// </summary>
		/// <param name="DbIp">数据库IP</param>
		/// <param name="DbName">数据库名</param>
		/// <param name="Uid">数据库用户名</param>
		/// <param name="Pwd">数据库密码</param>
		/// <returns>结果</returns>
		public static bool CheckMsSql(string DbIp,string DbName,string Uid,string Pwd)
		{
			// Building the connection and opening it are both inside the try, so errors from
			// either step come out as false.
			try
			{
				// A false result covers every kind of failure, from an unreachable server to a bad
				// login or a missing database. The caller cannot tell them apart.
				SqlConnection conn=DbHelper.CreateMsSqlConn(DbIp,DbName,Uid,Pwd);
				// Open is the step that reaches the server and logs in. A failed login or an
				// unknown database makes it throw.
				conn.Open();
				// True only means Open returned.
				return true;
			}
			catch
			{
				// Every kind of failure gives this same false.
				return false;
			}
		}

		/// <summary>
		/// 检查MySql连接情况
		/// </summary>
		/// <param name="DbIp">数据库IP</param>
		/// <param name="DbName">数据库名</param>
		/// <param name="Uid">数据库用户名</param>
		/// <param name="Pwd">数据库密码</param>
		/// <returns>结果</returns>
		public static bool CheckMySql(string DbIp,string DbName,string Uid,string Pwd)
		{
			// The same pattern as CheckMsSql, using the MySQL client.
			try
			{
				// As with SQL Server, the check is only whether Open succeeds. Every exception
				// maps to false.
				MySqlConnection conn=DbHelper.CreateMySqlConn(DbIp,DbName,Uid,Pwd);
				// Open is the step that reaches the server and checks the account and database
				// name.
				conn.Open();
				// True only means Open returned.
				return true;
			}
			catch
			{
				// Every exception gives false, whatever went wrong.
				return false;
			}
		}

		/// <summary>
		/// 删除Sql Server下数据表
		/// </summary>
		/// <param name="DbIp">数据库IP</param>
		/// <param name="DbName">数据库名</param>
		/// <param name="Uid">数据库用户名</param>
		/// <param name="Pwd">数据库密码</param>
		/// <returns>结果</returns>
		private static bool DropMsSqlTable(string DbIp,string DbName,string Uid,string Pwd)
		{
			// xtype 'U' limits the count to user tables, the same set the drop batch walks.
			string TableNumSqlStr="select Count (Name) 'Name' from sysobjects where xtype='U'";
			// The batch folds every user table name into one comma list, each name wrapped by
			// QUOTENAME, then trims the trailing comma and runs it as a single drop. For tables A
			// and B the list grows to "[A],[B]," and the final text is "drop table [A],[B]". The
			// whole list is held in one varchar(8000) variable.
			// Every foreign key constraint is dropped first, so a referenced table can go whatever its place.
			string DropTableSql="declare @fk varchar(max) set @fk='' select @fk = @fk + 'alter table ' + QUOTENAME(object_name(parent_obj)) + ' drop constraint ' + QUOTENAME(name) + ';' from sysobjects where xtype='F' exec(@fk) "
				+ "declare @tname varchar(8000) set @tname=''"

				+ "select @tname = @tname + QUOTENAME(Name) + ',' from sysobjects where xtype='U'"

                + "select @tname='drop table ' + left(@tname,len(@tname)-1) exec(@tname)";
			// One connection object serves both the count and the drop. It is closed between them
			// and opened again.
			SqlConnection conn=DbHelper.CreateMsSqlConn(DbIp,DbName,Uid,Pwd);
			// The count query is the first command sent on this connection.
			SqlCommand comm=new SqlCommand(TableNumSqlStr,conn);
			// Any failure to open here throws out of DropMsSqlTable and on through MsSqlInstall,
			// because neither method catches it.
			conn.Open();
			// A count query always yields one row, so ExecuteScalar gives a value here even on an
			// empty database.
			int TableNum=MisaZo.Common.Util.ChangeStrToInt(comm.ExecuteScalar().ToString());
			// Closed before the drop so that the same object can be opened again for the second
			// command.
			conn.Close();
			// With no user tables the name list would stay empty, so the drop batch runs only when
			// the count is above zero. Either way the method returns true, so the caller goes on
			// to the create step.
			if(TableNum > 0)
			{
				// This command sends two parts together: first the foreign key drops built up in
				// @fk, then the table drop. With no foreign keys, @fk stays '' and exec of that
				// empty string does nothing.
				SqlCommand comm2=new SqlCommand(DropTableSql,conn);
				// Reopens the same connection object that the count used.
				conn.Open();
				// The batch runs in one call. A failure in any of its statements throws out of
				// this method.
				int result=comm2.ExecuteNonQuery();
				// Reached only when the drop batch ran without an exception.
				conn.Close();
				// True here follows a drop that ran without an exception.
				return true;
			}
			else
			{
				// Nothing to drop, yet still true, so MsSqlInstall goes on to the create batch.
				return true;
			}
		}

		/// <summary>
		/// 删除MySql下数据表
		/// </summary>
		/// <param name="DbIp">数据库IP</param>
		/// <param name="DbName">数据库名</param>
		/// <param name="Uid">数据库用户名</param>
		/// <param name="Pwd">数据库密码</param>
		/// <returns>结果</returns>
		private static bool DropMySqlTable(string DbIp,string DbName,string Uid,string Pwd)
		{
			// show tables returns one column of table names for the database named in the
			// connection.
			string TableNumSqlStr="show tables";
			// The trailing space keeps the first table name apart from the keyword once the names
			// are appended.
			string DropTableSql="drop tables ";
			// Built from the same four arguments as the check, so show tables lists the tables of
			// the database named here.
			MySqlConnection conn=DbHelper.CreateMySqlConn(DbIp,DbName,Uid,Pwd);
			// The adapter wraps show tables. Its single result column is named after the database,
			// so the loop below reads it by index 0 instead of by name.
			MySqlDataAdapter da=new MySqlDataAdapter(TableNumSqlStr,conn);
			// The one table the adapter fills is read as Tables[0] below.
			DataSet ds=new DataSet();
			// Opened by hand before Fill and closed just after.
			conn.Open();
			// Fill puts one row into the table for each table show tables lists.
			da.Fill(ds);
			// Closed straight after the read, and opened again only if there is something to drop.
			conn.Close();
			// Set in both branches that follow, before it is read.
			int rowsNum;
			// rowsNum only records whether any table exists. It is 1 or 0, never the real count.
			if( ds.Tables[0].Rows.Count > 0 )
			{
				rowsNum=1;
			}
			else
			{
				rowsNum=0;
			}
			// With no tables the drop is skipped. The bare "drop tables " text would not be a full
			// statement, and the method still returns true.
			if( rowsNum > 0 )
			{
				// The same table whose row count decided rowsNum.
				DataTable tblDatas=ds.Tables[0];
				// Names are taken in the order show tables returns them, and each one is appended
				// once.
				for(int i=0;i<tblDatas.Rows.Count;i++)
				{
					// Each name is wrapped in backticks, and any backtick inside it is doubled. A
					// table named a`b becomes `a``b`.
					string TableName="`" + tblDatas.Rows[i][0].ToString().Replace("`","``") + "`";
					// A comma follows every name except the last. For tables t1 and t2 the
					// statement becomes "drop tables `t1`,`t2`".
					if( i != tblDatas.Rows.Count-1 )
					{
						DropTableSql=DropTableSql + TableName + ",";
					}
					else
					{
						DropTableSql+=TableName;
					}
				}
				// One statement drops every listed table. DROP TABLES is a plural spelling of DROP
				// TABLE that MySQL accepts.
				MySqlCommand comm=new MySqlCommand(DropTableSql,conn);
				// Reopens the connection that was closed after the listing.
				conn.Open();
				// A failure here throws out of DropMySqlTable, and because MySqlInstall calls it
				// outside its try, on to the caller.
				int result=comm.ExecuteNonQuery();
				// Reached only when the drop ran without an exception.
				conn.Close();
				// True once the drop statement has run.
				return true;
			}
			else
			{
				// An empty database still gives true, so MySqlInstall goes on to the creates.
				return true;
			}
		}
	}
}
