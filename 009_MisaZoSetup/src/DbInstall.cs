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
                return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 执行根据SQL Server数据库创建表
		/// </summary>
		/// <returns></returns>
		public static bool MsSqlInstall(string DbIp,string DbName,string Uid,string Pwd)
		{
			if(CheckMsSql(DbIp,DbName,Uid,Pwd))
			{
				// Every user table in the target database is dropped here, not only the MisaZo_
				// ones. That happens before any create, so the new tables never meet an existing
				// name.
				if(DropMsSqlTable(DbIp,DbName,Uid,Pwd))
				{
					SqlConnection conn=DbHelper.CreateMsSqlConn(DbIp,DbName,Uid,Pwd);
					string SqlStr="";
					// The statements are joined with no separator and sent as one batch by a
					// single ExecuteNonQuery. Each one starts with create, so SQL Server parses
					// them as separate statements. If one of them fails, the exception leaves this
					// method, and any tables created earlier in the batch remain.
					SqlStr += "create table MisaZo_Activity(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,StartTime datetime default(getdate()),EndTime datetime,Remarks nvarchar(200),BottomConsumeCost decimal,Languages nvarchar(20))"; 
					SqlStr += "create table MisaZo_AddressList(AutoId int identity(1,1) primary key,MemberId nvarchar(50),DeliveryAreaId int,Consignee nvarchar(50),ZipCode nvarchar(50),CellPhone nvarchar(50),Fax nvarchar(50),Tel nvarchar(50),Address nvarchar(200),Email nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200))";
					SqlStr += "create table MisaZo_Advertisement(AutoId int identity(1,1) primary key,CatName nvarchar(50),Type bit,Width nvarchar(50),Height nvarchar(50),Link nvarchar(100),PicPath nvarchar(100),SmallPicPath nvarchar(100),IsOpen bit,SortingValue int,LinkText nvarchar(50),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_Brand(AutoId int identity(1,1) primary key,[Name] nvarchar(100),BriefIntro text,FirmSiteUrl nvarchar(100),SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,IsRecommended bit,BrandPic nvarchar(100),SmallBrandPic nvarchar(100),DisplayMode bit,Languages nvarchar(50))";
					SqlStr += "create table MisaZo_Category(AutoId int identity(1,1) primary key,CatName nvarchar(50),ParentId nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Remarks nvarchar(200),IsPublished bit,SelfAttribute text,Languages nvarchar(20))";
					// This table has no AutoId and no primary key. It holds site-wide settings
					// rather than rows keyed by id.
					SqlStr += "create table MisaZo_Config(siteName nvarchar(50),title nvarchar(200),keywords text,[description] text,SiteDomain nvarchar(200),Address nvarchar(100),Postcode nvarchar(10),Contact nvarchar(20),OnlineChat nvarchar(200),companyName nvarchar(50),Tell nvarchar(20),Fax nvarchar(20),Email nvarchar(50),CellPhone nvarchar(20),Logo nvarchar(100),UrlIconPicPath nvarchar(200),InnerStatisticNum nvarchar(20),OuterStatisticCode text,Notice text,ClientCopyRight nvarchar(50),SitePollCode nvarchar(50),QQList nvarchar(100),MSNList nvarchar(100),ProNameLength int,CategoryNameLength int,ProPageSize int,ProRowNum int,CatPageSize int,CatRowNum int,DefaultUILanguage nvarchar(10),MessageBottomCharNum int,MessageFilteringWords nvarchar(100),CommentBottomCharNum int,CommentFilteringWords nvarchar(100),ShowingNewsNum int,EqualRMBValPerPoint int,RegistrationAgreement text,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_ConfigController(AutoId int identity(1,1) primary key,MemberId nvarchar(50),OrderId nvarchar(50),ConsumeSum decimal,OccuringTime datetime,CloseReason nvarchar(500),Languages nvarchar(50))";
					SqlStr += "create table MisaZo_Coupon(AutoId int identity(1,1) primary key,SerialNum nvarchar(50),IsUsed bit,StartTime datetime default(getdate()),EndTime datetime,FaceValue decimal,Balance decimal,Remarks nvarchar(200),UserId nvarchar(50),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_Currency(AutoId int identity(1,1) primary key,CurrencyName nvarchar(50),CurrencyMark nvarchar(50),ExchangeRate int,SortingValue int,[Description] nvarchar(100),[BackRemarks] nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_DeliveryArea(AutoId int identity(1,1) primary key,AreaName nvarchar(50),ShowStatus bit,SortingValue int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_DeliveryMode(AutoId int identity(1,1) primary key,DeliveryModeName nvarchar(50),StartingWeight int,PlusFeeWeight int,DefaultFee decimal,DefaultPlusFee decimal,AreaChargeConfig text,SortingValue int,[Description] nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,AvailableAreas text,IsOpen bit,DeliveryPic nvarchar(100),Languages nvarchar(20),NoChargeConsumingNum money)";
					SqlStr += "create table MisaZo_Department(AutoId int identity(1,1) primary key,DepName nvarchar(100),ParentDepId int,DepHead int,AddingTime datetime default(getdate()),AlteringTime datetime,RightsList text,Remarks nvarchar(200))";
					SqlStr += "create table MisaZo_DownInfo(AutoId int identity(1,1) primary key,FileId int,DownCount int,PageURL nvarchar(50),DownIP nvarchar(50),DownArea nvarchar(50),DownTime datetime)";
					SqlStr += "create table MisaZo_EmailConfig(AutoId int identity(1,1) primary key,Email nvarchar(100),Pwd nvarchar(100),EmailCarbonCopy text,SmtpServer nvarchar(50),PopServer nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,IsOpen bit,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_EmailTemplate(AutoId int identity(1,1) primary key,TemplateName nvarchar(50),TemplateContent text,AddingTime datetime default(getdate()),AlteringTime datetime,SymbolIntroduction text,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_FriendLink(AutoId int identity(1,1) primary key,linkType bit,linkText nvarchar(100),linkUrl nvarchar(100),PicPath nvarchar(100),LinkStatus bit,SortingValue bit,AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_Gift(AutoId int identity(1,1) primary key,GiftName nvarchar(50),[Description] text,AddingTime datetime default(getdate()),AlteringTime datetime,Quantity int,Remarks nvarchar(200),SmallPicPath nvarchar(100),BigPicPath nvarchar(50),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_HelpItems(AutoId int identity(1,1) primary key,typeID int,Title nvarchar(100),Content text,AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_HelpType(AutoId int identity(1,1) primary key,TypeName nvarchar(100),SortingValue int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_IPAccessConfig(AutoId int identity(1,1) primary key,IpToShield nvarchar(20),IsShielded bit,ShieldStartTime datetime,ShieldEndTime datetime,ShieldReason nvarchar(50),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_Language(AutoId int identity(1,1) primary key,LanguageName nvarchar(20),XMLFileName nvarchar(20),IsOpen bit,AddingTime datetime default(getdate()),AlteringTime datetime)";
					SqlStr += "create table MisaZo_LoginLog(AutoId int identity(1,1) primary key,AccountId nvarchar(50),LogIp nvarchar(20),LogResult nvarchar(50),IsMember bit,OccuringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_Member(AutoId int identity(1,1) primary key,MemberId nvarchar(50),FullName nvarchar(50),[Password] nvarchar(50),PwdHint nvarchar(50),PwdHintAnswer nvarchar(50),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(100),Origin nvarchar(100),Sex bit,Address nvarchar(200),ZipCode nvarchar(10),BirthDay datetime,QQ nvarchar(20),Msn nvarchar(50),OtherContactMethod nvarchar(100),CompanyName nvarchar(50),FirmContactMethod nvarchar(50),FirmIntroduction text,AddingTime datetime default(getdate()),AlteringTime datetime,LastLogingTime datetime,LoginNum int,Introduction nvarchar(200),RankId int,PointNum int,AccountBalance decimal,TotalConsumingSum decimal,RegIp nvarchar(20),RecommendManId nvarchar(20),IsVerified bit,IsBanned bit,BanPeriod int,BanTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_MemberRank(AutoId int identity(1,1) primary key,RankName nvarchar(50),NeedPointsNum int,NeedConsumingMoney decimal,Discount int,RightsList text,AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Remarks nvarchar(200),Languages nvarchar(20),NoChargeConsumingNum money)";
					// Unlike the other tables, this one gets an identity column but no primary
					// key.
					SqlStr += "create table MisaZo_MemberCollection (AutoId int IDENTITY (1, 1) NOT NULL,ProId int NULL,MemberId nvarchar (50) ,AddingTime smalldatetime NULL,Languages nvarchar (20)) ";
					SqlStr += "create table MisaZo_Message(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,MemberId nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,IsChecked bit,IsReplyed bit,IsShielded bit,IsAnonymous bit,IsSubject bit,RelatingQueryId int,ShieldReason nvarchar(50),Ip nvarchar(20),Languages nvarchar(20),Type nvarchar(20))";
					SqlStr += "create table MisaZo_MessageType(AutoId int identity(1,1) primary key,ThemeName nvarchar(50),Languages nvarchar(20),IsOpen bit,AddingTime datetime default(getdate()),AlteringTime datetime)";
					SqlStr += "create table MisaZo_NavItems(AutoId int identity(1,1) primary key,navID int,Content text,AddingTime datetime default(getdate()),AlteringTime datetime,IsPublished bit,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_NavType(AutoId int identity(1,1) primary key,NavName nvarchar(100),SortingValue int,UrlToNav nvarchar(100),IsPublished bit,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_News(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,ViewNumber int,SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,Publisher nvarchar(50),Origin nvarchar(50),IsPublished bit,IsTop bit,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_OperationLog(AutoId int identity(1,1) primary key,TableName nvarchar(50),PKFieldValue nvarchar(50),OperatorType nvarchar(50),AccountId nvarchar(50),OccuringTime datetime,OperatorIp nvarchar(20),Remarks nvarchar(200),PKIsInt bit,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_Operator(AutoId int identity(1,1) primary key,AccountId nvarchar(50),[Password] nvarchar(100),[Name] nvarchar(50),Email nvarchar(50),CellPhone nvarchar(20),RightsList nvarchar(1000),Remarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,IsBanned bit,DepId int)";
					SqlStr += "create table MisaZo_OrderDetails(AutoId int identity(1,1) primary key,OrderAutoId int,ProId int,ItemNum int,IsBuyByPoint bit,FinalSum decimal,IsWithGift bit,GiftId int,BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";
					// PointHandled starts at 0 on new rows, so a row counts as unhandled until
					// something sets it.
					SqlStr += "create table MisaZo_OrderInfo(AutoId int identity(1,1) primary key,OrderId nvarchar(50),PICode nvarchar(50),MemberId nvarchar(50),TotalCost decimal,ReceiveSum decimal,MemberRemarks nvarchar(200),PayModeId int,ShipingModeId int,OrderStatusId int,IsCanceled bit,DeliveryTime datetime,DeliveryManId int,ConsigneeName nvarchar(50),Address nvarchar(100),ZipCode nvarchar(20),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,BackRemarks nvarchar(200),ExpressBillCode nvarchar(50),PaidFlag bit,Languages nvarchar(20),PointHandled bit default(0))";
					SqlStr += "create table MisaZo_OrderStatus(AutoId int identity(1,1) primary key,StatusName nvarchar(50),SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_PaymentMode(AutoId int identity(1,1) primary key,PaymentModeName nvarchar(50),AccountId nvarchar(50),Payee nvarchar(50),BankName nvarchar(50),BankLogo nvarchar(100),SmallBankLogo nvarchar(100),SortingValue int,PaymentModeDetails text,BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,IsOpen bit,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_PayRecord(AutoId int identity(1,1) primary key,PayModeName nvarchar(50),DepositNum decimal,CurrencyName nvarchar(50),ValueInRMB decimal,MemberId nvarchar(50),DepositingTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_PicSize(AutoId int identity(1,1) primary key,ThumbnailWidth nvarchar(20),ThumbnailHeight nvarchar(20),ProSideViewWidth nvarchar(20),ProSideViewHeight nvarchar(20),ProBigPicWidth nvarchar(20),ProBigPicHeight nvarchar(20),ProSmallPicWidth nvarchar(20),ProSmallPicHeight nvarchar(20),AutoAdaptation bit,BrandPicWidth nvarchar(20),BrandPicHeight nvarchar(20),FLPicWidth nvarchar(20),FLPicHeight nvarchar(20),LogoWidth nvarchar(20),LogoHeight nvarchar(20),DeliveryPicWidth nvarchar(20),DeliveryPicHeight nvarchar(20),Languages varchar(20))";
					SqlStr += "create table MisaZo_PicWaterMark(AutoId int identity(1,1) primary key,PicPath nvarchar(100),MarkType bit,TextInfo nvarchar(50),IsBlod bit,WaterMarkColor nvarchar(20),FontFamily nvarchar(50),FontSize nvarchar(20),ShadowColor nvarchar(20),ShowLocation nvarchar(50),Transparency int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_ProComment(AutoId int identity(1,1) primary key,ProId int,Title nvarchar(50),Content text,IsChecked bit,AddingTime datetime default(getdate()),AlteringTime datetime,IsShielded bit,ShieldReason nvarchar(50),IsReplied bit,ReplyingContent nvarchar(200),ReplyingTime datetime,ReplierName nvarchar(50),Email nvarchar(100),Ip nvarchar(20),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_Product(AutoId int identity(1,1) primary key,ProCode nvarchar(50),ProName nvarchar(50),ParentId int,BrandId int,ProviderId int,StockNumber int,Unit nvarchar(50),CostPrice decimal,MarketPrice decimal,SpecialPrice decimal,Discount int,PointsCost int,PointsDonation int,KeyWords nvarchar(100),SpecialBeginTime datetime,SpecialEndTime datetime,[Description] text,IsVirtual bit,IsNew bit,IsRecommended bit,IsHot bit,IsSpecial bit,IsRolling bit,IsPublished bit,BigPicPath bit,SmallPicPath bit,CostomAttribute nvarchar(200),SortingValue int,ClickNum int,SellNum int,BrowseRights nvarchar(100),RelatingProducts nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200),InDefaultPage bit,Languages nvarchar(20))";
					// Like the config table, this one has no key column. It holds default product
					// settings.
					SqlStr += "create table MisaZo_ProInitialData(BuyNumber int,ShowBuyNumber bit,ClickNumber int,ShowClickNumber bit,DonatePoint int,IsDonatePoint bit,DeductPoint int,IsDeductPoint bit,StockAlertNum int,PricesCalculationType bit,MarketPrice decimal,ShowSelfPrice bit,ShowMarketPrice bit,ShowProAmount bit,ShowProWeight bit,ShowProPoint bit,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_PromotionMessage(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,AddingTime datetime default(getdate()),AlteringTime datetime,IsPublished bit,Remarks nvarchar(200),SortingValue int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_ProUnit(AutoId int identity(1,1) primary key,UnitName nvarchar(50),Summary nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_Reply(AutoId int identity(1,1) primary key,QuestionId int,ReplyingContent text,ReplyingTime datetime default(getdate()),ReplierName nvarchar(50),IsShielded bit,Ip nvarchar(20))";
					SqlStr += "create table MisaZo_SideView(AutoId int identity(1,1) primary key,ProId int,LargeViewPath nvarchar(100),SmallViewPath nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_SubscriptionInfo(AutoId int identity(1,1) primary key,UserName nvarchar(50),Email nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,IsCanceled bit,BackRemarks nvarchar(200),Languages nvarchar(20))";
					// AlteringTime also defaults to the insert time here, so a new row starts with
					// both timestamps equal.
					SqlStr += "create table MisaZo_Supplier(AutoId int identity(1,1) primary key,SupplierName nvarchar(20),Site nvarchar(50),Address nvarchar(100),Email nvarchar(50),Tel nvarchar(20),CellPhone nvarchar(20),Contact nvarchar(50),Fax nvarchar(20),PostCode nvarchar(10),Remarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime Default(getdate()),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_ErrorLog(AutoId int identity(1,1) primary key,ErrorInfo nvarchar(2000),ErrorPageUrl nvarchar(200),OcceringTime datetime default(getdate()),ErrorIP nvarchar(50))";
					SqlStr += "create table MisaZo_VoteItem(AutoId int identity(1,1) primary key,ThemeId int,ItemContent nvarchar(100),VotingNum int,SortingValue int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_VoteTheme(AutoId int identity(1,1) primary key,ThemeContent nvarchar(100),ThemeOpen bit,AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Languages nvarchar(20))";
					SqlStr += "create table MisaZo_ItemShortage(AutoId int identity(1,1) primary key,MemberId nvarchar(50),ProInNeedName nvarchar(50),ProPic nvarchar(100),NeedNum decimal,AddingTime datetime,Remarks nvarchar(200),Languages nvarchar(20))";
					SqlStr += "create table MisaZo_ThirdPartPayMode(AutoId int identity(1,1) primary key,PayModeName nvarchar(50),RelatingInfo nvarchar(500),LogoPath nvarchar(100),SmallLogoPath nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime Default(getdate()),BackRemarks nvarchar(200),Languages nvarchar(20),IsOpen bit)";
					SqlStr+="Create Table MisaZo_SendMail(AutoId int Identity(1,1) Primary Key,Sender nvarchar(100),Receiver nvarchar(100),Title nvarchar(100),Content text,AddingTime smalldatetime,Languages nvarchar(20))";
					SqlStr+="Create Table MisaZo_SMS(AutoId int Identity(1,1) Primary Key,Account nvarchar(50),password  nvarchar(50),price decimal,ServiceUrl nvarchar(200),IsOpen bit)";
					SqlStr+="Create Table MisaZo_SmsSendList(AutoId int Identity(1,1) Primary Key,AccountId int,mobile int,Content nvarchar(500),SendTime datetime default(getdate()),Backinfo nvarchar(200))";
					SqlStr+="create table MisaZo_Invoice(AutoId int Identity(1,1) Primary Key,OrderId nvarchar(50),InvoiceId nvarchar(50),ObjectName nvarchar(100),Amount decimal,Address nvarchar(200),Tel nvarchar(50),ZipCode nvarchar(20),Fax nvarchar(20),AddingTime datetime Default(getdate()),AlertingTime datetime Default(getdate()))";
					SqlStr+="create table MisaZo_Article(AutoId int identity(1,1) primary key,TypeId int,Title nvarchar(200),Content text,AddingTime datetime default(getdate()),AlertingTime datetime default(getdate()))";
					SqlStr+="create table MisaZo_ArticleType(AutoId int identity(1,1) primary key,TypeName nvarchar(100),IsOpen bit,AddingTime datetime default(getdate()),AlertingTime datetime default(getdate()))";
					// The create batch uses a fresh connection built from the same four values as
					// the check and the drop.
					SqlCommand comm=new SqlCommand(SqlStr,conn);
					conn.Open();
					int result=comm.ExecuteNonQuery();
					conn.Close();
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
				return false;
			}
		}

		/// <summary>
		/// 执行根据MySql数据库创建表
		/// </summary>
		/// <returns></returns>
		public static bool MySqlInstall(string DbIp,string DbName,string Uid,string Pwd)
		{
			if(CheckMySql(DbIp,DbName,Uid,Pwd))
			{
				// Every table the connection can list is dropped first, whatever its prefix. The
				// create list then runs on an empty database.
				if(DropMySqlTable(DbIp,DbName,Uid,Pwd))
				{
					try
					{
						MySqlConnection conn=DbHelper.CreateMySqlConn(DbIp,DbName,Uid,Pwd);
						conn.Open();
						// Here each statement runs as its own command, in list order, on one open
						// connection. The list order is the execution order.
						ArrayList SqlArray=new ArrayList();
						// These MySQL statements use auto_increment and have no time defaults.
						// Unlike the SQL Server list, the AddingTime columns here stay null unless
						// an insert fills them.
						SqlArray.Add("create table MisaZo_Activity(AutoId int auto_increment primary key,Title nvarchar(100),Content text,StartTime datetime,EndTime datetime,Remarks nvarchar(200),BottomConsumeCost decimal,Languages nvarchar(20))"); 
						SqlArray.Add("create table MisaZo_AddressList(AutoId int auto_increment primary key,MemberId nvarchar(50),DeliveryAreaId int,Consignee nvarchar(50),ZipCode nvarchar(50),CellPhone nvarchar(50),Fax nvarchar(50),Tel nvarchar(50),Address nvarchar(200),Email nvarchar(50),AddingTime datetime,AlteringTime datetime,Remarks nvarchar(200))");
						SqlArray.Add("create table MisaZo_Advertisement(AutoId int auto_increment primary key,CatName nvarchar(50),Type bit,Width nvarchar(50),Height nvarchar(50),Link nvarchar(100),PicPath nvarchar(100),SmallPicPath nvarchar(100),IsOpen bit,SortingValue int,LinkText nvarchar(50),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_Brand(AutoId int auto_increment primary key,Name nvarchar(100),BriefIntro text,FirmSiteUrl nvarchar(100),SortingValue int,AddingTime datetime,AlteringTime datetime,IsRecommended bit,BrandPic nvarchar(100),SmallBrandPic nvarchar(100),DisplayMode bit,Languages nvarchar(50))");
						SqlArray.Add("create table MisaZo_Category(AutoId int auto_increment primary key,CatName nvarchar(50),ParentId nvarchar(50),AddingTime datetime,AlteringTime datetime,SortingValue int,Remarks nvarchar(200),IsPublished bit,SelfAttribute text,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_Config(siteName nvarchar(50),title nvarchar(200),keywords text,description text,SiteDomain nvarchar(200),Address nvarchar(100),Postcode nvarchar(10),Contact nvarchar(20),OnlineChat nvarchar(200),companyName nvarchar(50),Tell nvarchar(20),Fax nvarchar(20),Email nvarchar(50),CellPhone nvarchar(20),Logo nvarchar(100),UrlIconPicPath nvarchar(200),InnerStatisticNum nvarchar(20),OuterStatisticCode text,Notice text,ClientCopyRight nvarchar(50),SitePollCode nvarchar(50),QQList nvarchar(100),MSNList nvarchar(100),ProNameLength int,CategoryNameLength int,ProPageSize int,ProRowNum int,CatPageSize int,CatRowNum int,DefaultUILanguage nvarchar(10),MessageBottomCharNum int,MessageFilteringWords nvarchar(100),CommentBottomCharNum int,CommentFilteringWords nvarchar(100),ShowingNewsNum int,EqualRMBValPerPoint int,RegistrationAgreement text,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_ConfigController(AutoId int auto_increment primary key,MemberId nvarchar(50),OrderId nvarchar(50),ConsumeSum decimal,OccuringTime datetime,CloseReason nvarchar(500),Languages nvarchar(50))");
						SqlArray.Add("create table MisaZo_Coupon(AutoId int auto_increment primary key,SerialNum nvarchar(50),IsUsed bit,StartTime datetime,EndTime datetime,FaceValue decimal,Balance decimal,Remarks nvarchar(200),UserId nvarchar(50),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_Currency(AutoId int auto_increment primary key,CurrencyName nvarchar(50),CurrencyMark nvarchar(50),ExchangeRate int,SortingValue int,Description nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_DeliveryArea(AutoId int auto_increment primary key,AreaName nvarchar(50),ShowStatus bit,SortingValue int,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_DeliveryMode(AutoId int auto_increment primary key,DeliveryModeName nvarchar(50),StartingWeight int,PlusFeeWeight int,DefaultFee decimal,DefaultPlusFee decimal,AreaChargeConfig text,SortingValue int,Description nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,AvailableAreas text,IsOpen bit,DeliveryPic nvarchar(100),Languages nvarchar(20),NoChargeConsumingNum decimal)");
						SqlArray.Add("create table MisaZo_Department(AutoId int auto_increment primary key,DepName nvarchar(100),ParentDepId int,DepHead int,AddingTime datetime,AlteringTime datetime,RightsList text,Remarks nvarchar(200))");
						SqlArray.Add("create table MisaZo_DownInfo(AutoId int auto_increment primary key,FileId int,DownCount int,PageURL nvarchar(50),DownIP nvarchar(50),DownArea nvarchar(50),DownTime datetime)");
						SqlArray.Add("create table MisaZo_EmailConfig(AutoId int auto_increment primary key,Email nvarchar(100),Pwd nvarchar(100),EmailCarbonCopy text,SmtpServer nvarchar(50),PopServer nvarchar(50),AddingTime datetime,AlteringTime datetime,IsOpen bit,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_EmailTemplate(AutoId int auto_increment primary key,TemplateName nvarchar(50),TemplateContent text,AddingTime datetime,AlteringTime datetime,SymbolIntroduction text,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_FriendLink(AutoId int auto_increment primary key,linkType bit,linkText nvarchar(100),linkUrl nvarchar(100),PicPath nvarchar(100),LinkStatus bit,SortingValue bit,AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_Gift(AutoId int auto_increment primary key,GiftName nvarchar(50),Description text,AddingTime datetime,AlteringTime datetime,Quantity int,Remarks nvarchar(200),SmallPicPath nvarchar(100),BigPicPath nvarchar(50),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_HelpItems(AutoId int auto_increment primary key,typeID int,Title nvarchar(100),Content text,AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_HelpType(AutoId int auto_increment primary key,TypeName nvarchar(100),SortingValue int,Languages nvarchar(20))");
						SqlArray.Add(" create table MisaZo_IPAccessConfig(AutoId int auto_increment primary key,IpToShield nvarchar(20),IsShielded bit,ShieldStartTime datetime,ShieldEndTime datetime,ShieldReason nvarchar(50),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_Language(AutoId int auto_increment primary key,LanguageName nvarchar(20),XMLFileName nvarchar(20),IsOpen bit,AddingTime datetime,AlteringTime datetime)");
						SqlArray.Add("create table MisaZo_LoginLog(AutoId int auto_increment primary key,AccountId nvarchar(50),LogIp nvarchar(20),LogResult nvarchar(50),IsMember bit,OccuringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_Member(AutoId int auto_increment primary key,MemberId nvarchar(50),FullName nvarchar(50),Password nvarchar(50),PwdHint nvarchar(50),PwdHintAnswer nvarchar(50),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(100),Origin nvarchar(100),Sex bit,Address nvarchar(200),ZipCode nvarchar(10),BirthDay datetime,QQ nvarchar(20),Msn nvarchar(50),OtherContactMethod nvarchar(100),CompanyName nvarchar(50),FirmContactMethod nvarchar(50),FirmIntroduction text,AddingTime datetime,AlteringTime datetime,LastLogingTime datetime,LoginNum int,Introduction nvarchar(200),RankId int,PointNum int,AccountBalance decimal,TotalConsumingSum decimal,RegIp nvarchar(20),RecommendManId nvarchar(20),IsVerified bit,IsBanned bit,BanPeriod int,BanTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_MemberRank(AutoId int auto_increment primary key,RankName nvarchar(50),NeedPointsNum int,NeedConsumingMoney decimal,Discount int,RightsList text,AddingTime datetime,AlteringTime datetime,SortingValue int,Remarks nvarchar(200),Languages nvarchar(20),NoChargeConsumingNum decimal)");
						SqlArray.Add("create table MisaZo_MemberCollection (AutoId int IDENTITY (1, 1) NOT NULL,ProId int NULL,MemberId nvarchar (50) ,AddingTime smalldatetime NULL,Languages nvarchar (20)) ");
						SqlArray.Add("create table MisaZo_Message(AutoId int auto_increment primary key,Title nvarchar(100),Content text,MemberId nvarchar(100),AddingTime datetime,AlteringTime datetime,IsChecked bit,IsReplyed bit,IsShielded bit,IsAnonymous bit,IsSubject bit,RelatingQueryId int,ShieldReason nvarchar(50),Ip nvarchar(20),Languages nvarchar(20),Type nvarchar(20))");
						SqlArray.Add("create table MisaZo_MessageType(AutoId int auto_increment primary key,ThemeName nvarchar(50),Languages nvarchar(20),IsOpen bit,AddingTime datetime,AlteringTime datetime)");
						SqlArray.Add("create table MisaZo_NavItems(AutoId int auto_increment primary key,navID int,Content text,AddingTime datetime,AlteringTime datetime,IsPublished bit,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_NavType(AutoId int auto_increment primary key,NavName nvarchar(100),SortingValue int,UrlToNav nvarchar(100),IsPublished bit,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_News(AutoId int auto_increment primary key,Title nvarchar(100),Content text,ViewNumber int,SortingValue int,AddingTime datetime,AlteringTime datetime,Publisher nvarchar(50),Origin nvarchar(50),IsPublished bit,IsTop bit,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_OperationLog(AutoId int auto_increment primary key,TableName nvarchar(50),PKFieldValue nvarchar(50),OperatorType nvarchar(50),AccountId nvarchar(50),OccuringTime datetime,OperatorIp nvarchar(20),Remarks nvarchar(200),PKIsInt bit,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_Operator(AutoId int auto_increment primary key,AccountId nvarchar(50),Password nvarchar(100),Name nvarchar(50),Email nvarchar(50),CellPhone nvarchar(20),RightsList nvarchar(1000),Remarks nvarchar(200),AddingTime datetime,AlteringTime datetime,IsBanned bit,DepId int)");
						SqlArray.Add("create table MisaZo_OrderDetails(AutoId int auto_increment primary key,OrderAutoId int,ProId int,ItemNum int,IsBuyByPoint bit,FinalSum decimal,IsWithGift bit,GiftId int,BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
						// PointHandled gets the same default of 0 as in the SQL Server schema.
						SqlArray.Add("create table MisaZo_OrderInfo(AutoId int auto_increment primary key,OrderId nvarchar(50),PICode nvarchar(50),MemberId nvarchar(50),TotalCost decimal,ReceiveSum decimal,MemberRemarks nvarchar(200),PayModeId int,ShipingModeId int,OrderStatusId int,IsCanceled bit,DeliveryTime datetime,DeliveryManId int,ConsigneeName nvarchar(50),Address nvarchar(100),ZipCode nvarchar(20),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(50),AddingTime datetime,AlteringTime datetime,BackRemarks nvarchar(200),ExpressBillCode nvarchar(50),PaidFlag bit,Languages nvarchar(20),PointHandled bit default(0))");
						SqlArray.Add("create table MisaZo_OrderStatus(AutoId int auto_increment primary key,StatusName nvarchar(50),SortingValue int,AddingTime datetime,AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_PaymentMode(AutoId int auto_increment primary key,PaymentModeName nvarchar(50),AccountId nvarchar(50),Payee nvarchar(50),BankName nvarchar(50),BankLogo nvarchar(100),SmallBankLogo nvarchar(100),SortingValue int,PaymentModeDetails text,BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,IsOpen bit,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_PayRecord(AutoId int auto_increment primary key,PayModeName nvarchar(50),DepositNum decimal,CurrencyName nvarchar(50),ValueInRMB decimal,MemberId nvarchar(50),DepositingTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_PicSize(AutoId int auto_increment primary key,ThumbnailWidth nvarchar(20),ThumbnailHeight nvarchar(20),ProSideViewWidth nvarchar(20),ProSideViewHeight nvarchar(20),ProBigPicWidth nvarchar(20),ProBigPicHeight nvarchar(20),ProSmallPicWidth nvarchar(20),ProSmallPicHeight nvarchar(20),AutoAdaptation bit,BrandPicWidth nvarchar(20),BrandPicHeight nvarchar(20),FLPicWidth nvarchar(20),FLPicHeight nvarchar(20),LogoWidth nvarchar(20),LogoHeight nvarchar(20),DeliveryPicWidth nvarchar(20),DeliveryPicHeight nvarchar(20),Languages varchar(20))");
						SqlArray.Add("create table MisaZo_PicWaterMark(AutoId int auto_increment primary key,PicPath nvarchar(100),MarkType bit,TextInfo nvarchar(50),IsBlod bit,WaterMarkColor nvarchar(20),FontFamily nvarchar(50),FontSize nvarchar(20),ShadowColor nvarchar(20),ShowLocation nvarchar(50),Transparency int,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_ProComment(AutoId int auto_increment primary key,ProId int,Title nvarchar(50),Content text,IsChecked bit,AddingTime datetime,AlteringTime datetime,IsShielded bit,ShieldReason nvarchar(50),IsReplied bit,ReplyingContent nvarchar(200),ReplyingTime datetime,ReplierName nvarchar(50),Email nvarchar(100),Ip nvarchar(20),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_Product(AutoId int auto_increment primary key,ProCode nvarchar(50),ProName nvarchar(50),ParentId int,BrandId int,ProviderId int,StockNumber int,Unit nvarchar(50),CostPrice decimal,MarketPrice decimal,SpecialPrice decimal,Discount int,PointsCost int,PointsDonation int,KeyWords nvarchar(100),SpecialBeginTime datetime,SpecialEndTime datetime,Description text,IsVirtual bit,IsNew bit,IsRecommended bit,IsHot bit,IsSpecial bit,IsRolling bit,IsPublished bit,BigPicPath bit,SmallPicPath bit,CostomAttribute nvarchar(200),SortingValue int,ClickNum int,SellNum int,BrowseRights nvarchar(100),RelatingProducts nvarchar(50),AddingTime datetime,AlteringTime datetime,Remarks nvarchar(200),InDefaultPage bit,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_ProInitialData(BuyNumber int,ShowBuyNumber bit,ClickNumber int,ShowClickNumber bit,DonatePoint int,IsDonatePoint bit,DeductPoint int,IsDeductPoint bit,StockAlertNum int,PricesCalculationType bit,MarketPrice decimal,ShowSelfPrice bit,ShowMarketPrice bit,ShowProAmount bit,ShowProWeight bit,ShowProPoint bit,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_PromotionMessage(AutoId int auto_increment primary key,Title nvarchar(100),Content text,AddingTime datetime,AlteringTime datetime,IsPublished bit,Remarks nvarchar(200),SortingValue int,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_ProUnit(AutoId int auto_increment primary key,UnitName nvarchar(50),Summary nvarchar(100),AddingTime datetime,AlteringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_Reply(AutoId int auto_increment primary key,QuestionId int,ReplyingContent text,ReplyingTime datetime,ReplierName nvarchar(50),IsShielded bit,Ip nvarchar(20))");
						SqlArray.Add("create table MisaZo_ErrorLog(AutoId int identity(1,1) primary key,ErrorInfo nvarchar(2000),ErrorPageUrl nvarchar(200),OcceringTime datetime default(getdate()),ErrorIP nvarchar(50))");
						SqlArray.Add("create table MisaZo_SideView(AutoId int auto_increment primary key,ProId int,LargeViewPath nvarchar(100),SmallViewPath nvarchar(100),AddingTime datetime,AlteringTime datetime,SortingValue int,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_SubscriptionInfo(AutoId int auto_increment primary key,UserName nvarchar(50),Email nvarchar(100),AddingTime datetime,AlteringTime datetime,IsCanceled bit,BackRemarks nvarchar(200),Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_Supplier(AutoId int auto_increment primary key,SupplierName nvarchar(20),Site nvarchar(50),Address nvarchar(100),Email nvarchar(50),Tel nvarchar(20),CellPhone nvarchar(20),Contact nvarchar(50),Fax nvarchar(20),PostCode nvarchar(10),Remarks nvarchar(200),AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_VoteItem(AutoId int auto_increment primary key,ThemeId int,ItemContent nvarchar(100),VotingNum int,SortingValue int,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_VoteTheme(AutoId int auto_increment primary key,ThemeContent nvarchar(100),ThemeOpen bit,AddingTime datetime,AlteringTime datetime,SortingValue int,Languages nvarchar(20))");
						SqlArray.Add("create table MisaZo_ItemShortage(AutoId int auto_increment primary key,MemberId varchar(50),ProInNeedName varchar(50),ProPic varchar(100),NeedNum decimal,AddingTime datetime,Remarks varchar(200),Languages varchar(20))");
						SqlArray.Add("create table MisaZo_ThirdPartPayMode(AutoId int auto_increment primary key,PayModeName nvarchar(50),RelatingInfo nvarchar(500),LogoPath nvarchar(100),SmallLogoPath nvarchar(100),AddingTime datetime,AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20),IsOpen bit)");
							SqlArray.Add("Create Table MisaZo_SendMail(AutoId int Identity(1,1) Primary Key,Sender nvarchar(100),Receiver nvarchar(100),Title nvarchar(100),Content text,AddingTime smalldatetime,Languages nvarchar(20))");
						SqlArray.Add("Create Table MisaZo_SMS(AutoId int Identity(1,1) Primary Key,Account nvarchar(50),password  nvarchar(50),price decimal,ServiceUrl nvarchar(200),IsOpen bit)");
						SqlArray.Add("Create Table MisaZo_SmsSendList(AutoId int Identity(1,1) Primary Key,AccountId int,mobile int,Content nvarchar(500),SendTime datetime default(getdate()),Backinfo nvarchar(200))");
						SqlArray.Add("create table MisaZo_Invoice(AutoId int Identity(1,1) Primary Key,OrderId nvarchar(50),InvoiceId nvarchar(50),ObjectName nvarchar(100),Amount decimal,Address nvarchar(200),Tel nvarchar(50),ZipCode nvarchar(20),Fax nvarchar(20)),AddingTime datetime Default(getdate()),AlertingTime datetime Default(getdate()))"); 
						SqlArray.Add("create table MisaZo_Article(AutoId int identity(1,1) primary key,TypeId int,Title nvarchar(200),Content text,AddingTime datetime default(getdate()),AlertingTime datetime default(getdate()))");
						SqlArray.Add("create table MisaZo_ArticleType(AutoId int identity(1,1) primary key,TypeName nvarchar(100),IsOpen bit,AddingTime datetime default(getdate()),AlertingTime datetime default(getdate()))");
						// Foreign keys are added only after every create has run, because each one
						// names two tables that must already exist.
						SqlArray.Add("alter table MisaZo_Product add foreign key(AutoId) references MisaZo_SideView(ProId) on delete cascade on update cascade");
						SqlArray.Add("alter table MisaZo_Product add foreign key(AutoId) references MisaZo_ProComment(ProId) on delete cascade on update cascade");
						SqlArray.Add("alter table MisaZo_Product add foreign key(AutoId) references MisaZo_OrderDetails(ProId) on delete cascade on update cascade");
						SqlArray.Add("alter table MisaZo_Category add foreign key(AutoId) references MisaZo_Product(ParentId) on delete cascade on update cascade");
						SqlArray.Add("alter table MisaZo_Brand add foreign key(AutoId) references MisaZo_Product(BrandId) on delete cascade on update cascade");
						SqlArray.Add("alter table MisaZo_OrderStatus add foreign key(AutoId) references MisaZo_OrderInfo(OrderStatusId) on delete cascade on update cascade");
						SqlArray.Add("alter table MisaZo_VoteTheme add foreign key(AutoId) references MisaZo_VoteItem(ThemeId) on delete cascade on update cascade");
						SqlArray.Add("alter table MisaZo_HelpType add foreign key(AutoId) references MisaZo_HelpiIems(typeID) on delete cascade on update cascade");
						SqlArray.Add("alter table MisaZo_NavType add foreign key(AutoId) references MisaZo_NavItems(navID) on delete cascade on update cascade");
						SqlArray.Add("alter table MisaZo_Message add foreign key(AutoId) references MisaZo_Reply(QuestionId) on delete cascade on update cascade");
						SqlArray.Add("alter table MisaZo_OrderInfo add foreign key(AutoId) references MisaZo_OrderDetails(OrderAutoId) on delete cascade on update cascade");
						// The first statement that throws stops the loop. Tables created before it
						// remain, and control jumps to the catch.
						for(int i=0;i<SqlArray.Count;i++)
						{
							MySqlCommand comm=new MySqlCommand(SqlArray[i].ToString(),conn);
							comm.ExecuteNonQuery();
						}
						SqlArray.Clear();
						conn.Close();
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
					return false;
				}
			}
			else
			{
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
			try
			{
				// Any exception from building or opening the connection, such as a bad path or a
				// wrong password, turns into false.
				OleDbConnection conn=DbHelper.CreateAccessConn(Uid,Pwd,FilePathAndDbName);
				conn.Open();
				return true;
			}
			catch
			{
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
			try
			{
				// A false result covers every kind of failure, from an unreachable server to a bad
				// login or a missing database. The caller cannot tell them apart.
				SqlConnection conn=DbHelper.CreateMsSqlConn(DbIp,DbName,Uid,Pwd);
				conn.Open();
				return true;
			}
			catch
			{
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
			try
			{
				// As with SQL Server, the check is only whether Open succeeds. Every exception
				// maps to false.
				MySqlConnection conn=DbHelper.CreateMySqlConn(DbIp,DbName,Uid,Pwd);
				conn.Open();
				return true;
			}
			catch
			{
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
			string DropTableSql="declare @tname varchar(8000) set @tname=''"

				+ "select @tname = @tname + QUOTENAME(Name) + ',' from sysobjects where xtype='U'"

                + "select @tname='drop table ' + left(@tname,len(@tname)-1) exec(@tname)";
			SqlConnection conn=DbHelper.CreateMsSqlConn(DbIp,DbName,Uid,Pwd);
			SqlCommand comm=new SqlCommand(TableNumSqlStr,conn);
			conn.Open();
			// A count query always yields one row, so ExecuteScalar gives a value here even on an
			// empty database.
			int TableNum=MisaZo.Common.Util.ChangeStrToInt(comm.ExecuteScalar().ToString());
			conn.Close();
			// With no user tables the name list would stay empty, so the drop batch runs only when
			// the count is above zero. Either way the method returns true, so the caller goes on
			// to the create step.
			if(TableNum > 0)
			{
				SqlCommand comm2=new SqlCommand(DropTableSql,conn);
				conn.Open();
				int result=comm2.ExecuteNonQuery();
				conn.Close();
				return true;
			}
			else
			{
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
			string DropTableSql="drop tables ";
			MySqlConnection conn=DbHelper.CreateMySqlConn(DbIp,DbName,Uid,Pwd);
			MySqlDataAdapter da=new MySqlDataAdapter(TableNumSqlStr,conn);
			DataSet ds=new DataSet();
			conn.Open();
			da.Fill(ds);
			conn.Close();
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
				DataTable tblDatas=ds.Tables[0];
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
				MySqlCommand comm=new MySqlCommand(DropTableSql,conn);
				conn.Open();
				int result=comm.ExecuteNonQuery();
				conn.Close();
				return true;
			}
			else
			{
				return true;
			}
		}
	}
}
