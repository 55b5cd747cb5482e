using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Security;
using System.Security.Cryptography;
using System.Web;
using MisaZo.Common;
using MisaZo.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
	public partial class SqlServer:IDataProvider
	{
		#region 初始化数据库
		/// <summary>
		/// 安装系统数据库
		/// </summary>
		/// <returns>返回值</returns>
		public bool MsSqlInstall(string ConStr)
		{
			// The connection check runs before anything is dropped, so an unreachable server
			// leaves any existing tables untouched and the visitor sees a message instead of an
			// exception.
			if(!CheckMsSql(ConStr))
			{
				// Written straight into the current HTTP response, so this method needs an active
				// web request; outside one, HttpContext.Current is null and this line would throw.
				HttpContext.Current.Response.Write("Sql Server数据库连接失败!");
				return false;
			}
			// Old tables are dropped before any create statement runs, because each create table
			// below fails if a table of that name already exists. When dropping fails, nothing is
			// created and false is returned without writing a message.
			if(!DropMsSqlTable(ConStr)) return false; 
			SqlConnection sqlcon;
			string sqlstr;
			SqlCommand sqlcmd;
			// A separate connection from the one used in the check and the drop step. It is opened
			// just before execution and closed right after.
			sqlcon=new SqlConnection(ConStr);
			// Each table uses an int identity(1,1) primary key named AutoId, starting at 1 and
			// rising by 1. Other tables refer to rows through this value, for example ProId,
			// ParentId, BrandId and OrderAutoId.
			sqlstr ="create table MisaZo_Activity(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="Title nvarchar(100),";
			sqlstr+="Content Text,";
			// getdate() fills StartTime with the server's local time whenever an insert leaves the
			// column out. The same pattern applies to every AddingTime default below.
			sqlstr+="StartTime datetime default(getdate()),";
			sqlstr+="EndTime datetime,";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="BottomConsumeCost decimal,";
			// Most tables carry a Languages column, so one database can hold rows for several site
			// languages side by side.
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";

			// Statements are appended one after another with no blank line or separator between
			// them. The order of tables in this string is the order in which they are created.
			sqlstr+="create table MisaZo_AddressList(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="MemberId nvarchar(50),";
			sqlstr+="DeliveryAreaId int,";
			sqlstr+="Consignee nvarchar(50),";
			sqlstr+="ZipCode nvarchar(50),";
			sqlstr+="CellPhone nvarchar(50),";
			sqlstr+="Fax nvarchar(50),";
			sqlstr+="Tel nvarchar(50),";
			sqlstr+="Address nvarchar(200),";
			sqlstr+="Email nvarchar(50),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="Remarks nvarchar(200)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Advertisement(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="CatName nvarchar(50),";
			sqlstr+="Type Bit,";
			sqlstr+="Width nvarchar(50),";
			sqlstr+="Height nvarchar(50),";
			sqlstr+="Link nvarchar(100),";
			sqlstr+="PicPath nvarchar(100),";
			sqlstr+="SmallPicPath nvarchar(100),";
			sqlstr+="IsOpen Bit,";
			sqlstr+="SortingValue int,";
			sqlstr+="LinkText nvarchar(50),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Brand(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="[Name] nvarchar(100),";
			sqlstr+="BriefIntro Text,";
			sqlstr+="FirmSiteUrl nvarchar(100),";
			sqlstr+="SortingValue int,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="IsRecommended Bit,";
			sqlstr+="BrandPic nvarchar(100),";
			sqlstr+="SmallBrandPic nvarchar(100),";
			sqlstr+="DisplayMode Bit,";
			sqlstr+="Languages nvarchar(50)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Category(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="CatName nvarchar(50),";
			sqlstr+="ParentId nvarchar(50),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="SortingValue int,";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="IsPublished Bit,";
			sqlstr+="SelfAttribute Text,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			// This table has no AutoId or primary key, so nothing in the schema stops it from
			// holding more than one row per language.
			sqlstr+="create table MisaZo_Config(";
			sqlstr+="siteName nvarchar(50),";
			sqlstr+="title nvarchar(200),";
			sqlstr+="keywords Text,";
			sqlstr+="[description] Text,";
			sqlstr+="SiteDomain nvarchar(200),";
			sqlstr+="Address nvarchar(100),";
			sqlstr+="Postcode nvarchar(10),";
			sqlstr+="Contact nvarchar(20),";
			sqlstr+="OnlineChat nvarchar(200),";
			sqlstr+="companyName nvarchar(50),";
			sqlstr+="Tell nvarchar(20),";
			sqlstr+="Fax nvarchar(20),";
			sqlstr+="Email nvarchar(50),";
			sqlstr+="CellPhone nvarchar(20),";
			sqlstr+="Logo nvarchar(100),";
			sqlstr+="UrlIconPicPath nvarchar(200),";
			sqlstr+="InnerStatisticNum nvarchar(20),";
			sqlstr+="OuterStatisticCode Text,";
			sqlstr+="Notice Text,";
			sqlstr+="ClientCopyRight nvarchar(50),";
			sqlstr+="SitePollCode nvarchar(50),";
			sqlstr+="QQList nvarchar(100),";
			sqlstr+="MSNList nvarchar(100),";
			sqlstr+="ProNameLength int,";
			sqlstr+="CategoryNameLength int,";
			sqlstr+="ProPageSize int,";
			sqlstr+="ProRowNum int,";
			sqlstr+="CatPageSize int,";
			sqlstr+="CatRowNum int,";
			sqlstr+="DefaultUILanguage nvarchar(10),";
			sqlstr+="MessageBottomCharNum int,";
			sqlstr+="MessageFilteringWords nvarchar(100),";
			sqlstr+="CommentBottomCharNum int,";
			sqlstr+="CommentFilteringWords nvarchar(100),";
			sqlstr+="ShowingNewsNum int,";
			// Stored as an int, so the value per point can only be a whole number.
			sqlstr+="EqualRMBValPerPoint int,";
			sqlstr+="RegistrationAgreement Text,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			// Takes its shape from a consumption record, with member, order, sum and close reason
			// fields.
			sqlstr+="create table MisaZo_ConfigController(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="MemberId nvarchar(50),";
			sqlstr+="OrderId nvarchar(50),";
			sqlstr+="ConsumeSum decimal,";
			sqlstr+="OccuringTime datetime,";
			sqlstr+="CloseReason nvarchar(500),";
			sqlstr+="Languages nvarchar(50)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Coupon(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="SerialNum nvarchar(50),";
			sqlstr+="IsUsed Bit,";
			sqlstr+="StartTime datetime default(getdate()),";
			sqlstr+="EndTime datetime,";
			sqlstr+="FaceValue decimal,";
			sqlstr+="Balance decimal,";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="UserId nvarchar(50),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Currency(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="CurrencyName nvarchar(50),";
			sqlstr+="CurrencyMark nvarchar(50),";
			// Declared as int, so an exchange rate can hold only whole numbers. A rate such as 6.5
			// cannot be stored without rounding.
			sqlstr+="ExchangeRate int,";
			sqlstr+="SortingValue int,";
			sqlstr+="[Description] nvarchar(100),";
			sqlstr+="[BackRemarks] nvarchar(200),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_DeliveryArea(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="AreaName nvarchar(50),";
			sqlstr+="ShowStatus Bit,";
			sqlstr+="SortingValue int,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_DeliveryMode(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="DeliveryModeName nvarchar(50),";
			sqlstr+="StartingWeight int,";
			sqlstr+="PlusFeeWeight int,";
			sqlstr+="DefaultFee decimal,";
			sqlstr+="DefaultPlusFee decimal,";
			sqlstr+="AreaChargeConfig Text,";
			sqlstr+="SortingValue int,";
			sqlstr+="[Description] nvarchar(100),";
			sqlstr+="BackRemarks nvarchar(200),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="AvailableAreas Text,";
			sqlstr+="IsOpen Bit,";
			sqlstr+="DeliveryPic nvarchar(100),";
			sqlstr+="Languages nvarchar(20),";
			// The money type keeps four decimal places, while the plain decimal columns elsewhere
			// use SQL Server's default of decimal(18,0) and keep no fraction. For example, 12.5
			// stored in a plain decimal column is rounded to 13.
			sqlstr+="NoChargeConsumingNum money";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Department(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="DepName nvarchar(100),";
			sqlstr+="ParentDepId int,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="RightsList Text,";
			sqlstr+="Remarks nvarchar(200)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_DownInfo(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="FileId int,";
			sqlstr+="DownCount int,";
			sqlstr+="PageURL nvarchar(50),";
			sqlstr+="DownIP nvarchar(50),";
			sqlstr+="DownArea nvarchar(50),";
			sqlstr+="DownTime datetime";
			sqlstr+=")";
			sqlstr+="create table MisaZo_EmailConfig(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="Email nvarchar(100),";
			// The mail account password is stored in an nvarchar column as the application writes
			// it.
			sqlstr+="Pwd nvarchar(100),";
			sqlstr+="EmailCarbonCopy Text,";
			sqlstr+="SmtpServer nvarchar(50),";
			sqlstr+="PopServer nvarchar(50),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="IsOpen Bit,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_EmailTemplate(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="TemplateName nvarchar(50),";
			sqlstr+="TemplateContent Text,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="SymbolIntroduction Text,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_FriendLink(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="linkType Bit,";
			sqlstr+="linkText nvarchar(100),";
			sqlstr+="linkUrl nvarchar(100),";
			sqlstr+="PicPath nvarchar(100),";
			sqlstr+="LinkStatus Bit,";
			// Declared Bit, so this sorting value can only be 0 or 1.
			sqlstr+="SortingValue Bit,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Gift(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="GiftName nvarchar(50),";
			sqlstr+="[Description] Text,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="Quantity int,";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="SmallPicPath nvarchar(100),";
			sqlstr+="BigPicPath nvarchar(50),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_HelpItems(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="typeID int,";
			sqlstr+="Title nvarchar(100),";
			sqlstr+="Content Text,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_HelpType(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="TypeName nvarchar(100),";
			sqlstr+="SortingValue int,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_IPSqlConfig(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="IpToShield nvarchar(20),";
			sqlstr+="IsShielded Bit,";
			sqlstr+="ShieldStartTime datetime,";
			sqlstr+="ShieldEndTime datetime,";
			sqlstr+="ShieldReason nvarchar(50),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Language(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="LanguageName nvarchar(20),";
			sqlstr+="XMLFileName nvarchar(20),";
			sqlstr+="IsOpen Bit,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime";
			sqlstr+=")";
			sqlstr+="create table MisaZo_LoginLog(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="AccountId nvarchar(50),";
			sqlstr+="LogIp nvarchar(20),";
			sqlstr+="LogResult nvarchar(50),";
			sqlstr+="IsMember Bit,";
			sqlstr+="OccuringTime datetime,";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Member(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="MemberId nvarchar(50),"; 
			sqlstr+="FullName nvarchar(50),";
			// [Password] is bracketed so the column name is read as an identifier. The same is
			// done for [Name] and [Description] elsewhere.
			sqlstr+="[Password] nvarchar(50),";
			sqlstr+="PwdHint nvarchar(50),";
			sqlstr+="PwdHintAnswer nvarchar(50),";
			sqlstr+="Telephone nvarchar(20),";
			sqlstr+="CellPhone nvarchar(20),";
			sqlstr+="Fax nvarchar(20),";
			sqlstr+="Email nvarchar(100),";
			sqlstr+="Origin nvarchar(100),";
			sqlstr+="Sex Bit,";
			sqlstr+="Address nvarchar(200),";
			sqlstr+="ZipCode nvarchar(10),";
			sqlstr+="BirthDay datetime,";
			sqlstr+="QQ nvarchar(20),";
			sqlstr+="Msn nvarchar(50),";
			sqlstr+="OtherContactMethod nvarchar(100),";
			sqlstr+="CompanyName nvarchar(50),";
			sqlstr+="FirmContactMethod nvarchar(50),";
			sqlstr+="FirmIntroduction Text,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="LastLogingTime datetime,";
			sqlstr+="LoginNum int,";
			sqlstr+="Introduction nvarchar(200),";
			sqlstr+="RankId int,";
			sqlstr+="PointNum int,";
			sqlstr+="AccountBalance decimal,";
			sqlstr+="TotalConsumingSum decimal,";
			sqlstr+="RegIp nvarchar(20),";
			sqlstr+="RecommendManId nvarchar(20),";
			sqlstr+="IsVerified Bit,";
			sqlstr+="IsBanned Bit,";
			sqlstr+="BanPeriod int,";
			sqlstr+="BanTime datetime,";
			sqlstr+="BackRemarks nvarchar(200),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_MemberRank(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="RankName nvarchar(50),";
			sqlstr+="NeedPointsNum int,";
			sqlstr+="NeedConsumingMoney decimal,";
			sqlstr+="Discount int,";
			sqlstr+="RightsList Text,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="SortingValue int,";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			// Written in a different style from the other tables: it has an identity column but no
			// primary key. Its AddingTime is a smalldatetime with no default, so it is null unless
			// the insert supplies it.
			sqlstr+="create TABLE MisaZo_MemberCollection ";
			sqlstr+="([AutoId] [int] IDENTITY (1, 1) NOT NULL,";
			sqlstr+="[ProId] [int] NULL,";
			sqlstr+="[MemberId] [nvarchar] (50) ,";
			sqlstr+="[AddingTime] [smalldatetime] NULL,";
			sqlstr+="[Languages] [nvarchar] (20)";
			sqlstr+=") ";
			sqlstr+="create table MisaZo_Message(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="Title nvarchar(100),";
			sqlstr+="Content Text,";
			sqlstr+="MemberId nvarchar(100),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="IsChecked Bit,";
			sqlstr+="IsReplyed Bit,";
			sqlstr+="IsShielded Bit,";
			sqlstr+="IsAnonymous Bit,";
			sqlstr+="IsSubject Bit,";
			sqlstr+="RelatingQueryId int,";
			sqlstr+="ShieldReason nvarchar(50),";
			sqlstr+="Ip nvarchar(20),";
			sqlstr+="Languages nvarchar(20),";
			sqlstr+="Type nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_MessagesType(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="ThemeName nvarchar(50),";
			sqlstr+="Languages nvarchar(20),";
			sqlstr+="IsOpen Bit,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime";
			sqlstr+=")";
			sqlstr+="create table MisaZo_NavItems(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="navID int,";
			sqlstr+="Content Text,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="IsPublished Bit,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_NavType(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="NavName nvarchar(100),";
			sqlstr+="SortingValue int,";
			sqlstr+="UrlToNav nvarchar(100),";
			sqlstr+="IsPublished Bit,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_News(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="Title nvarchar(100),";
			sqlstr+="Content Text,";
			sqlstr+="ViewNumber int,";
			sqlstr+="SortingValue int,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="Publisher nvarchar(50),";
			sqlstr+="Origin nvarchar(50),";
			sqlstr+="IsPublished Bit,";
			sqlstr+="IsTop Bit,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_OperationLog(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="TableName nvarchar(50),";
			sqlstr+="PKFieldValue nvarchar(50),";
			sqlstr+="OperatorType nvarchar(50),";
			sqlstr+="AccountId nvarchar(50),";
			sqlstr+="OccuringTime datetime,";
			sqlstr+="OperatorIp nvarchar(20),";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="PKIsInt Bit,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Operator(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="AccountId nvarchar(50),";
			sqlstr+="[Password] nvarchar(100),";
			sqlstr+="[Name] nvarchar(50),";
			sqlstr+="Email nvarchar(50),";
			sqlstr+="CellPhone nvarchar(20),";
			sqlstr+="RightsList nvarchar(1000),";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="IsBanned Bit,";
			sqlstr+="DepId int";
			sqlstr+=")";
			sqlstr+="create table MisaZo_OrderDetails(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="OrderAutoId int,";
			sqlstr+="ProId int,";
			sqlstr+="ItemNum int,";
			sqlstr+="IsBuyByPoint Bit,";
			sqlstr+="FinalSum decimal,";
			sqlstr+="IsWithGift Bit,";
			sqlstr+="GiftId int,";
			sqlstr+="BackRemarks nvarchar(200),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_OrderInfo(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="OrderId nvarchar(50),";
			sqlstr+="PICode nvarchar(50),";
			sqlstr+="MemberId nvarchar(50),";
			sqlstr+="TotalCost decimal,";
			sqlstr+="ReceiveSum decimal,";
			sqlstr+="MemberRemarks nvarchar(200),";
			sqlstr+="PayModeId int,";
			sqlstr+="ShipingModeId int,";
			sqlstr+="OrderStatusId int,";
			sqlstr+="IsCanceled Bit default(0),";
			sqlstr+="DeliveryTime datetime,";
			sqlstr+="DeliveryManId int,";
			sqlstr+="ConsigneeName nvarchar(50),";
			sqlstr+="Address nvarchar(100),";
			sqlstr+="ZipCode nvarchar(20),";
			sqlstr+="Telephone nvarchar(20),";
			sqlstr+="CellPhone nvarchar(20),";
			sqlstr+="Fax nvarchar(20),";
			sqlstr+="Email nvarchar(50),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="BackRemarks nvarchar(200),";
			sqlstr+="ExpressBillCode nvarchar(50),";
			sqlstr+="PaidFlag Bit,";
			sqlstr+="Languages nvarchar(20),";
			// Only new orders get 0 here by default; the column accepts null when a value is set
			// explicitly.
			sqlstr+="PointHandled Bit default(0)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_OrderStatus(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="StatusName nvarchar(50),";
			sqlstr+="SortingValue int,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="BackRemarks nvarchar(200),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_PaymentMode(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="PaymentModeName nvarchar(50),";
			sqlstr+="AccountId nvarchar(50),";
			sqlstr+="Payee nvarchar(50),";
			sqlstr+="BankName nvarchar(50),";
			sqlstr+="BankLogo nvarchar(100),";
			sqlstr+="SmallBankLogo nvarchar(100),";
			sqlstr+="SortingValue int,";
			sqlstr+="PaymentModeDetails Text,";
			sqlstr+="BackRemarks nvarchar(200),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="IsOpen Bit,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_PayRecord(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="PayModeName nvarchar(50),";
			sqlstr+="DepositNum decimal,";
			sqlstr+="CurrencyName nvarchar(50),";
			sqlstr+="ValueInRMB decimal,";
			sqlstr+="MemberId nvarchar(50),";
			sqlstr+="DepositingTime datetime,";
			sqlstr+="BackRemarks nvarchar(200),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_PicSize(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="ThumbnailWidth nvarchar(20),";
			sqlstr+="ThumbnailHeight nvarchar(20),";
			sqlstr+="ProSideViewWidth nvarchar(20),";
			sqlstr+="ProSideViewHeight nvarchar(20),";
			sqlstr+="ProBigPicWidth nvarchar(20),";
			sqlstr+="ProBigPicHeight nvarchar(20),";
			sqlstr+="ProSmallPicWidth nvarchar(20),";
			sqlstr+="ProSmallPicHeight nvarchar(20),";
			sqlstr+="AutoAdaptation Bit,";
			sqlstr+="BrandPicWidth nvarchar(20),";
			sqlstr+="BrandPicHeight nvarchar(20),";
			sqlstr+="FLPicWidth nvarchar(20),";
			sqlstr+="FLPicHeight nvarchar(20),";
			sqlstr+="LogoWidth nvarchar(20),";
			sqlstr+="LogoHeight nvarchar(20),";
			sqlstr+="DeliveryPicWidth nvarchar(20),";
			sqlstr+="DeliveryPicHeight nvarchar(20),";
			// The only Languages column declared as varchar instead of nvarchar.
			sqlstr+="Languages varchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_PicWaterMark(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="PicPath nvarchar(100),";
			sqlstr+="MarkType Bit,";
			sqlstr+="TextInfo nvarchar(50),";
			sqlstr+="IsBlod Bit,";
			sqlstr+="WaterMarkColor nvarchar(20),";
			sqlstr+="FontFamily nvarchar(50),";
			sqlstr+="FontSize nvarchar(20),";
			sqlstr+="ShadowColor nvarchar(20),";
			sqlstr+="ShowLocation nvarchar(50),";
			sqlstr+="Transparency int,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_ProComment(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="ProId int,";
			sqlstr+="Title nvarchar(50),";
			sqlstr+="Content Text,";
			sqlstr+="IsChecked Bit,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="IsShielded Bit,";
			sqlstr+="ShieldReason nvarchar(50),";
			sqlstr+="IsReplied Bit,";
			sqlstr+="ReplyingContent nvarchar(200),";
			sqlstr+="ReplyingTime datetime,";
			sqlstr+="ReplierName nvarchar(50),";
			sqlstr+="Email nvarchar(100),";
			sqlstr+="Ip nvarchar(20),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Product(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="ProCode nvarchar(50),";
			sqlstr+="ProName nvarchar(50),";
			sqlstr+="ParentId int,";
			sqlstr+="BrandId int,";
			sqlstr+="ProviderId int,";
			sqlstr+="StockNumber int,";
			sqlstr+="Unit nvarchar(50),";
			sqlstr+="CostPrice decimal,";
			sqlstr+="MarketPrice decimal,";
			sqlstr+="SpecialPrice decimal,";
			sqlstr+="Discount int,";
			sqlstr+="PointsCost int,";
			sqlstr+="PointsDonation int,";
			sqlstr+="KeyWords nvarchar(100),";
			sqlstr+="SpecialBeginTime datetime,";
			sqlstr+="SpecialEndTime datetime,";
			sqlstr+="[Description] Text,";
			sqlstr+="IsVirtual Bit,";
			sqlstr+="IsNew Bit,";
			sqlstr+="IsRecommended Bit,";
			sqlstr+="IsHot Bit,";
			sqlstr+="IsSpecial Bit,";
			sqlstr+="IsRolling Bit,";
			sqlstr+="IsPublished Bit,";
			// BigPicPath and SmallPicPath are declared Bit here, so they can store only 0 or 1,
			// not a path string.
			sqlstr+="BigPicPath Bit,";
			sqlstr+="SmallPicPath Bit,";
			sqlstr+="CostomAttribute nvarchar(200),";
			sqlstr+="SortingValue int,";
			sqlstr+="ClickNum int,";
			sqlstr+="SellNum int,";
			sqlstr+="BrowseRights nvarchar(100),";
			sqlstr+="RelatingProducts nvarchar(50),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="InDefaultPage Bit,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			// Like the settings table, this has no key column, and a row is told apart only by its
			// Languages value.
			sqlstr+="create table MisaZo_ProInitialData(";
			sqlstr+="BuyNumber int,";
			sqlstr+="ShowBuyNumber Bit,";
			sqlstr+="ClickNumber int,";
			sqlstr+="ShowClickNumber Bit,";
			sqlstr+="DonatePoint int,";
			sqlstr+="IsDonatePoint Bit,";
			sqlstr+="DeductPoint int,";
			sqlstr+="IsDeductPoint Bit,";
			sqlstr+="StockAlertNum int,";
			sqlstr+="PricesCalculationType Bit,";
			sqlstr+="MarketPrice decimal,";
			sqlstr+="ShowSelfPrice Bit,";
			sqlstr+="ShowMarketPrice Bit,";
			sqlstr+="ShowProAmount Bit,";
			sqlstr+="ShowProWeight Bit,";
			sqlstr+="ShowProPoint Bit,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_PromotionMessage(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="Title nvarchar(100),";
			sqlstr+="Content Text,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="IsPublished Bit,";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="SortingValue int,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_ProUnit(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="UnitName nvarchar(50),";
			sqlstr+="Summary nvarchar(100),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Reply(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="QuestionId int,";
			sqlstr+="ReplyingContent Text,";
			sqlstr+="ReplyingTime datetime default(getdate()),";
			sqlstr+="ReplierName nvarchar(50),";
			sqlstr+="IsShielded Bit,";
			sqlstr+="Ip nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_SideView(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="ProId int,";
			sqlstr+="LargeViewPath nvarchar(100),";
			sqlstr+="SmallViewPath nvarchar(100),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="SortingValue int,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_SubscriptionInfo(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="UserName nvarchar(50),";
			sqlstr+="Email nvarchar(100),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="IsCanceled Bit,";
			sqlstr+="BackRemarks nvarchar(200),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_Supplier(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="SupplierName nvarchar(20),";
			sqlstr+="Site nvarchar(50),";
			sqlstr+="Address nvarchar(100),";
			sqlstr+="Email nvarchar(50),";
			sqlstr+="Tel nvarchar(20),";
			sqlstr+="CellPhone nvarchar(20),";
			sqlstr+="Contact nvarchar(50),";
			sqlstr+="Fax nvarchar(20),";
			sqlstr+="PostCode nvarchar(10),";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_VoteItem(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="ThemeId int,";
			sqlstr+="ItemContent nvarchar(100),";
			sqlstr+="VotingNum int,";
			sqlstr+="SortingValue int,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_VoteTheme(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="ThemeContent nvarchar(100),";
			sqlstr+="ThemeOpen Bit,";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="SortingValue int,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_ItemShortage(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="MemberId nvarchar(50),";
			sqlstr+="ProInNeedName nvarchar(50),";
			sqlstr+="ProPic nvarchar(100),";
			sqlstr+="NeedNum decimal,";
			// No default is set, so AddingTime stays null unless the insert supplies it.
			sqlstr+="AddingTime datetime,";
			sqlstr+="Remarks nvarchar(200),";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";
			sqlstr+="create table MisaZo_ThirdPartPayMode(";
			sqlstr+="AutoId int identity(1,1) primary key,";
			sqlstr+="PayModeName nvarchar(50),";
			sqlstr+="RelatingInfo nvarchar(500),";
			sqlstr+="LogoPath nvarchar(100),";
			sqlstr+="SmallLogoPath nvarchar(100),";
			sqlstr+="AddingTime datetime default(getdate()),";
			sqlstr+="AlteringTime datetime,";
			sqlstr+="BackRemarks nvarchar(200),";
			sqlstr+="Languages nvarchar(20),";
			sqlstr+="IsOpen Bit";
			sqlstr+=")";
			// This is the last table created in the batch. Every constraint statement after it
			// relies on all the tables above existing.
			sqlstr+="Create Table MisaZo_SendMail(";
			sqlstr+="AutoId int Identity(1,1) Primary Key,";
			sqlstr+="Sender nvarchar(100),";
			sqlstr+="Receiver nvarchar(100),";
			sqlstr+="Title nvarchar(100),";
			sqlstr+="Content Text,";
			// smalldatetime is accurate only to the minute and covers 1900 to 2079.
			sqlstr+="AddingTime smalldatetime,";
			sqlstr+="Languages nvarchar(20)";
			sqlstr+=")";


			// The alter table statements come after every create table in the same batch, because
			// each one refers to tables that must already exist when it runs.
			sqlstr+="alter table MisaZo_Product add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_SideView(ProId)";

			sqlstr+="alter table MisaZo_Product add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_ProComment(ProId)";

			sqlstr+="alter table MisaZo_Product add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_OrderDetails(ProId)";

			sqlstr+="alter table MisaZo_Category add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_Product(ParentId)";

			sqlstr+="alter table MisaZo_Brand add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_Product(BrandId)";

			sqlstr+="alter table MisaZo_OrderStatus add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_OrderInfo(OrderStatusId)";

			sqlstr+="alter table MisaZo_VoteTheme add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_VoteItem(ThemeId)";

			sqlstr+="alter table MisaZo_HelpType add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_HelpiIems(typeID)";

			sqlstr+="alter table MisaZo_NavType add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_NavItems(navID)";

			sqlstr+="alter table MisaZo_Message add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_Reply(QuestionId)";

			sqlstr+="alter table MisaZo_OrderInfo add ";
			sqlstr+="constraint AutoId foreign key references MisaZo_OrderDetails(OrderAutoId)";

			// Every statement above is joined into one string and sent as a single batch. T-SQL
			// accepts statements placed back to back without a separator, so the closing ")" of
			// one create table may run straight into the next "create table". A statement that
			// fails in the batch raises a SqlException out of this method rather than returning
			// false.
			sqlcmd=new SqlCommand(sqlstr,sqlcon);
			// The connection is opened only after the whole command text is built, so no
			// connection is held while the string is assembled.
			sqlcon.Open();
			// The row count from a DDL batch carries no useful information, and only completion of
			// the call matters. Success is reported by returning true after it.
			int i=sqlcmd.ExecuteNonQuery();
			sqlcon.Close();
			return true;
		}
		#endregion
	}
}
