/*
 * Installs the shop's MySQL schema. MySqlInstall first checks that the connection string opens,
 * then drops every table in the target database, then creates the MisaZo_ tables one statement at
 * a time on a single connection. These three steps must run in that order, and each opens its own
 * connection from the same string; they share no other state. A SQL Server table-drop routine and
 * a SQL Server connection check follow the same pattern. A failure while creating tables is
 * reported by writing a fixed message to the current HTTP response and ending it, so an install is
 * expected to run inside an ASP.NET request.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using MisaZo.Common;
using MySql.Data.MySqlClient;
using System.Text;
using System.Collections;


namespace MisaZo.Data
{
   public partial class SqlServer : IDataProvider
   {
       private StringBuilder builder = new StringBuilder();
       private StringBuilder sql = new StringBuilder();
       private StringBuilder sqlBuilder = new StringBuilder();
       /// <summary>
       /// 数据访问类
       /// </summary>
       private SqlHelper helper = new SqlHelper();
       private string catidString = string.Empty;
       /// <summary>
       /// Returns true only after the connection check passes, the drop step returns, and every
       /// create statement has run. A failed connection check returns false with nothing changed.
       /// ConStr must select a MySQL database, because both the drop and the create steps act on
       /// whatever database it names.
       /// </summary>
       public bool MySqlInstall(string ConStr)
       {
           // CheckMySql opens a separate connection just to prove the string works. On false,
           // nothing is dropped or created.
           if (MisaZo.Data.SqlServer.CheckMySql(ConStr))
           {
               // DropMySqlTable returns true on both of its paths and reports trouble by throwing.
               // This call sits outside the try below, so such an exception leaves this method
               // instead of producing the response message.
               if (DropMySqlTable(ConStr))
               {
                   #region MySql安装

                   try
                   {
                       // One connection is opened here and reused for every create statement in
                       // the loop.
                       MySqlConnection myConnection = new MySqlConnection(ConStr);
                       myConnection.Open();
                       // The statements run in the order they are added.
                       System.Collections.ArrayList SqlString = new System.Collections.ArrayList();

                       // In MySQL, nvarchar is the national varchar type, stored in utf8, and Bit
                       // is BIT(1), which holds 0 or 1. Every table with an AutoId gets an
                       // auto_increment integer key, starting from 1 in a fresh table.
                       SqlString.Add("create table MisaZo_Activity(AutoId int auto_increment primary key,Title nvarchar(100),Content Text,StartTime datetime,EndTime datetime,Remarks nvarchar(200),BottomConsumeCost decimal,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_AddressList(AutoId int auto_increment primary key,MemberId nvarchar(50),DeliveryAreaId int,Consignee nvarchar(50),ZipCode nvarchar(50),CellPhone nvarchar(50),Fax nvarchar(50),Tel nvarchar(50),Address nvarchar(200),Email nvarchar(50),AddingTime datetime,AlteringTime datetime,Remarks nvarchar(200))");
                       SqlString.Add("create table MisaZo_Advertisement(AutoId int auto_increment primary key,CatName nvarchar(50),Type Bit,Width nvarchar(50),Height nvarchar(50),Link nvarchar(100),PicPath nvarchar(100),SmallPicPath nvarchar(100),IsOpen Bit,SortingValue int,LinkText nvarchar(50),Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_Brand(AutoId int auto_increment primary key,Name nvarchar(100),BriefIntro Text,FirmSiteUrl nvarchar(100),SortingValue int,AddingTime datetime,AlteringTime datetime,IsRecommended Bit,BrandPic nvarchar(100),SmallBrandPic nvarchar(100),DisplayMode Bit,Languages nvarchar(50))");
                       SqlString.Add("create table MisaZo_Category(AutoId int auto_increment primary key,CatName nvarchar(50),ParentId nvarchar(50),AddingTime datetime,AlteringTime datetime,SortingValue int,Remarks nvarchar(200),IsPublished Bit,SelfAttribute Text,Languages nvarchar(20))");
                       // This table and MisaZo_ProInitialData have no AutoId key. They are
                       // created as single settings tables with no primary key.
                       SqlString.Add("create table MisaZo_Config(siteName nvarchar(50),title nvarchar(200),keywords Text,description Text,SiteDomain nvarchar(200),Address nvarchar(100),Postcode nvarchar(10),Contact nvarchar(20),OnlineChat nvarchar(200),companyName nvarchar(50),Tell nvarchar(20),Fax nvarchar(20),Email nvarchar(50),CellPhone nvarchar(20),Logo nvarchar(100),UrlIconPicPath nvarchar(200),InnerStatisticNum nvarchar(20),OuterStatisticCode Text,Notice Text,ClientCopyRight nvarchar(50),SitePollCode nvarchar(50),QQList nvarchar(100),MSNList nvarchar(100),ProNameLength int,CategoryNameLength int,ProPageSize int,ProRowNum int,CatPageSize int,CatRowNum int,DefaultUILanguage nvarchar(10),MessageBottomCharNum int,MessageFilteringWords nvarchar(100),CommentBottomCharNum int,CommentFilteringWords nvarchar(100),ShowingNewsNum int,EqualRMBValPerPoint int,RegistrationAgreement Text,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_ConfigController(AutoId int auto_increment primary key,MemberId nvarchar(50),OrderId nvarchar(50),ConsumeSum decimal,OccuringTime datetime,CloseReason nvarchar(500),Languages nvarchar(50))");
                       SqlString.Add("create table MisaZo_Coupon(AutoId int auto_increment primary key,SerialNum nvarchar(50),IsUsed Bit,StartTime datetime,EndTime datetime,FaceValue decimal,Balance decimal,Remarks nvarchar(200),UserId nvarchar(50),Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_Currency(AutoId int auto_increment primary key,CurrencyName nvarchar(50),CurrencyMark nvarchar(50),ExchangeRate int,SortingValue int,Description nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_DeliveryArea(AutoId int auto_increment primary key,AreaName nvarchar(50),ShowStatus Bit,SortingValue int,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_DeliveryMode(AutoId int auto_increment primary key,DeliveryModeName nvarchar(50),StartingWeight int,PlusFeeWeight int,DefaultFee decimal,DefaultPlusFee decimal,AreaChargeConfig Text,SortingValue int,Description nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,AvailableAreas Text,IsOpen Bit,DeliveryPic nvarchar(100),Languages nvarchar(20),NoChargeConsumingNum decimal)");
                       SqlString.Add("create table MisaZo_Department(AutoId int auto_increment primary key,DepName nvarchar(100),ParentDepId int,AddingTime datetime,AlteringTime datetime,RightsList Text,Remarks nvarchar(200))");
                       SqlString.Add("create table MisaZo_DownInfo(AutoId int auto_increment primary key,FileId int,DownCount int,PageURL nvarchar(50),DownIP nvarchar(50),DownArea nvarchar(50),DownTime datetime)");
                       SqlString.Add("create table MisaZo_EmailConfig(AutoId int auto_increment primary key,Email nvarchar(100),Pwd nvarchar(100),EmailCarbonCopy Text,SmtpServer nvarchar(50),PopServer nvarchar(50),AddingTime datetime,AlteringTime datetime,IsOpen Bit,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_EmailTemplate(AutoId int auto_increment primary key,TemplateName nvarchar(50),TemplateContent Text,AddingTime datetime,AlteringTime datetime,SymbolIntroduction Text,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_FriendLink(AutoId int auto_increment primary key,linkType Bit,linkText nvarchar(100),linkUrl nvarchar(100),PicPath nvarchar(100),LinkStatus Bit,SortingValue int,AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_Gift(AutoId int auto_increment primary key,GiftName nvarchar(50),Description Text,AddingTime datetime,AlteringTime datetime,Quantity int,Remarks nvarchar(200),SmallPicPath nvarchar(100),BigPicPath nvarchar(50),Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_HelpItems(AutoId int auto_increment primary key,typeID int,Title nvarchar(100),Content Text,AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_HelpType(AutoId int auto_increment primary key,TypeName nvarchar(100),SortingValue int,Languages nvarchar(20))");
                       SqlString.Add(" create table MisaZo_IPSqlConfig(AutoId int auto_increment primary key,IpToShield nvarchar(20),IsShielded Bit,ShieldStartTime datetime,ShieldEndTime datetime,ShieldReason nvarchar(50),Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_Language(AutoId int auto_increment primary key,LanguageName nvarchar(20),XMLFileName nvarchar(20),IsOpen Bit,AddingTime datetime,AlteringTime datetime)");
                       SqlString.Add("create table MisaZo_LoginLog(AutoId int auto_increment primary key,AccountId nvarchar(50),LogIp nvarchar(20),LogResult nvarchar(50),IsMember Bit,OccuringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))");
                       // Member rows carry the balance, points and rank figures as plain columns.
                       // The link to MisaZo_MemberRank is only the RankId value stored here.
                       SqlString.Add("create table MisaZo_Member(AutoId int auto_increment primary key,MemberId nvarchar(50),FullName nvarchar(50),Password nvarchar(50),PwdHint nvarchar(50),PwdHintAnswer nvarchar(50),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(100),Origin nvarchar(100),Sex Bit,Address nvarchar(200),ZipCode nvarchar(10),BirthDay datetime,QQ nvarchar(20),Msn nvarchar(50),OtherContactMethod nvarchar(100),CompanyName nvarchar(50),FirmContactMethod nvarchar(50),FirmIntroduction Text,AddingTime datetime,AlteringTime datetime,LastLogingTime datetime,LoginNum int,Introduction nvarchar(200),RankId int,PointNum int,AccountBalance decimal,TotalConsumingSum decimal,RegIp nvarchar(20),RecommendManId nvarchar(20),IsVerified Bit,IsBanned Bit,BanPeriod int,BanTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_MemberRank(AutoId int auto_increment primary key,RankName nvarchar(50),NeedPointsNum int,NeedConsumingMoney decimal,Discount int,RightsList Text,AddingTime datetime,AlteringTime datetime,SortingValue int,Remarks nvarchar(200),Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_MemberCollection(AutoId int auto_increment primary key,ProId int,MemberId nvarchar(50),AddingTime datetime,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_Message(AutoId int auto_increment primary key,Title nvarchar(100),Content Text,MemberId nvarchar(100),AddingTime datetime,AlteringTime datetime,IsChecked Bit,IsReplyed Bit,IsShielded Bit,IsAnonymous Bit,IsSubject Bit,RelatingQueryId int,ShieldReason nvarchar(50),Ip nvarchar(20),Languages nvarchar(20),Type nvarchar(20))");
                       SqlString.Add("create table MisaZo_MessagesType(AutoId int auto_increment primary key,ThemeName nvarchar(50),Languages nvarchar(20),IsOpen Bit,AddingTime datetime,AlteringTime datetime)");
                       SqlString.Add("create table MisaZo_NavItems(AutoId int auto_increment primary key,navID int,Content Text,AddingTime datetime,AlteringTime datetime,IsPublished Bit,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_NavType(AutoId int auto_increment primary key,NavName nvarchar(100),SortingValue int,UrlToNav nvarchar(100),IsPublished Bit,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_News(AutoId int auto_increment primary key,Title nvarchar(100),Content Text,ViewNumber int,SortingValue int,AddingTime datetime,AlteringTime datetime,Publisher nvarchar(50),Origin nvarchar(50),IsPublished Bit,IsTop Bit,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_OperationLog(AutoId int auto_increment primary key,TableName nvarchar(50),PKFieldValue nvarchar(50),OperatorType nvarchar(50),AccountId nvarchar(50),OccuringTime datetime,OperatorIp nvarchar(20),Remarks nvarchar(200),PKIsInt Bit,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_Operator(AutoId int auto_increment primary key,AccountId nvarchar(50),Password nvarchar(100),Name nvarchar(50),Email nvarchar(50),CellPhone nvarchar(20),RightsList nvarchar(1000),Remarks nvarchar(200),AddingTime datetime,AlteringTime datetime,IsBanned Bit,DepId int)");
                       SqlString.Add("create table MisaZo_OrderDetails(AutoId int auto_increment primary key,OrderAutoId int,ProId int,ItemNum int,IsBuyByPoint Bit,FinalSum decimal,IsWithGift Bit,GiftId int,BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
                       // PointHandled and IsCanceled are the only columns given a default value (0).
                       // Rows inserted without them start as not handled and not cancelled.
                       SqlString.Add("create table MisaZo_OrderInfo(AutoId int auto_increment primary key,OrderId nvarchar(50),PICode nvarchar(50),MemberId nvarchar(50),TotalCost decimal,ReceiveSum decimal,MemberRemarks nvarchar(200),PayModeId int,ShipingModeId int,OrderStatusId int,IsCanceled Bit default(0),DeliveryTime datetime,DeliveryManId int,ConsigneeName nvarchar(50),Address nvarchar(100),ZipCode nvarchar(20),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(50),AddingTime datetime,AlteringTime datetime,BackRemarks nvarchar(200),ExpressBillCode nvarchar(50),PaidFlag Bit,Languages nvarchar(20),PointHandled Bit default(0))");
                       SqlString.Add("create table MisaZo_OrderStatus(AutoId int auto_increment primary key,StatusName nvarchar(50),SortingValue int,AddingTime datetime,AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_PaymentMode(AutoId int auto_increment primary key,PaymentModeName nvarchar(50),AccountId nvarchar(50),Payee nvarchar(50),BankName nvarchar(50),BankLogo nvarchar(100),SmallBankLogo nvarchar(100),SortingValue int,PaymentModeDetails Text,BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,IsOpen Bit,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_PayRecord(AutoId int auto_increment primary key,PayModeName nvarchar(50),DepositNum decimal,CurrencyName nvarchar(50),ValueInRMB decimal,MemberId nvarchar(50),DepositingTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_PicSize(AutoId int auto_increment primary key,ThumbnailWidth nvarchar(20),ThumbnailHeight nvarchar(20),ProSideViewWidth nvarchar(20),ProSideViewHeight nvarchar(20),ProBigPicWidth nvarchar(20),ProBigPicHeight nvarchar(20),ProSmallPicWidth nvarchar(20),ProSmallPicHeight nvarchar(20),AutoAdaptation Bit,BrandPicWidth nvarchar(20),BrandPicHeight nvarchar(20),FLPicWidth nvarchar(20),FLPicHeight nvarchar(20),LogoWidth nvarchar(20),LogoHeight nvarchar(20),DeliveryPicWidth nvarchar(20),DeliveryPicHeight nvarchar(20),Languages varchar(20))");
                       SqlString.Add("create table MisaZo_PicWaterMark(AutoId int auto_increment primary key,PicPath nvarchar(100),MarkType Bit,TextInfo nvarchar(50),IsBlod Bit,WaterMarkColor nvarchar(20),FontFamily nvarchar(50),FontSize nvarchar(20),ShadowColor nvarchar(20),ShowLocation nvarchar(50),Transparency int,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_ProComment(AutoId int auto_increment primary key,ProId int,Title nvarchar(50),Content Text,IsChecked Bit,AddingTime datetime,AlteringTime datetime,IsShielded Bit,ShieldReason nvarchar(50),IsReplied Bit,ReplyingContent nvarchar(200),ReplyingTime datetime,ReplierName nvarchar(50),Email nvarchar(100),Ip nvarchar(20),Languages nvarchar(20))");
                       // CostPrice, MarketPrice and SpecialPrice are the only columns declared as
                       // decimal(18,2). A bare decimal elsewhere takes MySQL's default of
                       // decimal(10,0), which stores whole numbers.
                       SqlString.Add("create table MisaZo_Product(AutoId int auto_increment primary key,ProCode nvarchar(50),ProName nvarchar(50),ParentId int,BrandId int,ProviderId int,StockNumber int,Unit nvarchar(50),CostPrice decimal(18,2),MarketPrice decimal(18,2),SpecialPrice decimal(18,2),Discount int,PointsCost int,PointsDonation int,KeyWords nvarchar(100),SpecialBeginTime datetime,SpecialEndTime datetime,Description Text,IsVirtual Bit,IsNew Bit,IsRecommended Bit,IsHot Bit,IsSpecial Bit,IsRolling Bit,IsPublished Bit,BigPicPath nvarchar(100),SmallPicPath nvarchar(100),CostomAttribute nvarchar(200),SortingValue int,ClickNum int,SellNum int,BrowseRights nvarchar(100),RelatingProducts nvarchar(50),AddingTime datetime,AlteringTime datetime,Remarks nvarchar(200),InDefaultPage Bit,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_ProInitialData(BuyNumber int,ShowBuyNumber Bit,ClickNumber int,ShowClickNumber Bit,DonatePoint int,IsDonatePoint Bit,DeductPoint int,IsDeductPoint Bit,StockAlertNum int,PricesCalculationType Bit,MarketPrice decimal,ShowSelfPrice Bit,ShowMarketPrice Bit,ShowProAmount Bit,ShowProWeight Bit,ShowProPoint Bit,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_PromotionMessage(AutoId int auto_increment primary key,Title nvarchar(100),Content Text,AddingTime datetime,AlteringTime datetime,IsPublished Bit,Remarks nvarchar(200),SortingValue int,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_ProUnit(AutoId int auto_increment primary key,UnitName nvarchar(50),Summary nvarchar(100),AddingTime datetime,AlteringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_Reply(AutoId int auto_increment primary key,QuestionId int,ReplyingContent Text,ReplyingTime datetime,ReplierName nvarchar(50),IsShielded Bit,Ip nvarchar(20))");
                       SqlString.Add("create table MisaZo_SideView(AutoId int auto_increment primary key,ProId int,LargeViewPath nvarchar(100),SmallViewPath nvarchar(100),AddingTime datetime,AlteringTime datetime,SortingValue int,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_SubscriptionInfo(AutoId int auto_increment primary key,UserName nvarchar(50),Email nvarchar(100),AddingTime datetime,AlteringTime datetime,IsCanceled Bit,BackRemarks nvarchar(200),Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_Supplier(AutoId int auto_increment primary key,SupplierName nvarchar(20),Site nvarchar(50),Address nvarchar(100),Email nvarchar(50),Tel nvarchar(20),CellPhone nvarchar(20),Contact nvarchar(50),Fax nvarchar(20),PostCode nvarchar(10),Remarks nvarchar(200),AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_VoteItem(AutoId int auto_increment primary key,ThemeId int,ItemContent nvarchar(100),VotingNum int,SortingValue int,Languages nvarchar(20))");
                       SqlString.Add("create table MisaZo_VoteTheme(AutoId int auto_increment primary key,ThemeContent nvarchar(100),ThemeOpen Bit,AddingTime datetime,AlteringTime datetime,SortingValue int,Languages nvarchar(20))");
                       // This table is declared with varchar rather than nvarchar for its text
                       // columns. That type uses the table's default character set instead of
                       // MySQL's national one.
                       SqlString.Add("create table MisaZo_ItemShortage(AutoId int auto_increment primary key,MemberId varchar(50),ProInNeedName varchar(50),ProPic varchar(100),NeedNum decimal,AddingTime datetime,Remarks varchar(200),Languages varchar(20))");
                       SqlString.Add("create table MisaZo_ThirdPartPayMode(AutoId int auto_increment primary key,PayModeName nvarchar(50),RelatingInfo nvarchar(500),LogoPath nvarchar(100),SmallLogoPath nvarchar(100),AddingTime datetime,AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20),IsOpen Bit)");
                       SqlString.Add("Create Table MisaZo_SendMail(AutoId int auto_increment primary key,Sender nvarchar(100),Receiver nvarchar(100),Title nvarchar(100),Content Text,AddingTime datetime,Languages nvarchar(20))");
                       // No foreign keys, as in DbInstall: the shop writes rows that a key would refuse,
                       // such as products with BrandId 0 and new orders with OrderStatusId -1.

                       for (int i = 0; i < SqlString.Count; i++)
                       {
                           // Each statement runs on its own command, in list order. If one throws,
                           // the loop stops and control goes to the catch. Tables created before
                           // it remain, because MySQL commits each create table at once and no
                           // transaction is used here.
                           MySqlCommand myCommand = new MySqlCommand(SqlString[i].ToString(), myConnection);
                           myCommand.ExecuteNonQuery();
                       }
                       // Reaching this point means every create statement ran, so the list is
                       // cleared and the connection closed before reporting success.
                       SqlString.Clear();
                       myConnection.Close();


                       return true;
                   }
                   catch
                   {
                       // Any exception from opening the connection or from any create statement
                       // lands here. HttpContext.Current is only set during a web request, so this
                       // path relies on being called from one.
                       System.Web.HttpContext.Current.Response.Write("创建表出现问题");
                       // Ending the response stops the rest of the page from writing output after
                       // the error message.
                       System.Web.HttpContext.Current.Response.End();
                       return false;

                   }
                   #endregion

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
       /// 清除MsSql的表
       /// </summary>
       /// <param name="ConStr">数据库连接</param>
       /// <returns>返回True or False</returns>
       private static bool DropMsSqlTable(string ConStr)
       {
           // In sysobjects, xtype 'U' marks user tables and 'F' marks foreign key constraints. The
           // count uses the same 'U' filter as the drop script, so the two agree on which tables
           // exist.
           string strCountTables = "select Count (Name) 'Name' from sysobjects where xtype='U'";
           // Every foreign key constraint is dropped first, so a referenced table can go whatever
           // its place in the list. Then it builds one comma-separated list of every user table
           // name, removes the trailing comma with left(len-1), and runs it as a single statement.
           // For tables A and B the string becomes "A,B," and then "drop table A,B". With no
           // tables the string would be empty and left(...,-1) would fail, which is why the count
           // is checked first.
           string strDropTables = "declare @fk varchar(max) set @fk='' select @fk = @fk + 'alter table [' + object_name(parent_obj) + '] drop constraint [' + name + '];' from sysobjects where xtype='F' exec(@fk) declare @tname varchar(8000) set @tname=''select @tname = @tname + Name + ',' from sysobjects where xtype='U'select @tname='drop table ' + left(@tname,len(@tname)-1) exec(@tname)";
           // The single connection object is opened and closed twice: once for the count and once
           // for the drop script.
           SqlConnection sqlConction = new SqlConnection(ConStr);
           SqlCommand strCommandCont = new SqlCommand(strCountTables, sqlConction);
           sqlConction.Open();
           // ExecuteScalar returns the count as an object, and it is turned into an int through
           // its string form. For two tables this parses "2" to 2.
           int tableLength = int.Parse(strCommandCont.ExecuteScalar().ToString());
           sqlConction.Close();
           // The script only runs when at least one user table exists.
           if (tableLength > 0)
           {
               SqlCommand strCommand = new SqlCommand(strDropTables, sqlConction);
               sqlConction.Open();
               // ExecuteNonQuery runs the whole batch: first every constraint drop, then the
               // single drop table statement. Its row count is not used to decide the result.
               int i = strCommand.ExecuteNonQuery();
               sqlConction.Close();
               return true;
           }
           else
           {
               // An empty database counts as success, so an install can go on to create tables.
               return true;
           }
       }
       /// <summary>
       /// Drops every table in the MySQL database that ConStr selects and returns true whether or
       /// not any existed. Errors from the connection, from listing or from dropping are not
       /// caught, so they propagate to the caller.
       /// </summary>
       private static bool DropMySqlTable(string ConStr)
       {
           // show tables lists every table in the current database, not only the MisaZo_ ones.
           // Everything it returns is dropped.
           string strCountTables = "show tables";
           string strDropTables = "drop tables ";
           MySqlConnection sqlConction = new MySqlConnection(ConStr);
           MySqlDataAdapter cmdTable = new MySqlDataAdapter(strCountTables, sqlConction);
           DataSet ds = new DataSet();
           sqlConction.Open();
           // Fill puts the listing into the DataSet's first table, with one row per table name in
           // column 0.
           cmdTable.Fill(ds);
           sqlConction.Close();
           // Only whether any table exists matters here, so the row count collapses to 1 or 0.
           int tableLength = ds.Tables[0].Rows.Count > 0 ? 1 : 0;
           if (tableLength > 0)
           {
               DataTable table = ds.Tables[0];

               // Builds one comma-separated drop list. Every name except the last is followed by a
               // comma, so the statement never ends with a stray comma. With rows A, B and C,
               // steps 0 and 1 append "A," and "B,", and step 2 (Count - 1) appends "C". The
               // result is "drop tables A,B,C".
               for (int i = 0; i < table.Rows.Count; i++)
               {

                   if (i != table.Rows.Count - 1)
                   {
                       // Names are added exactly as show tables returned them, with no quoting.
                       strDropTables += table.Rows[i][0].ToString() + ",";
                   }
                   else
                   {
                       strDropTables += table.Rows[i][0].ToString();
                   }
               }

               // The whole list is dropped by one statement on the reopened connection. The
               // returned count in j plays no part in the result.
               MySqlCommand strCommand = new MySqlCommand(strDropTables, sqlConction);
               sqlConction.Open();
               int j = strCommand.ExecuteNonQuery();
               sqlConction.Close();
               return true;
           }
           else
           {
               // A database with no tables is treated as already cleared, so installation proceeds
               // straight to creating tables.
               return true;
           }
       }
       /// <summary>
       /// 检查Ms数据库连接
       /// </summary>
       /// <param name="StrCon">数据库连接字符串</param>
       /// <returns>返回Tru或False</returns>
       public static bool CheckMsSql(string StrCon)
       {
           bool isTrue = false;
           try
           {
               // Creating the connection sits inside the try, so a malformed connection string is
               // caught and gives false, just as a failed Open does.
               SqlConnection myConnection = new SqlConnection(StrCon);
               myConnection.Open();

               // Reached only if Open did not throw.
               isTrue = true;
           }
           catch
           {
               // Every exception type is turned into false, so the caller cannot tell a bad string
               // from an unreachable server.
               isTrue = false;

           }

           return isTrue;

       }
       /// <summary>
       /// 检查My数据库连接
       /// </summary>
       /// <param name="StrCon">数据库连接字符串</param>
       /// <returns>返回Tru或False</returns>
       public static bool CheckMySql(string StrCon)
       {
           bool isTrue = false;
           try
           {
               // Both building and opening the connection happen inside the try, so a badly formed
               // string and a refused login both end up as false.
               MySqlConnection myConnection = new MySqlConnection(StrCon);
               myConnection.Open();

               // Set only after Open succeeds, so a true result means the server accepted this
               // connection string.
               isTrue = true;
           }
           catch
           {
               // Every exception is reduced to false, and the cause is not kept.
               isTrue = false;

           }

           return isTrue;

       }
   }

}
