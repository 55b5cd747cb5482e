/*
 * Sets up the shop's database schema on MySQL. MySqlInstall checks that the connection string
 * opens, drops every table in the target database, and then creates the MisaZo_ tables one
 * statement at a time. DropMySqlTable and DropMsSqlTable each read the list of existing tables and
 * build one statement that drops them all, for MySQL and SQL Server. CheckMySql and CheckMsSql
 * report whether a connection opens. The steps in MySqlInstall must run in that order, because a
 * CREATE for a name that still exists fails. Each helper opens its own connection from the string
 * it is given, so the only state they share is the database itself.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using MisaZo.Entity;
using MySql.Data.MySqlClient;
using MisaZo.Common;
using System.Data.Common;
using System.Data.OleDb;


namespace MisaZo.Data
{
    public partial class Access:IDataProvider
    {
        /// <summary>
        /// Returns true only when the connection check, the drop and every CREATE succeed. A false
        /// from CheckMySql returns false before anything is touched. DropMySqlTable is called
        /// before the try block begins, so an exception thrown while dropping is not caught here
        /// and leaves this method as an exception rather than as false.
        /// </summary>
        public bool MySqlInstall(string ConStr)
        {
            if (CheckMySql(ConStr))
            {
                // This drops every table that SHOW TABLES lists in the connection's database, not
                // only the MisaZo_ ones. Any other data in that database is gone before the new
                // tables are made.
                if (DropMySqlTable(ConStr))
                {
                    try
                    {
                        // This is one connection for all the CREATE statements that follow. It is
                        // separate from the connections the check and the drop opened.
                        MySqlConnection oconn = new MySqlConnection(ConStr);
                        oconn.Open();
                        ArrayList al = new ArrayList();
                        // A bare decimal in MySQL means DECIMAL(10,0). Columns declared this way,
                        // such as BottomConsumeCost here or FaceValue and Balance in Coupon, keep
                        // no digits after the point. Only the Product prices are given an explicit
                        // scale.
                        al.Add("create table MisaZo_Activity(AutoId int auto_increment primary key,Title nvarchar(100),Content text,StartTime datetime,EndTime datetime,Remarks nvarchar(200),BottomConsumeCost decimal,Languages nvarchar(20))");
                        al.Add("create table MisaZo_AddressList(AutoId int auto_increment primary key,MemberId nvarchar(50),DeliveryAreaId int,Consignee nvarchar(50),ZipCode nvarchar(50),CellPhone nvarchar(50),Fax nvarchar(50),Tel nvarchar(50),Address nvarchar(200),Email nvarchar(50),AddingTime datetime,AlteringTime datetime,Remarks nvarchar(200))");
                        al.Add("create table MisaZo_Advertisement(AutoId int auto_increment primary key,CatName nvarchar(50),Type bit,Width nvarchar(50),Height nvarchar(50),Link nvarchar(100),PicPath nvarchar(100),SmallPicPath nvarchar(100),IsOpen bit,SortingValue int,LinkText nvarchar(50),Languages nvarchar(20))");
                        al.Add("create table MisaZo_Brand(AutoId int auto_increment primary key,Name nvarchar(100),BriefIntro text,FirmSiteUrl nvarchar(100),SortingValue int,AddingTime datetime,AlteringTime datetime,IsRecommended bit,BrandPic nvarchar(100),SmallBrandPic nvarchar(100),DisplayMode bit,Languages nvarchar(50))");
                        al.Add("create table MisaZo_Category(AutoId int auto_increment primary key,CatName nvarchar(50),ParentId nvarchar(50),AddingTime datetime,AlteringTime datetime,SortingValue int,Remarks nvarchar(200),IsPublished bit,SelfAttribute text,Languages nvarchar(20))");
                        // MisaZo_Config has no AutoId column and no primary key of any kind. The
                        // schema itself therefore puts no limit on how many rows it holds or on
                        // duplicates.
                        al.Add("create table MisaZo_Config(siteName nvarchar(50),title nvarchar(200),keywords text,description text,SiteDomain nvarchar(200),Address nvarchar(100),Postcode nvarchar(10),Contact nvarchar(20),OnlineChat nvarchar(200),companyName nvarchar(50),Tell nvarchar(20),Fax nvarchar(20),Email nvarchar(50),CellPhone nvarchar(20),Logo nvarchar(100),UrlIconPicPath nvarchar(200),InnerStatisticNum nvarchar(20),OuterStatisticCode text,Notice text,ClientCopyRight nvarchar(50),SitePollCode nvarchar(50),QQList nvarchar(100),MSNList nvarchar(100),ProNameLength int,CategoryNameLength int,ProPageSize int,ProRowNum int,CatPageSize int,CatRowNum int,DefaultUILanguage nvarchar(10),MessageBottomCharNum int,MessageFilteringWords nvarchar(100),CommentBottomCharNum int,CommentFilteringWords nvarchar(100),ShowingNewsNum int,EqualRMBValPerPoint int,RegistrationAgreement text,Languages nvarchar(20))");
                        // The columns of MisaZo_ConfigController hold a member, an order, a sum, a
                        // time and a reason. This code shows no link between this table and
                        // MisaZo_Config.
                        al.Add("create table MisaZo_ConfigController(AutoId int auto_increment primary key,MemberId nvarchar(50),OrderId nvarchar(50),ConsumeSum decimal,OccuringTime datetime,CloseReason nvarchar(500),Languages nvarchar(50))");
                        al.Add("create table MisaZo_Coupon(AutoId int auto_increment primary key,SerialNum nvarchar(50),IsUsed bit,StartTime datetime,EndTime datetime,FaceValue decimal,Balance decimal,Remarks nvarchar(200),UserId nvarchar(50),Languages nvarchar(20))");
                        al.Add("create table MisaZo_Currency(AutoId int auto_increment primary key,CurrencyName nvarchar(50),CurrencyMark nvarchar(50),ExchangeRate int,SortingValue int,Description nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
                        al.Add("create table MisaZo_DeliveryArea(AutoId int auto_increment primary key,AreaName nvarchar(50),ShowStatus bit,SortingValue int,Languages nvarchar(20))");
                        // In MySQL, nvarchar becomes varchar in the national character set.
                        // Columns such as AreaChargeConfig and AvailableAreas are text, so they
                        // have no declared length limit of this kind.
                        al.Add("create table MisaZo_DeliveryMode(AutoId int auto_increment primary key,DeliveryModeName nvarchar(50),StartingWeight int,PlusFeeWeight int,DefaultFee decimal,DefaultPlusFee decimal,AreaChargeConfig text,SortingValue int,Description nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,AvailableAreas text,IsOpen bit,DeliveryPic nvarchar(100),Languages nvarchar(20),NoChargeConsumingNum decimal)");
                        al.Add("create table MisaZo_Department(AutoId int auto_increment primary key,DepName nvarchar(100),ParentDepId int,AddingTime datetime,AlteringTime datetime,RightsList text,Remarks nvarchar(200))");
                        al.Add("create table MisaZo_DownInfo(AutoId int auto_increment primary key,FileId int,DownCount int,PageURL nvarchar(50),DownIP nvarchar(50),DownArea nvarchar(50),DownTime datetime)");
                        al.Add("create table MisaZo_EmailConfig(AutoId int auto_increment primary key,Email nvarchar(100),Pwd nvarchar(100),EmailCarbonCopy text,SmtpServer nvarchar(50),PopServer nvarchar(50),AddingTime datetime,AlteringTime datetime,IsOpen bit,Languages nvarchar(20))");
                        al.Add("create table MisaZo_EmailTemplate(AutoId int auto_increment primary key,TemplateName nvarchar(50),TemplateContent text,AddingTime datetime,AlteringTime datetime,SymbolIntroduction text,Languages nvarchar(20))");
                        al.Add("create table MisaZo_FriendLink(AutoId int auto_increment primary key,linkType bit,linkText nvarchar(100),linkUrl nvarchar(100),PicPath nvarchar(100),LinkStatus bit,SortingValue int,AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
                        al.Add("create table MisaZo_Gift(AutoId int auto_increment primary key,GiftName nvarchar(50),Description text,AddingTime datetime,AlteringTime datetime,Quantity int,Remarks nvarchar(200),SmallPicPath nvarchar(100),BigPicPath nvarchar(50),Languages nvarchar(20))");
                        al.Add("create table MisaZo_HelpItems(AutoId int auto_increment primary key,typeID int,Title nvarchar(100),Content text,AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
                        al.Add("create table MisaZo_HelpType(AutoId int auto_increment primary key,TypeName nvarchar(100),SortingValue int,Languages nvarchar(20))");
                        // The leading space and, further down, the mixed-case keywords in
                        // MisaZo_SendMail make no difference to MySQL. These statements run like
                        // the others.
                        al.Add(" create table MisaZo_IPAccessConfig(AutoId int auto_increment primary key,IpToShield nvarchar(20),IsShielded bit,ShieldStartTime datetime,ShieldEndTime datetime,ShieldReason nvarchar(50),Languages nvarchar(20))");
                        al.Add("create table MisaZo_Language(AutoId int auto_increment primary key,LanguageName nvarchar(20),XMLFileName nvarchar(20),IsOpen bit,AddingTime datetime,AlteringTime datetime)");
                        al.Add("create table MisaZo_LoginLog(AutoId int auto_increment primary key,AccountId nvarchar(50),LogIp nvarchar(20),LogResult nvarchar(50),IsMember bit,OccuringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))");
                        // MisaZo_Member stores Password in an nvarchar(50) column. Whatever value
                        // the caller writes there must fit in 50 characters, or MySQL rejects or
                        // cuts it depending on its SQL mode.
                        al.Add("create table MisaZo_Member(AutoId int auto_increment primary key,MemberId nvarchar(50),FullName nvarchar(50),Password nvarchar(50),PwdHint nvarchar(50),PwdHintAnswer nvarchar(50),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(100),Origin nvarchar(100),Sex bit,Address nvarchar(200),ZipCode nvarchar(10),BirthDay datetime,QQ nvarchar(20),Msn nvarchar(50),OtherContactMethod nvarchar(100),CompanyName nvarchar(50),FirmContactMethod nvarchar(50),FirmIntroduction text,AddingTime datetime,AlteringTime datetime,LastLogingTime datetime,LoginNum int,Introduction nvarchar(200),RankId int,PointNum int,AccountBalance decimal,TotalConsumingSum decimal,RegIp nvarchar(20),RecommendManId nvarchar(20),IsVerified bit,IsBanned bit,BanPeriod int,BanTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))");
                        al.Add("create table MisaZo_MemberRank(AutoId int auto_increment primary key,RankName nvarchar(50),NeedPointsNum int,NeedConsumingMoney decimal,Discount int,RightsList text,AddingTime datetime,AlteringTime datetime,SortingValue int,Remarks nvarchar(200),Languages nvarchar(20))");
                        al.Add("create table MisaZo_MemberCollection(AutoId int auto_increment primary key,ProId int,MemberId nvarchar(50),AddingTime datetime,Languages nvarchar(20))");
                        al.Add("create table MisaZo_Message(AutoId int auto_increment primary key,Title nvarchar(100),Content text,MemberId nvarchar(100),AddingTime datetime,AlteringTime datetime,IsChecked bit,IsReplyed bit,IsShielded bit,IsAnonymous bit,IsSubject bit,RelatingQueryId int,ShieldReason nvarchar(50),Ip nvarchar(20),Languages nvarchar(20),Type nvarchar(20))");
                        al.Add("create table MisaZo_MessagesType(AutoId int auto_increment primary key,ThemeName nvarchar(50),Languages nvarchar(20),IsOpen bit,AddingTime datetime,AlteringTime datetime)");
                        al.Add("create table MisaZo_NavItems(AutoId int auto_increment primary key,navID int,Content text,AddingTime datetime,AlteringTime datetime,IsPublished bit,Languages nvarchar(20))");
                        al.Add("create table MisaZo_NavType(AutoId int auto_increment primary key,NavName nvarchar(100),SortingValue int,UrlToNav nvarchar(100),IsPublished bit,Languages nvarchar(20))");
                        al.Add("create table MisaZo_News(AutoId int auto_increment primary key,Title nvarchar(100),Content text,ViewNumber int,SortingValue int,AddingTime datetime,AlteringTime datetime,Publisher nvarchar(50),Origin nvarchar(50),IsPublished bit,IsTop bit,Languages nvarchar(20))");
                        al.Add("create table MisaZo_OperationLog(AutoId int auto_increment primary key,TableName nvarchar(50),PKFieldValue nvarchar(50),OperatorType nvarchar(50),AccountId nvarchar(50),OccuringTime datetime,OperatorIp nvarchar(20),Remarks nvarchar(200),PKIsInt bit,Languages nvarchar(20))");
                        al.Add("create table MisaZo_Operator(AutoId int auto_increment primary key,AccountId nvarchar(50),Password nvarchar(100),Name nvarchar(50),Email nvarchar(50),CellPhone nvarchar(20),RightsList nvarchar(1000),Remarks nvarchar(200),AddingTime datetime,AlteringTime datetime,IsBanned bit,DepId int)");
                        al.Add("create table MisaZo_OrderDetails(AutoId int auto_increment primary key,OrderAutoId int,ProId int,ItemNum int,IsBuyByPoint bit,FinalSum decimal,IsWithGift bit,GiftId int,BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
                        // default(0) makes PointHandled and IsCanceled store 0 when an insert leaves them
                        // out.
                        al.Add("create table MisaZo_OrderInfo(AutoId int auto_increment primary key,OrderId nvarchar(50),PICode nvarchar(50),MemberId nvarchar(50),TotalCost decimal,ReceiveSum decimal,MemberRemarks nvarchar(200),PayModeId int,ShipingModeId int,OrderStatusId int,IsCanceled bit default(0),DeliveryTime datetime,DeliveryManId int,ConsigneeName nvarchar(50),Address nvarchar(100),ZipCode nvarchar(20),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(50),AddingTime datetime,AlteringTime datetime,BackRemarks nvarchar(200),ExpressBillCode nvarchar(50),PaidFlag bit,Languages nvarchar(20),PointHandled bit default(0))");
                        al.Add("create table MisaZo_OrderStatus(AutoId int auto_increment primary key,StatusName nvarchar(50),SortingValue int,AddingTime datetime,AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))");
                        al.Add("create table MisaZo_PaymentMode(AutoId int auto_increment primary key,PaymentModeName nvarchar(50),AccountId nvarchar(50),Payee nvarchar(50),BankName nvarchar(50),BankLogo nvarchar(100),SmallBankLogo nvarchar(100),SortingValue int,PaymentModeDetails text,BackRemarks nvarchar(200),AddingTime datetime,AlteringTime datetime,IsOpen bit,Languages nvarchar(20))");
                        al.Add("create table MisaZo_PayRecord(AutoId int auto_increment primary key,PayModeName nvarchar(50),DepositNum decimal,CurrencyName nvarchar(50),ValueInRMB decimal,MemberId nvarchar(50),DepositingTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))");
                        // Languages in this table is plain varchar. It takes the table's default
                        // character set instead of the national one that nvarchar gives the other
                        // columns here.
                        al.Add("create table MisaZo_PicSize(AutoId int auto_increment primary key,ThumbnailWidth nvarchar(20),ThumbnailHeight nvarchar(20),ProSideViewWidth nvarchar(20),ProSideViewHeight nvarchar(20),ProBigPicWidth nvarchar(20),ProBigPicHeight nvarchar(20),ProSmallPicWidth nvarchar(20),ProSmallPicHeight nvarchar(20),AutoAdaptation bit,BrandPicWidth nvarchar(20),BrandPicHeight nvarchar(20),FLPicWidth nvarchar(20),FLPicHeight nvarchar(20),LogoWidth nvarchar(20),LogoHeight nvarchar(20),DeliveryPicWidth nvarchar(20),DeliveryPicHeight nvarchar(20),Languages varchar(20))");
                        al.Add("create table MisaZo_PicWaterMark(AutoId int auto_increment primary key,PicPath nvarchar(100),MarkType bit,TextInfo nvarchar(50),IsBlod bit,WaterMarkColor nvarchar(20),FontFamily nvarchar(50),FontSize nvarchar(20),ShadowColor nvarchar(20),ShowLocation nvarchar(50),Transparency int,Languages nvarchar(20))");
                        al.Add("create table MisaZo_ProComment(AutoId int auto_increment primary key,ProId int,Title nvarchar(50),Content text,IsChecked bit,AddingTime datetime,AlteringTime datetime,IsShielded bit,ShieldReason nvarchar(50),IsReplied bit,ReplyingContent nvarchar(200),ReplyingTime datetime,ReplierName nvarchar(50),Email nvarchar(100),Ip nvarchar(20),Languages nvarchar(20))");
                        // Only this table gives its price columns decimal(18,2). A price such as
                        // 19.99 keeps both decimals here, while a bare decimal column elsewhere
                        // would round it to 20.
                        al.Add("create table MisaZo_Product(AutoId int auto_increment primary key,ProCode nvarchar(50),ProName nvarchar(50),ParentId int,BrandId int,ProviderId int,StockNumber int,Unit nvarchar(50),CostPrice decimal(18,2),MarketPrice decimal(18,2),SpecialPrice decimal(18,2),Discount int,PointsCost int,PointsDonation int,KeyWords nvarchar(100),SpecialBeginTime datetime,SpecialEndTime datetime,Description text,IsVirtual bit,IsNew bit,IsRecommended bit,IsHot bit,IsSpecial bit,IsRolling bit,IsPublished bit,BigPicPath nvarchar(100),SmallPicPath nvarchar(100),CostomAttribute nvarchar(200),SortingValue int,ClickNum int,SellNum int,BrowseRights nvarchar(100),RelatingProducts nvarchar(50),AddingTime datetime,AlteringTime datetime,Remarks nvarchar(200),InDefaultPage bit,Languages nvarchar(20))");
                        // MisaZo_ProInitialData, like MisaZo_Config, is created without AutoId or
                        // any primary key.
                        al.Add("create table MisaZo_ProInitialData(BuyNumber int,ShowBuyNumber bit,ClickNumber int,ShowClickNumber bit,DonatePoint int,IsDonatePoint bit,DeductPoint int,IsDeductPoint bit,StockAlertNum int,PricesCalculationType bit,MarketPrice decimal,ShowSelfPrice bit,ShowMarketPrice bit,ShowProAmount bit,ShowProWeight bit,ShowProPoint bit,Languages nvarchar(20))");
                        al.Add("create table MisaZo_PromotionMessage(AutoId int auto_increment primary key,Title nvarchar(100),Content text,AddingTime datetime,AlteringTime datetime,IsPublished bit,Remarks nvarchar(200),SortingValue int,Languages nvarchar(20))");
                        al.Add("create table MisaZo_ProUnit(AutoId int auto_increment primary key,UnitName nvarchar(50),Summary nvarchar(100),AddingTime datetime,AlteringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))");
                        al.Add("create table MisaZo_Reply(AutoId int auto_increment primary key,QuestionId int,ReplyingContent text,ReplyingTime datetime,ReplierName nvarchar(50),IsShielded bit,Ip nvarchar(20))");
                        al.Add("create table MisaZo_SideView(AutoId int auto_increment primary key,ProId int,LargeViewPath nvarchar(100),SmallViewPath nvarchar(100),AddingTime datetime,AlteringTime datetime,SortingValue int,Languages nvarchar(20))");
                        al.Add("create table MisaZo_SubscriptionInfo(AutoId int auto_increment primary key,UserName nvarchar(50),Email nvarchar(100),AddingTime datetime,AlteringTime datetime,IsCanceled bit,BackRemarks nvarchar(200),Languages nvarchar(20))");
                        al.Add("create table MisaZo_Supplier(AutoId int auto_increment primary key,SupplierName nvarchar(20),Site nvarchar(50),Address nvarchar(100),Email nvarchar(50),Tel nvarchar(20),CellPhone nvarchar(20),Contact nvarchar(50),Fax nvarchar(20),PostCode nvarchar(10),Remarks nvarchar(200),AddingTime datetime,AlteringTime datetime,Languages nvarchar(20))");
                        al.Add("create table MisaZo_VoteItem(AutoId int auto_increment primary key,ThemeId int,ItemContent nvarchar(100),VotingNum int,SortingValue int,Languages nvarchar(20))");
                        al.Add("create table MisaZo_VoteTheme(AutoId int auto_increment primary key,ThemeContent nvarchar(100),ThemeOpen bit,AddingTime datetime,AlteringTime datetime,SortingValue int,Languages nvarchar(20))");
                        // MisaZo_ItemShortage declares its text columns as varchar, not nvarchar.
                        // Their character set is the table default, unlike most other tables in
                        // this list.
                        al.Add("create table MisaZo_ItemShortage(AutoId int auto_increment primary key,MemberId varchar(50),ProInNeedName varchar(50),ProPic varchar(100),NeedNum decimal,AddingTime datetime,Remarks varchar(200),Languages varchar(20))");

                        al.Add("create table MisaZo_ThirdPartPayMode(AutoId int auto_increment primary key,PayModeName nvarchar(50),RelatingInfo nvarchar(500),LogoPath nvarchar(100),SmallLogoPath nvarchar(100),AddingTime datetime,AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20),IsOpen bit)");
                        al.Add("Create Table MisaZo_SendMail(AutoId int auto_increment Primary Key,Sender nvarchar(100),Receiver nvarchar(100),Title nvarchar(100),Content text,AddingTime datetime,Languages nvarchar(20))");

                        // No foreign keys, as in DbInstall: the shop writes rows that a key would
                        // refuse, such as products with BrandId 0 and new orders with OrderStatusId -1.

                        // Statements run one by one in list order, on one open connection. The
                        // first one that throws skips the rest and goes to the catch. Nothing here
                        // wraps them in a transaction, and MySQL commits each CREATE as
                        // it runs. So tables created before a failure stay in place.
                        for (int i = 0; i < al.Count; i++)
                        {

                            // Each entry is fixed SQL text run as is, with no parameters. The
                            // ToString call turns the ArrayList's object entries back into
                            // strings.
                            MySqlCommand ocmd = new MySqlCommand(al[i].ToString(), oconn);
                            ocmd.ExecuteNonQuery();
                        }

                        al.Clear();

                        oconn.Close();


                        // This point is reached only after every statement in the list has run
                        // without throwing.
                        return true;
                    }
                    catch
                    {
                        // Any exception from opening the connection or from a CREATE ends up here.
                        // The handler writes a fixed message into the current HTTP response and
                        // ends it. HttpContext.Current must be non-null, so this path assumes the
                        // call happens inside a web request.
                        HttpContext.Current.Response.Write("创建表出现问题");
                        HttpContext.Current.Response.End();
                        return false;
                    }
                }
                else return false;
            }
            else return false;
        }
        /// <summary>
        /// This is the SQL Server version of the drop step. It returns true on both paths, so a
        /// failure shows up only as an exception from Open, ExecuteScalar or ExecuteNonQuery.
        /// </summary>
        private static bool DropMsSqlTable(string ConStr)
        {
            // In sysobjects, xtype 'U' marks user tables. The query counts them and names the
            // single result column Name.
            string str = "select Count (Name) 'Name' from sysobjects where xtype='U'";
            // The batch joins every user table name into @tname followed by a comma, then cuts off
            // the last character to remove the trailing comma and runs "drop table a,b,c".
            // Example: tables a and b give "a,b," and then "drop table a,b".
            // Every foreign key constraint is dropped first, so a referenced table can go whatever its place.
            string drop = "declare @fk varchar(max) set @fk='' select @fk = @fk + 'alter table [' + object_name(parent_obj) + '] drop constraint [' + name + '];' from sysobjects where xtype='F' exec(@fk) declare @tname varchar(8000) set @tname=''" + "select @tname = @tname + Name + ',' from sysobjects where xtype='U'" + "select @tname='drop table ' + left(@tname,len(@tname)-1) exec(@tname)";
            SqlConnection con = new SqlConnection(ConStr);
            SqlCommand scon = new SqlCommand(str, con);
            con.Open();
            // ExecuteScalar returns the count as an object. It is turned into a string and passed
            // to Util.ChangeStrToInt to get the int that the branch below tests.
            int result = Util.ChangeStrToInt(scon.ExecuteScalar().ToString());
            con.Close();


            // The batch runs only when at least one user table exists. With no tables, @tname
            // stays empty, and left(@tname, len(@tname)-1) would ask for length -1, which SQL
            // Server rejects.
            if (result > 0)
            {
                // The same SqlConnection object is opened again for the drop batch after being
                // closed for the count. The foreign key constraints come off first, and then all
                // user tables are dropped in one statement.
                SqlCommand sdrop = new SqlCommand(drop, con);
                con.Open();
                sdrop.ExecuteNonQuery();
                con.Close();
                return true;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// This is the MySQL drop step. It lists the tables of the connection's current database
        /// and drops them all with one statement. It returns true on both paths, so errors come out
        /// only as exceptions, which MySqlInstall does not catch.
        /// </summary>
        private static bool DropMySqlTable(string ConStr)
        {
            string str = "show tables";
            string dropstr = "drop tables ";
            MySqlConnection con = new MySqlConnection(ConStr);


            // SHOW TABLES returns one row per table, with the name in the first column. Fill puts
            // these rows into ds.Tables[0].
            MySqlDataAdapter dcom = new MySqlDataAdapter(str, con);
            DataSet ds = new DataSet();
            con.Open();
            dcom.Fill(ds);
            con.Close();
            int result;
            // result is 1 when any table exists and 0 otherwise. It only chooses between the two
            // branches below.
            if (ds.Tables[0].Rows.Count > 0)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }

            // With no tables, nothing runs. The bare "drop tables " prefix with no names after it
            // would be a syntax error.
            if (result > 0)
            {
                DataTable dt = ds.Tables[0];
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // Each name is wrapped in backticks, and any backtick inside the name is
                    // doubled. A table named my`t becomes `my``t`, so names with odd characters
                    // still form one identifier.
                    string tableName = "`" + dt.Rows[j][0].ToString().Replace("`", "``") + "`";
                    // A comma goes after every name except the last. Tables a and b give "drop
                    // tables `a`,`b`", and a single table a gives "drop tables `a`".
                    if (j != dt.Rows.Count - 1)
                    {
                        dropstr = dropstr + tableName + ",";
                    }
                    else
                    {
                        dropstr += tableName;
                    }
                }
                // MySQL accepts DROP TABLES as another spelling of DROP TABLE. The whole list goes
                // to the server as one statement.
                MySqlCommand sdrop = new MySqlCommand(dropstr, con);

                con.Open();
                sdrop.ExecuteNonQuery();
                con.Close();
                return true;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns true when a SqlConnection can be opened with the string. Any exception, whether
        /// from a malformed string, a failed login or an unreachable server, gives false.
        /// </summary>
        public static bool CheckMsSql(string StrCon)
        {
            bool bl = false;
            try
            {
                SqlConnection conn = new SqlConnection(StrCon);
                conn.Open();

                bl = true;
            }
            catch
            {
                bl = false;
            }
            return bl;


        }
        /// <summary>
        /// Returns true when a MySqlConnection can be opened with the string, and false on any
        /// exception. MySqlInstall relies on this as its first gate before anything is dropped.
        /// </summary>
        public static bool CheckMySql(string StrCon)
        {
            bool bl = false;
            try
            {
                MySqlConnection conn = new MySqlConnection(StrCon);
                conn.Open();

                bl = true;
            }
            catch
            {
                bl = false;
            }
            return bl;
        }

        /// <summary>
        /// Does no work against any database and returns 1 on every call.
        /// </summary>
        public int CreateDataBase()
        {
            return 1;
        }
    }
}
