/*
 * The SqlServer partial class rebuilds an application's SQL Server schema from scratch.
 * CreateTable first calls ChangeConfig, which writes the new connection string into web.config. It
 * then counts the user tables in the target database, drops every foreign key and user table when
 * that count is above zero, and runs one batch that creates all MisaZo_ tables. Each of the three
 * database steps opens and closes the same SqlConnection inside its own try/catch/finally. An
 * exception in one step is therefore swallowed and the next step still runs. The only result is
 * the value ExecuteNonQuery returns for the create batch.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class SqlServer : IDataProvider
    {
        /// <summary>
        /// dbpath is appended straight after "Data Source=", so it has to carry the server and any
        /// further settings itself, separated by semicolons. The returned int comes only from the
        /// create batch; whether the count or clear steps worked is not reported.
        /// </summary>
        public int CreateTable(string dbpath)
        {

            #region --sql语回
            // Counts every user table (xtype 'U') in the database the connection points at. This
            // covers all user tables, not only MisaZo_ ones. A result of 0 means there is nothing
            // to drop.
            string checkTableSQL = "select Count (Name) 'Name' from sysobjects where xtype='U'";

            // Builds one "drop table" over all user tables. Each name is appended with a trailing
            // comma, and left(len-1) trims the last one. Example: tables A and B give "A,B,",
            // which becomes "drop table A,B". The list has to fit in varchar(8000).
            // Every foreign key constraint is dropped first, so a referenced table can go whatever its place.
            string clearTableSQL = "declare @fk varchar(max) set @fk='' select @fk = @fk + 'alter table [' + object_name(parent_obj) + '] drop constraint [' + name + '];' from sysobjects where xtype='F' exec(@fk) "
                                 + "declare @tname varchar(8000) "
                                 + "set @tname=''"
                                 + "select @tname = @tname + Name + ',' from sysobjects where xtype='U'"
                                 + "select @tname='drop table ' + left(@tname,len(@tname)-1) "
                                 + "exec(@tname)";

            // Example: dbpath "srv;Initial Catalog=Shop;Integrated Security=True" gives "Data
            // Source=srv;Initial Catalog=Shop;Integrated Security=True". The same string is then
            // saved to web.config.
            string conStr = "Data Source=" + dbpath;
            // intI keeps 0 unless the create batch finishes without throwing, so 0 tells the
            // caller that step failed.
            int intI = 0;
            // One SqlConnection is reused for all three steps. It can be opened again after each
            // Close in the finally blocks, and that Close is what allows the next Open.
            SqlConnection conn = new SqlConnection(conStr);
            // This runs before any connection is opened, so web.config is rewritten even when the
            // server can't be reached. An exception from ChangeConfig is not caught here and ends
            // CreateTable before any database work.
            SqlServer.ChangeConfig(conStr);
            SqlCommand tblCountCmd = new SqlCommand(checkTableSQL, conn);
            // values stays 0 if opening the connection or running the count query throws. That
            // silently skips the clear step and goes straight to creating tables.
            int values = 0;

            try
            {
                conn.Open();
                // ExecuteScalar returns the single Count cell. Converting it through ToString and
                // Int32.Parse gives the number of user tables, for example 45 for a database this
                // method has already built.
                values = Int32.Parse(tblCountCmd.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Closing here, whether or not the count succeeded, leaves the connection free to
                // be opened again for the clear step.
                conn.Close();
            }


            SqlCommand clearTableSQLCmd;
            // Clearing only happens when at least one user table exists. With none, the drop
            // statement would be "drop table " plus left('', -1), so skipping it avoids running a
            // malformed batch.
            if (values > 0)
            {
                // The foreign key removal and the table drop go to the server as one command, so
                // the constraints are gone before any drop table runs.
                clearTableSQLCmd = new SqlCommand(clearTableSQL, conn);
                try
                {
                    conn.Open();
                    // Any error in the clear batch is caught and ignored. The create step below
                    // still runs even if some tables remain, and a create statement then meets an
                    // existing name.
                    clearTableSQLCmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {

                }
                finally
                {
                    conn.Close();
                }

            }


            // All create statements are joined with no separator. T-SQL accepts statements placed
            // back to back, so they run as one batch. Every table except MisaZo_Config and
            // MisaZo_ProInitialData gets an identity AutoId primary key starting at 1. No foreign
            // keys are declared, so the tables can be dropped in any order.
            string sql = "create table MisaZo_Activity(AutoId int identity(1,1) primary key,Title nvarchar(100),Content Text,StartTime datetime default(getdate()),EndTime datetime,Remarks nvarchar(200),BottomConsumeCost decimal(18,2),Languages nvarchar(20))";
            // Address rows point at a member through MemberId (nvarchar) and at an area through
            // DeliveryAreaId (int). Neither column is declared as a key here, so the link rests
            // entirely on the code that writes these rows.
            sql += "create table MisaZo_AddressList(AutoId int identity(1,1) primary key,MemberId nvarchar(50),DeliveryAreaId int,Consignee nvarchar(50),ZipCode nvarchar(50),CellPhone nvarchar(50),Fax nvarchar(50),Tel nvarchar(50),Address nvarchar(200),Email nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200))";
            sql += "create table MisaZo_Advertisement(AutoId int identity(1,1) primary key,CatName nvarchar(50),Type Bit,Width nvarchar(50),Height nvarchar(50),Link nvarchar(100),PicPath nvarchar(100),SmallPicPath nvarchar(100),IsOpen Bit,SortingValue int,LinkText nvarchar(50),Languages nvarchar(20))";

            sql += "create table MisaZo_Brand(AutoId int identity(1,1) primary key,Name nvarchar(100),BriefIntro Text,FirmSiteUrl nvarchar(100),SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,IsRecommended Bit,BrandPic nvarchar(100),SmallBrandPic nvarchar(100),DisplayMode Bit,Languages nvarchar(50))";

            sql += "create table MisaZo_Category(AutoId int identity(1,1) primary key,CatName nvarchar(50),ParentId nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Remarks nvarchar(200),IsPublished Bit,SelfAttribute Text,Languages nvarchar(20))";

            // MisaZo_Config has no AutoId or any other primary key. Nothing in the schema limits
            // it to one row or makes a row addressable by key.
            sql += "create table MisaZo_Config(siteName nvarchar(50),title nvarchar(200),keywords Text,description Text,SiteDomain nvarchar(200),Address nvarchar(100),Postcode nvarchar(10),Contact nvarchar(20),OnlineChat nvarchar(200),companyName nvarchar(50),Tell nvarchar(20),Fax nvarchar(20),Email nvarchar(50),CellPhone nvarchar(20),Logo nvarchar(100),UrlIconPicPath nvarchar(200),InnerStatisticNum nvarchar(20),OuterStatisticCode Text,Notice Text,ClientCopyRight nvarchar(50),SitePollCode nvarchar(50),QQList nvarchar(100),MSNList nvarchar(100),ProNameLength int,CategoryNameLength int,ProPageSize int,ProRowNum int,CatPageSize int,CatRowNum int,DefaultUILanguage nvarchar(10),MessageBottomCharNum int,MessageFilteringWords nvarchar(100),CommentBottomCharNum int,CommentFilteringWords nvarchar(100),ShowingNewsNum int,EqualRMBValPerPoint int,Languages nvarchar(20))";

            sql += "create table MisaZo_ConfigController(AutoId int identity(1,1) primary key,MemberId nvarchar(50),OrderId nvarchar(50),ConsumeSum decimal(18,2),OccuringTime datetime,Languages nvarchar(50))";

            sql += "create table MisaZo_Coupon(AutoId int identity(1,1) primary key,SerialNum nvarchar(50),IsUsed Bit,StartTime datetime default(getdate()),EndTime datetime,FaceValue decimal(18,2),Balance decimal(18,2),Remarks nvarchar(200),UserId nvarchar(50),Languages nvarchar(20))";

            // ExchangeRate keeps four decimal places with decimal(18,4), while the money amounts
            // elsewhere in the batch mostly use decimal(18,2).
            sql += "create table MisaZo_Currency(AutoId int identity(1,1) primary key,CurrencyName nvarchar(50),CurrencyMark nvarchar(50),ExchangeRate decimal(18,4),SortingValue int,Description nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";

            sql += "create table MisaZo_DeliveryArea(AutoId int identity(1,1) primary key,AreaName nvarchar(50),ShowStatus Bit,SortingValue int,Languages nvarchar(20))";

            sql += "create table MisaZo_DeliveryMode(AutoId int identity(1,1) primary key,DeliveryModeName nvarchar(50),StartingWeight int,PlusFeeWeight int,DefaultFee decimal(18,2),DefaultPlusFee decimal(18,2),AreaChargeConfig Text,SortingValue int,Description nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,AvailableAreas Text,IsOpen Bit,DeliveryPic nvarchar(100),Languages nvarchar(20))";


            sql += "create table MisaZo_Department(AutoId int identity(1,1) primary key,DepName nvarchar(100),ParentDepId int,AddingTime datetime default(getdate()),AlteringTime datetime,RightsList nvarchar(500),Remarks nvarchar(200))";

            sql += "create table MisaZo_DownInfo(AutoId int identity(1,1) primary key,FileId int,DownCount int,PageURL nvarchar(50),DownIP nvarchar(50),DownArea nvarchar(50),DownTime datetime)";

            sql += "create table MisaZo_EmailConfig(AutoId int identity(1,1) primary key,Email nvarchar(100),Pwd nvarchar(100),EmailCarbonCopy Text,SmtpServer nvarchar(50),PopServer nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime)";

            sql += "create table MisaZo_EmailTemplate(AutoId int identity(1,1) primary key,TemplateName nvarchar(50),TemplateContent Text,AddingTime datetime default(getdate()),AlteringTime datetime,SymbolIntroduction Text,Languages nvarchar(20))";

            sql += "create table MisaZo_FriendLink(AutoId int identity(1,1) primary key,linkType Bit,linkText nvarchar(100),linkUrl nvarchar(100),PicPath nvarchar(100),LinkStatus Bit,SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";

            sql += "create table MisaZo_Gift(AutoId int identity(1,1) primary key,GiftName nvarchar(50),Description Text,AddingTime datetime default(getdate()),AlteringTime datetime,Quantity int,Remarks nvarchar(200),SmallPicPath nvarchar(100),BigPicPath nvarchar(50),Languages nvarchar(20))";


            sql += "create table MisaZo_HelpItems(AutoId int identity(1,1) primary key,typeID int,Title nvarchar(100),Content Text,AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";

            sql += "create table MisaZo_HelpType(AutoId int identity(1,1) primary key,TypeName nvarchar(100),SortingValue int,Languages nvarchar(20))";

            sql += "create table MisaZo_IPSqlConfig(AutoId int identity(1,1) primary key,IpToShield nvarchar(20),IsShielded Bit,ShieldStartTime datetime,ShieldEndTime datetime,ShieldReason nvarchar(50),Languages nvarchar(20))";

            sql += "create table MisaZo_Language(AutoId int identity(1,1) primary key,LanguageName nvarchar(20),XMLFileName nvarchar(20),IsOpen Bit,AddingTime datetime default(getdate()),AlteringTime datetime)";

            sql += "create table MisaZo_LoginLog(AutoId int identity(1,1) primary key,AccountId nvarchar(50),LogIp nvarchar(20),LogResult nvarchar(50),IsMember Bit,OccuringTime datetime,Remarks nvarchar(200))";

            sql += "create table MisaZo_Member(AutoId int identity(1,1) primary key,MemberId nvarchar(50),FullName nvarchar(50),Password nvarchar(50),PwdHint nvarchar(50),PwdHintAnswer nvarchar(50),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(100),Origin nvarchar(100),Sex Bit,Address nvarchar(200),ZipCode nvarchar(10),BirthDay datetime,QQ nvarchar(20),Msn nvarchar(50),OtherContactMethod nvarchar(100),CompanyName nvarchar(50),FirmContactMethod nvarchar(50),FirmIntroduction Text,AddingTime datetime default(getdate()),AlteringTime datetime,LastLogingTime datetime,LoginNum int,Introduction nvarchar(200),RankId int,PointNum int,AccountBalance decimal(18,2),TotalConsumingSum decimal(18,2),RegIp nvarchar(20),RecommendManId nvarchar(20),IsVerified Bit,IsBanned Bit,BanPeriod int,BanTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))";

            sql += "create table MisaZo_MemberRank(AutoId int identity(1,1) primary key,RankName nvarchar(50),NeedConsumingMoney decimal(18,2),Discount int,RightsList nvarchar(500),AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Remarks nvarchar(200),Languages nvarchar(20))";

            sql += "create table MisaZo_Message(AutoId int identity(1,1) primary key,Title nvarchar(100),Content Text,MemberId int,AddingTime datetime default(getdate()),AlteringTime datetime,IsChecked Bit,IsReplyed Bit,IsShielded Bit,IsAnonymous Bit,IsSubject Bit,RelatingQueryId int,ShieldReason nvarchar(50),Ip nvarchar(20),Languages nvarchar(20),Type nvarchar(20))";

            sql += "create table MisaZo_MessagesType(AutoId int identity(1,1) primary key,ThemeName nvarchar(50),Languages nvarchar(20),IsOpen Bit,AddingTime datetime default(getdate()),AlteringTime datetime)";


            sql += "create table MisaZo_NavItems(AutoId int identity(1,1) primary key,navID int,Content Text,AddingTime datetime default(getdate()),AlteringTime datetime,IsPublished Bit,Languages nvarchar(20))";


            sql += "create table MisaZo_NavType(AutoId int identity(1,1) primary key,NavName nvarchar(100),SortingValue int,UrlToNav nvarchar(100),IsPublished Bit,Languages nvarchar(20))";


            sql += "create table MisaZo_News(AutoId int identity(1,1) primary key,Title nvarchar(100),Content Text,ViewNumber int,SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,Publisher nvarchar(50),Origin nvarchar(50),IsPublished Bit,IsTop Bit,Languages nvarchar(20))";


            sql += "create table MisaZo_OperationLog(AutoId int identity(1,1) primary key,TableName nvarchar(50),PKFieldValue nvarchar(50),OperatorType nvarchar(50),AccountId nvarchar(50),OccuringTime datetime,OperatorIp nvarchar(20),Remarks nvarchar(200),PKIsInt Bit,Languages nvarchar(20))";


            sql += "create table MisaZo_Operator(AutoId int identity(1,1) primary key,AccountId nvarchar(50),Password nvarchar(100),Name nvarchar(50),Email nvarchar(50),CellPhone nvarchar(20),RightsList nvarchar(1000),Remarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,IsBanned Bit,DepId int)";


            // OrderAutoId, ProId and GiftId are plain ints with no constraint. Deleting an order,
            // product or gift leaves these values in place.
            sql += "create table MisaZo_OrderDetails(AutoId int identity(1,1) primary key,OrderAutoId int,ProId int,ItemNum int,IsBuyByPoint Bit,FinalSum decimal(18,2),IsWithGift Bit,GiftId int,BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";

            sql += "create table MisaZo_OrderInfo(AutoId int identity(1,1) primary key,OrderId nvarchar(50),PICode nvarchar(50),MemberId nvarchar(50),TotalCost decimal(18,2),ReceiveSum decimal(18,2),MemberRemarks nvarchar(200),PayModeId int,ShipingModeId int,OrderStatusId int,IsCanceled Bit,DeliveryTime datetime,DeliveryManId int,ConsigneeName nvarchar(50),Address nvarchar(100),ZipCode nvarchar(20),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,BackRemarks nvarchar(200),ExpressBillCode nvarchar(50),PaidFlag Bit,Languages nvarchar(20))";
            sql += "create table MisaZo_OrderStatus(AutoId int identity(1,1) primary key,StatusName nvarchar(50),SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))";
            sql += "create table MisaZo_PaymentMode(AutoId int identity(1,1) primary key,PaymentModeName nvarchar(50),AccountId nvarchar(50),Payee nvarchar(50),BankName nvarchar(50),BankLogo nvarchar(100),SmallBankLogo nvarchar(100),SortingValue int,PaymentModeDetails Text,BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,IsOpen Bit,Languages nvarchar(20))";
            sql += "create table MisaZo_PayRecord(AutoId int identity(1,1) primary key,PayModeName nvarchar(50),DepositNum decimal(18,2),CurrencyName nvarchar(50),ValueInRMB decimal(18,2),MemberId nvarchar(50),DepositingTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))";


            // Picture widths and heights are stored as nvarchar(20) text, not as numbers. Code
            // reading them has to parse the values before doing any arithmetic.
            sql += "create table MisaZo_PicSize(AutoId int identity(1,1) primary key,ThumbnailWidth nvarchar(20),ThumbnailHeight nvarchar(20),ProSideViewWidth nvarchar(20),ProSideViewHeight nvarchar(20),ProBigPicWidth nvarchar(20),ProBigPicHeight nvarchar(20),ProSmallPicWidth nvarchar(20),ProSmallPicHeight nvarchar(20),AutoAdaptation Bit,BrandPicWidth nvarchar(20),BrandPicHeight nvarchar(20),FLPicWidth nvarchar(20),FLPicHeight nvarchar(20),LogoWidth nvarchar(20),LogoHeight nvarchar(20),DeliveryPicWidth nvarchar(20),DeliveryPicHeight nvarchar(20),Languages varchar(20))";

            sql += "create table MisaZo_PicWaterMark(AutoId int identity(1,1) primary key,PicPath nvarchar(100),MarkType Bit,TextInfo nvarchar(50),IsBlod Bit,WaterMarkColor nvarchar(20),FontFamily nvarchar(50),FontSize nvarchar(20),ShadowColor nvarchar(20),ShowLocation nvarchar(50),Transparency int,Languages nvarchar(20))";

            sql += "create table MisaZo_ProComment(AutoId int identity(1,1) primary key,ProId int,Title nvarchar(50),Content Text,IsChecked Bit,AddingTime datetime default(getdate()),AlteringTime datetime,IsShielded Bit,ShieldReason nvarchar(50),IsReplied Bit,ReplyingContent nvarchar(200),ReplyingTime datetime,ReplierName nvarchar(50),Email nvarchar(100),Ip nvarchar(20),Languages nvarchar(20))";


            // The three product prices use money, which keeps four decimal places, while the other
            // amounts in this batch use decimal(18,2).
            sql += "create table MisaZo_Product(AutoId int identity(1,1) primary key,ProCode nvarchar(50),ProName nvarchar(50),ParentId int,BrandId int,ProviderId int,StockNumber int,Unit nvarchar(50),CostPrice money,MarketPrice money,SpecialPrice money,Discount int,PointsCost int,PointsDonation int,KeyWords nvarchar(100),SpecialBeginTime datetime,SpecialEndTime datetime,Description Text,IsVirtual Bit,IsNew Bit,IsRecommended Bit,IsHot Bit,IsSpecial Bit,IsRolling Bit,IsPublished Bit,BigPicPath nvarchar(100),SmallPicPath nvarchar(100),CostomAttribute nvarchar(200),SortingValue int,ClickNum int,SellNum int,BrowseRights nvarchar(100),RelatingProducts nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200),InDefaultPage Bit,Languages nvarchar(20))";


            // Like MisaZo_Config, this table has no AutoId or primary key. Its rows can only be
            // told apart by their column values.
            sql += "create table MisaZo_ProInitialData(BuyNumber int,ShowBuyNumber Bit,ClickNumber int,ShowClickNumber Bit,DonatePoint int,IsDonatePoint Bit,DeductPoint int,IsDeductPoint Bit,StockAlertNum int,PricesCalculationType Bit,MarketPrice decimal(18,2),ShowSelfPrice Bit,ShowMarketPrice Bit,ShowProAmount Bit,ShowProWeight Bit,ShowProPoint Bit,Languages nvarchar(20))";

            sql += "create table MisaZo_PromotionMessage(AutoId int identity(1,1) primary key,Title nvarchar(100),Content Text,AddingTime datetime default(getdate()),AlteringTime datetime,IsPublished Bit,Remarks nvarchar(200),SortingValue int,Languages nvarchar(20))";

            sql += "create table MisaZo_ProUnit(AutoId int identity(1,1) primary key,UnitName nvarchar(50),Summary nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))";

            // QuestionId is an int with no constraint. Nothing in the schema ties a reply to an
            // existing row elsewhere, so the application has to supply a matching value.
            sql += "create table MisaZo_Reply(AutoId int identity(1,1) primary key,QuestionId int,ReplyingContent Text,ReplyingTime datetime default(getdate()),ReplierName nvarchar(50),IsShielded Bit,Ip nvarchar(20))";

            sql += "create table MisaZo_SideView(AutoId int identity(1,1) primary key,ProId int,LargeViewPath nvarchar(100),SmallViewPath nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Languages nvarchar(20))";

            sql += "create table MisaZo_SubscriptionInfo(AutoId int identity(1,1) primary key,Email nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,IsCanceled Bit,BackRemarks nvarchar(200),Languages nvarchar(20))";

            sql += "create table MisaZo_Supplier(AutoId int identity(1,1) primary key,SupplierName nvarchar(20),Site nvarchar(50),Address nvarchar(100),Email nvarchar(50),Tel nvarchar(20),CellPhone nvarchar(20),Contact nvarchar(50),Fax nvarchar(20),PostCode nvarchar(10),Remarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))";


            // ThemeId is not constrained to an existing MisaZo_VoteTheme row. Vote items can
            // outlive their theme unless the application removes them.
            sql += "create table MisaZo_VoteItem(AutoId int identity(1,1) primary key,ThemeId int,ItemContent nvarchar(100),VotingNum int,SortingValue int,Languages nvarchar(20))";


            sql += "create table MisaZo_VoteTheme(AutoId int identity(1,1) primary key,ThemeContent nvarchar(100),ThemeOpen Bit,AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Languages nvarchar(20))";


            // The whole create script goes in one command and one round trip. If one create
            // statement raises an error, the exception surfaces from ExecuteNonQuery and is caught
            // below.
            SqlCommand dataBaseCreateCmd = new SqlCommand(sql, conn);
            try
            {
                conn.Open();

                // For create table statements ExecuteNonQuery has no affected rows to report and
                // returns -1. A batch that runs through therefore sets intI to -1, while a thrown
                // error leaves it at 0.
                intI = dataBaseCreateCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Closing in finally means the connection is closed whether the create batch
                // succeeded or threw.
                conn.Close();
            }

            #endregion
            // Callers get -1 after a create batch that ran and 0 after one that threw. The value
            // says nothing about the count or clear steps.
            return intI;
        }
        //用于修改配置
        //ConStr为新的链接字符串
        public static void ChangeConfig(string ConStr)
        {
            //修改配置文件
            System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
            // "~" opens web.config at the web application root. The appSettings indexer gives null
            // when there is no ConnString entry, so this line throws in that case instead of
            // adding one. The whole stored value is replaced by ConStr.
            config.AppSettings.Settings["ConnString"].Value = ConStr;
            // Save writes the change back to web.config on disk. ASP.NET watches that file and
            // restarts the application when it changes, so later requests read the new ConnString.
            config.Save();
        }

    }
}
