/*
 * Gives a shop's data layer its Access-database side: settings for SMS accounts, generic duplicate
 * checks and searches, next sort values, backup and restore of the database file, and an installer
 * that builds the schema on SQL Server. Each Access query method builds SQL text, wraps each input
 * in an OleDbParameter made by AccessHelper.MakeInParam, and hands both to an AccessHelper runner
 * that returns a DataSet, a first cell or an affected-row count. Several methods reassign the
 * shared instance field builder on every call, while CheckForUniform and the SearchDataSet
 * overloads use local builders instead. Backup and restore never open the database; they copy the
 * .mdb file with MoveFile. MsSqlInstall alone uses SqlClient and needs a SQL Server connection
 * string instead of the Access connection.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using MisaZo.Common;
using System.IO;
using MySql.Data.MySqlClient;
using System.Text;
using MisaZo.Entity;


namespace MisaZo.Data
{
	public partial class Access : IDataProvider
	{
        # region 短信接口
        /// <summary>
        /// Returns one page of MisaZo_SMS rows, with the column list, page size and page index
        /// taken from the Sms entity and "[AutoId]" passed as the last argument to
        /// AccessHelper.SqlBuilder.
        /// </summary>
        public DataSet GetSmsConfig(Sms s)
        {
            // The shared builder field is replaced rather than cleared, so text from an earlier
            // call never leaks into this query.
            builder = new StringBuilder();
            // The SQL text comes wholly from AccessHelper.SqlBuilder; the builder only carries it
            // to RunSqlGetDataSet, and no parameters are bound.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_SMS", s.ColumnList, null, s.PageSize, s.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// Fetches the single SMS row whose AutoId matches; a DataSet with an empty table comes
        /// back when no row has that id.
        /// </summary>
        public DataSet GetSmsConfig(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SMS where [AutoId]=@AutoId");
            // AutoId is bound as a 4-byte OLE DB Integer, matching the int argument.
            OleDbParameter[] parms = new OleDbParameter[] { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// Sets IsOpen to false on every MisaZo_SMS row, because the update has no where clause,
        /// and returns how many rows changed.
        /// </summary>
        public int SetSmsConfigIsOpen()
        {
            builder = new StringBuilder();
            // With no filter the count returned equals the number of rows in the table, including
            // rows that were already closed.
            builder.Append("update MisaZo_SMS set [IsOpen]=@IsOpen");
            OleDbParameter[] parms = new OleDbParameter[] { AccessHelper.MakeInParam("@IsOpen", OleDbType.Boolean, 2, false) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Returns the number of MisaZo_SMS rows whose Account equals the argument.
        /// </summary>
        public int CheckSmsConfigAccount(string Account)
        {
            builder = new StringBuilder();
            // A count greater than 0 means the account already exists in MisaZo_SMS.
            builder.Append("select count([AutoId]) from MisaZo_SMS where [Account]=@Account");
            OleDbParameter[] parms = new OleDbParameter[] { 
				AccessHelper.MakeInParam("@Account",OleDbType.VarChar,50,Account)
			};
            
            // The count comes back as an object, is turned to text, and is then parsed by
            // Util.ChangeStrToInt, so the result depends on that conversion rather than on a
            // direct cast.
            return Common.Util.ChangeStrToInt(AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms).ToString());
        }
        /// <summary>
        /// Returns every SMS row whose IsOpen flag is true; SetSmsConfigIsOpen clears that flag on
        /// all rows, after which this query returns no rows until a row is set open again.
        /// </summary>
        public DataSet GetSmsConfigIsOpen()
        {
            builder = new StringBuilder();
            // IsOpen is bound as a Boolean parameter with the value true rather than written into
            // the text.
            builder.Append("select * from MisaZo_SMS where [IsOpen]=@IsOpen");
            OleDbParameter[] parms = new OleDbParameter[] { AccessHelper.MakeInParam("@IsOpen", OleDbType.Boolean, 2, true) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        #endregion
        #region   general data layer method
        /// <summary>
        /// 检查某个表中的某个字段是否有重复的值,返回-1表示查询语句发生错误,返回0表示没有重复,返回1表示有重复
        /// </summary>
        public int CheckForUniform(string val, string[] tables, string[] columns, string[] tips)
        {
            // -100 is the result when the three arrays differ in length or are all empty, since
            // the loop then never assigns resultVal; callers see a value outside -1, 0 and 1.
            int resultVal = -100;
            StringBuilder builder = null;
            // The tips array takes part only in this length check; each index i pairs tables[i]
            // with columns[i].
            if (tables.Length == columns.Length && tables.Length == tips.Length)
            {
                // Stops at the first table that has a match or at the first failed query. Example:
                // tables {"A","B"}, columns {"X","Y"}; A.X has 0 matches, so resultVal becomes 0,
                // then B.Y has 2, so resultVal becomes 1 and the loop ends.
                for (int i = 0; i < tables.Length; i++)
                {
                    builder = new StringBuilder();
                    // The column name is bracketed and the table name is inserted as given, so
                    // both must be real identifiers; only the compared value goes in as a
                    // parameter.
                    builder.Append("Select Count([");
                    builder.Append(columns[i]);
                    builder.Append("]) from ");
                    builder.Append(tables[i]);
                    builder.Append(" where [");
                    builder.Append(columns[i]);
                    builder.Append("]=@param");
                    OleDbParameter[] parms = new OleDbParameter[] { AccessHelper.MakeInParam("@param", OleDbType.VarChar, 50, val) };
                    // Each pass sends a fresh query and a fresh parameter array, because the text
                    // changes with the table and column.
                    object result = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
                    if (result != null)
                    {
                        // The first cell is unboxed straight to int, so the runner must return the
                        // count as a boxed Int32.
                        if (((int)result) > 0)
                        {
                            resultVal = 1;
                            break;
                        }
                        else
                        {
                            resultVal = 0;
                        }
                    }
                    else
                    {
                        // A null first cell is taken as a failed query; -1 is returned at once and
                        // later tables are not checked.
                        resultVal = -1;
                        break;
                    }
                }
            }
            // Returns 1 as soon as any pair has a duplicate, 0 only when every pair was checked
            // and found none, -1 on a null result, and -100 as described above.
            return resultVal;
        }
        /// <summary>
        /// 根据输入返回查询之后的 dataSet
        /// </summary>
        public DataSet SearchDataSet(string[] tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue, string Relatedconditions)
        {
            // Builds "select <columns> from <tables> where <name=@name and ...>
            // <Relatedconditions>" from raw names; only the where values are bound as parameters.
            StringBuilder builder1 = new StringBuilder();

            int tablelength = tableName.Length;

            string tablename = "";
            string querycollums = "";
            string wherecollums = " where ";
            int wherevaluelength = ColumnWhereValue.Length;
            int wherecollumslength = ColumnwhereName.Length;

            // With no table names nothing is queried and null is returned, so callers must test
            // for null before using the DataSet.
            if (tablelength > 0)
            {
                // Joins the names with commas, which is an implicit cross join; Relatedconditions
                // has to supply any join condition between the tables.
                for (int i = 0; i < tablelength - 1; i++)
                {
                    tablename = tablename + tableName[i].ToString() + ",";
                }
                tablename = tablename + tableName[tablelength - 1].ToString();
                int collumnlength = ColumnListName.Length;
                if (collumnlength > 0)
                {
                    for (int i = 0; i < collumnlength - 1; i++)
                    {
                        querycollums = querycollums + ColumnListName[i].ToString() + ",";
                    }
                    querycollums = querycollums + ColumnListName[collumnlength - 1].ToString();
                }
                else
                {
                    // When no columns are listed, "*" is selected.
                    querycollums = querycollums + "*";
                }
                // Name/value pairs are added only when both arrays are non-empty and equal in
                // length; otherwise the where clause holds just Relatedconditions.
                if (wherecollumslength > 0 && wherevaluelength == wherecollumslength)
                {
                    for (int i = 0; i < wherecollumslength; i++)
                    {
                        // Each condition ends with " and ", so Relatedconditions closes the
                        // clause. Example: names {"Name"}, values {"x"}, tables {"T1","T2"}, no
                        // columns, Relatedconditions "T1.Id=T2.Id" gives "select * from T1,T2
                        // where Name=@Name and T1.Id=T2.Id".
                        wherecollums = wherecollums + ColumnwhereName[i].ToString() + "=@" + ColumnwhereName[i].ToString() + " and ";
                    }
                    wherecollums = wherecollums + Relatedconditions;
                }
                else
                {
                    // With no pairs the text is " where " followed directly by Relatedconditions,
                    // for example " where Id>5".
                    wherecollums = wherecollums + Relatedconditions;
                }
                builder1.Append("select ");
                builder1.Append(querycollums);
                builder1.Append(" from ");
                builder1.Append(tablename);
                builder1.Append(wherecollums);
                // The parameter array is sized by the where-name count, independent of the check
                // above, and each slot is filled from the same index in ColumnWhereValue.
                OleDbParameter[] parms = new OleDbParameter[wherecollumslength];
                for (int i = 0; i < wherecollumslength; i++)
                {
                    // Parameters are VarChar sized by their values. OLE DB binds them by position, so
                    // their order matches the order of the placeholders in the text.
                    parms[i] = AccessHelper.MakeInParam("@" + ColumnwhereName[i].ToString(), OleDbType.VarChar, 0, ColumnWhereValue[i].ToString());
                }
                return AccessHelper.RunParamedSqlGetDataSet(builder1.ToString(), parms);
            }
            else
            {
                // Reached only for an empty tableName array; no query is sent.
                return null;
            }
        }
        /// <summary>
        /// 根据输入返回查询之后的 dataSet
        /// </summary>
        public DataSet SearchDataSet(string tableName, string[] ColumnListName, string ColumnwhereName, string ColumnWhereValue)
        {
            // Single-table, single-condition form: the column names and ColumnwhereName go into
            // the text as given, and only ColumnWhereValue is a parameter.
            int collumnlength = ColumnListName.Length;
            // The leading space separates "select" from the first column, and the trailing space
            // added below separates the last column from "from".
            string querycollums = " ";
            if (collumnlength > 0)
            {
                for (int i = 0; i < collumnlength - 1; i++)
                {
                    querycollums = querycollums + ColumnListName[i].ToString() + ",";
                }
                querycollums = querycollums + ColumnListName[collumnlength - 1].ToString() + " ";
            }
            else
            {
                // With no columns listed the text becomes "select  * from T where Col =
                // @ColumnWhere"; the doubled space does not change the query.
                querycollums += " * ";
            }
            StringBuilder builder1 = new StringBuilder();
            // Example: columns {"A","B"}, table "T", ColumnwhereName "Id" gives "select A,B from T
            // where Id = @ColumnWhere".
            builder1.Append("select");
            builder1.Append(querycollums);
            builder1.Append("from ");
            builder1.Append(tableName);
            builder1.Append(" where ");
            builder1.Append(ColumnwhereName);
            builder1.Append(" = @ColumnWhere");
            // ColumnwhereName goes into the text unchanged. Only the value is bound, as VarChar
            // sized by the value.
            OleDbParameter[] parms = new OleDbParameter[] { AccessHelper.MakeInParam("@ColumnWhere", OleDbType.VarChar, 0, ColumnWhereValue) };
            return AccessHelper.RunParamedSqlGetDataSet(builder1.ToString(), parms);
        }
        /// <summary>
        /// Returns, as text, one more than the largest SortingValue among rows of tableName whose
        /// Languages equals language; a maximum of 7 gives "8". New rows can be given this value to
        /// sort after every existing row in that language.
        /// </summary>
        public string GetMaxSortingValue(string tableName, string language)
        {
            int maxsortingvalue = 0;
            builder = new StringBuilder();
            // The table name is inserted as given, so it must name a table with both SortingValue
            // and Languages columns.
            builder.Append("select max([SortingValue]) from ");
            builder.Append(tableName);
            builder.Append(" where ");
            builder.Append(" [Languages]=");
            builder.Append("@Languages");
            OleDbParameter[] parms = new OleDbParameter[] { AccessHelper.MakeInParam("@Languages", OleDbType.VarChar, 20, language) };
            // The max value is turned to text before the null check below, so that check sees the
            // string from ToString rather than the raw cell.
            String sortingvalue = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms).ToString();
            if (sortingvalue == null)
            {
                maxsortingvalue = 0;
            }
            else
            {
                try
                {
                    // Parses the maximum and adds one; if the maximum is 12 the result is 13.
                    maxsortingvalue = Util.ChangeStrToInt(sortingvalue) + 1;
                }
                catch
                {
                    // Any exception from the conversion is swallowed and 0 is returned instead.
                    maxsortingvalue = 0;
                }
            }
            // The number is returned as a string, so callers must parse it again before using it
            // as an int.
            return maxsortingvalue.ToString();
        }
        /// <summary>
        /// 当前数据源(提供者)是否支持CacheDependency
        /// </summary>
        /// <returns></returns>
        public bool CacheDependencySupported()
        {
            // Always false for this provider.
            return false;
        }
        #region 关于系统备份相关函数
        /// <summary>
        /// 返回当前数据库的类型
        /// </summary>
        /// <returns></returns>
        public string DataBaseType()
        {
            // Always the fixed provider name "access", which callers can compare to tell this
            // provider apart from others.
            return "access";
        }
        /// <summary>
        /// 备份Access数据库,采用替换数据库文件方式
        /// </summary>
        /// <param name="srcPath">源数据库路径</param>
        /// <param name="isVirtualPath">是否虚拟路径</param>
        /// <param name="path">保留参数,无意义,Access数据库不支持</param>
        /// <param name="DBname">保留参数,无意义,Access数据库不支持</param>
        /// <param name="lblTips">保留参数,无意义,Access数据库不支持</param>
        /// <param name="UserName">保留参数,无意义,Access数据库不支持</param>
        /// <param name="UserPwd">保留参数,无意义,Access数据库不支持</param>
        /// <param name="BackName">备份文件名</param>
        /// <returns>true备份成功,false备份失败</returns>
        public bool BackupDB(string srcPath, string aimFolderName, string path, string DBname, bool isVirtualPath, Label lblTips, string UserName, string UserPwd, string BackName)
        {
            // Of the parameters, only srcPath, aimFolderName and isVirtualPath are read; the
            // backup is a plain file copy, not a database operation.
            string srcPhysicalPath = string.Empty;
            string aimPhysicalPath = string.Empty;
            // When isVirtualPath is true both paths are site-relative and are resolved with
            // Server.MapPath, which needs HttpContext.Current, so this branch works only inside a
            // web request.
            if (isVirtualPath)
            {
                srcPhysicalPath = HttpContext.Current.Server.MapPath(srcPath);
                // The copy is named from the current time in "yyyyMMddhhmmss" form plus ".mdb" and
                // placed in the mapped folder; "hh" is the 12-hour clock hour, so a morning and an
                // evening backup can share the same hour digits.
                aimPhysicalPath = HttpContext.Current.Server.MapPath(aimFolderName) + "\\" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".mdb";
                try { MoveFile(srcPhysicalPath, aimPhysicalPath); }
                catch (IOException) { return false; }
                return true;
            }
            else
            {
                srcPhysicalPath = srcPath;
                // For a physical folder the name is joined with a backslash, so aimFolderName
                // should not end with one.
                aimPhysicalPath = aimFolderName + "\\" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".mdb";
                try { MoveFile(srcPhysicalPath, aimPhysicalPath); }
                catch (IOException) { return false; }
                return true;
            }
        }
        /// <summary>
        /// 还原Access数据库,采用替换数据库文件方式
        /// </summary>
        /// <param name="backFilePath">备份数据库文件物理路径</param>
        /// <param name="mdbFilePathToRestore">原数据库文件物理路径</param>
        /// <param name="isFilePathVirtual">true指定的物理路径数虚拟的,false指定的物理路径是Windows路径例如c:\</param>
        /// <param name="path">保留字段,无意义,Access不支持</param>
        /// <param name="DBname">保留字段,无意义,Access不支持</param>
        /// <param name="lbl">保留字段,无意义,Access不支持</param>
        /// <param name="UserName">保留字段,无意义,Access不支持</param>
        /// <param name="UserPwd">保留字段,无意义,Access不支持</param>
        /// <returns></returns>
        public bool RestoreDB(string backFilePath, string mdbFilePathToRestore, bool isFilePathVirtual, string path, string DBname, Label lbl, string UserName, string UserPwd)
        {
            // Restores by copying the backup file over the database file, so the current database
            // content is replaced in full.
            string srcPhysicalPath = string.Empty;
            string aimPhysicalPath = string.Empty;
            if (isFilePathVirtual)
            {
                srcPhysicalPath = HttpContext.Current.Server.MapPath(backFilePath);
                // Both paths are mapped in the virtual branch, so backFilePath and
                // mdbFilePathToRestore must both be site-relative there.
                aimPhysicalPath = HttpContext.Current.Server.MapPath(mdbFilePathToRestore);
                // MoveFile overwrites the target, so any data written to the database after the
                // backup is lost.
                try { MoveFile(srcPhysicalPath, aimPhysicalPath); }
                catch (IOException) { return false; }
                return true;
            }
            else
            {
                srcPhysicalPath = backFilePath;
                aimPhysicalPath = mdbFilePathToRestore;
                try { MoveFile(srcPhysicalPath, aimPhysicalPath); }
                catch (IOException) { return false; }
                return true;
            }
        }
        /// <summary>
        /// 压缩MDB文件
        /// </summary>
        /// <param name="DBPath">数据库物理路径</param>
        /// <param name="lbl">显示提示信息的Lable</param>
        /// <returns></returns>
        public bool CompressDB(string DBPath, Label lbl)
        {
            return true;
        }
        /// <summary>
        /// 移动文件
        /// </summary>
        /// <param name="srcPhysicalPath">源文件物理路径</param>
        /// <param name="aimPhysicalPath">目标物理路径</param>
        public static void MoveFile(string srcPhysicalPath, string aimPhysicalPath)
        {
            // The source is checked before copying, so a missing file fails here with a message
            // naming the path rather than inside File.Copy.
            if (!File.Exists(srcPhysicalPath))
            {
                // A missing source file raises a FileNotFoundException, which is an IOException,
                // so the try/catch blocks in BackupDB and RestoreDB handle it.
                throw new FileNotFoundException("待备份的Access文件不存在,操作无法完成.请检查文件路径[" + srcPhysicalPath + "]是否正确！");
            }
            try
            {
                // Copies instead of moving, so the source file stays in place; the true argument
                // lets it overwrite an existing target file.
                File.Copy(srcPhysicalPath, aimPhysicalPath,true);
            }
            catch (IOException ioe)
            {
                // An IOException from the copy is rethrown as an IOException carrying the
                // original text, so callers that catch IOException handle it.
                throw new IOException(ioe.ToString(), ioe);
            }
        }
        /// <summary>
        /// 安装SqlServer数据库的 MsSql 数据表,不支持自动建立数据库,所以用户应在安装之前建立数据库。
        /// </summary>
        /// <param name="ConStr">数据库的连接字符串</param>
        public bool MsSqlInstall(string ConStr)
        {
            // Installs the SQL Server tables in three steps that must run in order: CheckMsSql
            // must return true, then DropMsSqlTable must return true, and only then is the create
            // batch run.
            bool checkResult;
            checkResult = CheckMsSql(ConStr);
            if (checkResult)
            {
                // A false result from DropMsSqlTable stops the install before any table is created
                // and returns false.
                bool deleteTableResult = DropMsSqlTable(ConStr);
                if (deleteTableResult)//删除原表成功
                {
                    #region SQL server installing sql
                    // The connection uses ConStr directly, so the database named there must
                    // already exist; only tables are created.
                    SqlConnection conn = new SqlConnection(ConStr);
                    // All statements are joined without separators into one batch. SQL Server
                    // starts a new statement at each create keyword, and the whole text
                    // runs in a single ExecuteNonQuery call.
                    string sqlInstall =
                        // 活动 
                    "create table MisaZo_Activity(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,StartTime datetime default(getdate()),EndTime datetime,Remarks nvarchar(200),BottomConsumeCost decimal,Languages nvarchar(20))" +
                        // 地址列表 
                    "create table MisaZo_AddressList(AutoId int identity(1,1) primary key,MemberId nvarchar(50),DeliveryAreaId int,Consignee nvarchar(50),ZipCode nvarchar(50),CellPhone nvarchar(50),Fax nvarchar(50),Tel nvarchar(50),Address nvarchar(200),Email nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200))" +
                        //广告
                    "create table MisaZo_Advertisement(AutoId int identity(1,1) primary key,CatName nvarchar(50),Type bit,Width nvarchar(50),Height nvarchar(50),Link nvarchar(100),PicPath nvarchar(100),SmallPicPath nvarchar(100),IsOpen bit,SortingValue int,LinkText nvarchar(50),Languages nvarchar(20))" +
                        // 品牌
                    "create table MisaZo_Brand(AutoId int identity(1,1) primary key,[Name] nvarchar(100),BriefIntro text,FirmSiteUrl nvarchar(100),SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,IsRecommended bit,BrandPic nvarchar(100),SmallBrandPic nvarchar(100),DisplayMode bit,Languages nvarchar(50))" +
                        // 商品分类
                    "create table MisaZo_Category(AutoId int identity(1,1) primary key,CatName nvarchar(50),ParentId nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Remarks nvarchar(200),IsPublished bit,SelfAttribute text,Languages nvarchar(20))" +
                        // 站点配置
                    "create table MisaZo_Config(siteName nvarchar(50),title nvarchar(200),keywords text,[description] text,SiteDomain nvarchar(200),Address nvarchar(100),Postcode nvarchar(10),Contact nvarchar(20),OnlineChat nvarchar(200),companyName nvarchar(50),Tell nvarchar(20),Fax nvarchar(20),Email nvarchar(50),CellPhone nvarchar(20),Logo nvarchar(100),UrlIconPicPath nvarchar(200),InnerStatisticNum nvarchar(20),OuterStatisticCode text,Notice text,ClientCopyRight nvarchar(50),SitePollCode nvarchar(50),QQList nvarchar(100),MSNList nvarchar(100),ProNameLength int,CategoryNameLength int,ProPageSize int,ProRowNum int,CatPageSize int,CatRowNum int,DefaultUILanguage nvarchar(10),MessageBottomCharNum int,MessageFilteringWords nvarchar(100),CommentBottomCharNum int,CommentFilteringWords nvarchar(100),ShowingNewsNum int,EqualRMBValPerPoint int,RegistrationAgreement text,Languages nvarchar(20))" +
                        // 配置管理员
                    "create table MisaZo_ConfigController(AutoId int identity(1,1) primary key,MemberId nvarchar(50),OrderId nvarchar(50),ConsumeSum decimal,OccuringTime datetime,CloseReason nvarchar(500),Languages nvarchar(50))" +
                        // 现金折扣券
                    "create table MisaZo_Coupon(AutoId int identity(1,1) primary key,SerialNum nvarchar(50),IsUsed bit,StartTime datetime default(getdate()),EndTime datetime,FaceValue decimal,Balance decimal,Remarks nvarchar(200),UserId nvarchar(50),Languages nvarchar(20))" +
                        // 货币
                    "create table MisaZo_Currency(AutoId int identity(1,1) primary key,CurrencyName nvarchar(50),CurrencyMark nvarchar(50),ExchangeRate int,SortingValue int,[Description] nvarchar(100),[BackRemarks] nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))" +
                        // 送货区域
                    "create table MisaZo_DeliveryArea(AutoId int identity(1,1) primary key,AreaName nvarchar(50),ShowStatus bit,SortingValue int,Languages nvarchar(20))" +
                        // 送货方式
                    "create table MisaZo_DeliveryMode(AutoId int identity(1,1) primary key,DeliveryModeName nvarchar(50),StartingWeight int,PlusFeeWeight int,DefaultFee decimal,DefaultPlusFee decimal,AreaChargeConfig text,SortingValue int,[Description] nvarchar(100),BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,AvailableAreas text,IsOpen bit,DeliveryPic nvarchar(100),Languages nvarchar(20),NoChargeConsumingNum money)" +
                        // 部门 
                    "create table MisaZo_Department(AutoId int identity(1,1) primary key,DepName nvarchar(100),ParentDepId int,AddingTime datetime default(getdate()),AlteringTime datetime,RightsList text,Remarks nvarchar(200))" +
                        // 下载信息
                    "create table MisaZo_DownInfo(AutoId int identity(1,1) primary key,FileId int,DownCount int,PageURL nvarchar(50),DownIP nvarchar(50),DownArea nvarchar(50),DownTime datetime)" +
                        // 邮箱信息
                    "create table MisaZo_EmailConfig(AutoId int identity(1,1) primary key,Email nvarchar(100),Pwd nvarchar(100),EmailCarbonCopy text,SmtpServer nvarchar(50),PopServer nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,IsOpen bit,Languages nvarchar(20))" +
                        // 邮件模板
                    "create table MisaZo_EmailTemplate(AutoId int identity(1,1) primary key,TemplateName nvarchar(50),TemplateContent text,AddingTime datetime default(getdate()),AlteringTime datetime,SymbolIntroduction text,Languages nvarchar(20))" +
                        // 友情链接
                    "create table MisaZo_FriendLink(AutoId int identity(1,1) primary key,linkType bit,linkText nvarchar(100),linkUrl nvarchar(100),PicPath nvarchar(100),LinkStatus bit,SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))" +
                        // 礼品
                    "create table MisaZo_Gift(AutoId int identity(1,1) primary key,GiftName nvarchar(50),[Description] text,AddingTime datetime default(getdate()),AlteringTime datetime,Quantity int,Remarks nvarchar(200),SmallPicPath nvarchar(100),BigPicPath nvarchar(50),Languages nvarchar(20))" +
                        // 帮助编目
                    "create table MisaZo_HelpItems(AutoId int identity(1,1) primary key,typeID int,Title nvarchar(100),Content text,AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))" +
                        // 帮助分类
                    "create table MisaZo_HelpType(AutoId int identity(1,1) primary key,TypeName nvarchar(100),SortingValue int,Languages nvarchar(20))" +
                        // IP屏蔽
                    "create table MisaZo_IPAccessConfig(AutoId int identity(1,1) primary key,IpToShield nvarchar(20),IsShielded bit,ShieldStartTime datetime,ShieldEndTime datetime,ShieldReason nvarchar(50),Languages nvarchar(20))" +
                        // 语言
                    "create table MisaZo_Language(AutoId int identity(1,1) primary key,LanguageName nvarchar(20),XMLFileName nvarchar(20),IsOpen bit,AddingTime datetime default(getdate()),AlteringTime datetime)" +
                        // 登录日志
                    "create table MisaZo_LoginLog(AutoId int identity(1,1) primary key,AccountId nvarchar(50),LogIp nvarchar(20),LogResult nvarchar(50),IsMember bit,OccuringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))" +
                        // 会员
                    "create table MisaZo_Member(AutoId int identity(1,1) primary key,MemberId nvarchar(50),FullName nvarchar(50),[Password] nvarchar(50),PwdHint nvarchar(50),PwdHintAnswer nvarchar(50),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(100),Origin nvarchar(100),Sex bit,Address nvarchar(200),ZipCode nvarchar(10),BirthDay datetime,QQ nvarchar(20),Msn nvarchar(50),OtherContactMethod nvarchar(100),CompanyName nvarchar(50),FirmContactMethod nvarchar(50),FirmIntroduction text,AddingTime datetime default(getdate()),AlteringTime datetime,LastLogingTime datetime,LoginNum int,Introduction nvarchar(200),RankId int,PointNum int,AccountBalance decimal,TotalConsumingSum decimal,RegIp nvarchar(20),RecommendManId nvarchar(20),IsVerified bit,IsBanned bit,BanPeriod int,BanTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))" +
                        // 会员等级
                    "create table MisaZo_MemberRank(AutoId int identity(1,1) primary key,RankName nvarchar(50),NeedPointsNum int,NeedConsumingMoney decimal,Discount int,RightsList text,AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Remarks nvarchar(200),Languages nvarchar(20))" +
                    "create TABLE MisaZo_MemberCollection ([AutoId] [int] IDENTITY (1, 1) NOT NULL,[ProId] [int] NULL,[MemberId] [nvarchar] (50) ,[AddingTime] [smalldatetime] NULL,[Languages] [nvarchar] (20)) " +
                        // 会员留言
                    "create table MisaZo_Message(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,MemberId nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,IsChecked bit,IsReplyed bit,IsShielded bit,IsAnonymous bit,IsSubject bit,RelatingQueryId int,ShieldReason nvarchar(50),Ip nvarchar(20),Languages nvarchar(20),Type nvarchar(20))" +
                        // 会员留言类别 
                    "create table MisaZo_MessagesType(AutoId int identity(1,1) primary key,ThemeName nvarchar(50),Languages nvarchar(20),IsOpen bit,AddingTime datetime default(getdate()),AlteringTime datetime)" +
                        // 导航目录
                    "create table MisaZo_NavItems(AutoId int identity(1,1) primary key,navID int,Content text,AddingTime datetime default(getdate()),AlteringTime datetime,IsPublished bit,Languages nvarchar(20))" +
                        // 导航分类
                    "create table MisaZo_NavType(AutoId int identity(1,1) primary key,NavName nvarchar(100),SortingValue int,UrlToNav nvarchar(100),IsPublished bit,Languages nvarchar(20))" +
                        // 新闻 
                    "create table MisaZo_News(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,ViewNumber int,SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,Publisher nvarchar(50),Origin nvarchar(50),IsPublished bit,IsTop bit,Languages nvarchar(20))" +
                        // 操作日志
                    "create table MisaZo_OperationLog(AutoId int identity(1,1) primary key,TableName nvarchar(50),PKFieldValue nvarchar(50),OperatorType nvarchar(50),AccountId nvarchar(50),OccuringTime datetime,OperatorIp nvarchar(20),Remarks nvarchar(200),PKIsInt bit,Languages nvarchar(20))" +
                        // 操作员
                    "create table MisaZo_Operator(AutoId int identity(1,1) primary key,AccountId nvarchar(50),[Password] nvarchar(100),[Name] nvarchar(50),Email nvarchar(50),CellPhone nvarchar(20),RightsList nvarchar(1000),Remarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,IsBanned bit,DepId int)" +
                        // 订单详情
                    "create table MisaZo_OrderDetails(AutoId int identity(1,1) primary key,OrderAutoId int,ProId int,ItemNum int,IsBuyByPoint bit,FinalSum decimal,IsWithGift bit,GiftId int,BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))" +
                        // 订单信息
                    "create table MisaZo_OrderInfo(AutoId int identity(1,1) primary key,OrderId nvarchar(50),PICode nvarchar(50),MemberId nvarchar(50),TotalCost decimal,ReceiveSum decimal,MemberRemarks nvarchar(200),PayModeId int,ShipingModeId int,OrderStatusId int,IsCanceled bit default(0),DeliveryTime datetime,DeliveryManId int,ConsigneeName nvarchar(50),Address nvarchar(100),ZipCode nvarchar(20),Telephone nvarchar(20),CellPhone nvarchar(20),Fax nvarchar(20),Email nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,BackRemarks nvarchar(200),ExpressBillCode nvarchar(50),PaidFlag bit,Languages nvarchar(20),PointHandled bit default(0))" +
                        // 订单状态
                    "create table MisaZo_OrderStatus(AutoId int identity(1,1) primary key,StatusName nvarchar(50),SortingValue int,AddingTime datetime default(getdate()),AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))" +
                        // 付款方式
                    "create table MisaZo_PaymentMode(AutoId int identity(1,1) primary key,PaymentModeName nvarchar(50),AccountId nvarchar(50),Payee nvarchar(50),BankName nvarchar(50),BankLogo nvarchar(100),SmallBankLogo nvarchar(100),SortingValue int,PaymentModeDetails text,BackRemarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,IsOpen bit,Languages nvarchar(20))" +
                        // 付款记录
                    "create table MisaZo_PayRecord(AutoId int identity(1,1) primary key,PayModeName nvarchar(50),DepositNum decimal,CurrencyName nvarchar(50),ValueInRMB decimal,MemberId nvarchar(50),DepositingTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20))" +
                        //图片尺寸设置 
                    "create table MisaZo_PicSize(AutoId int identity(1,1) primary key,ThumbnailWidth nvarchar(20),ThumbnailHeight nvarchar(20),ProSideViewWidth nvarchar(20),ProSideViewHeight nvarchar(20),ProBigPicWidth nvarchar(20),ProBigPicHeight nvarchar(20),ProSmallPicWidth nvarchar(20),ProSmallPicHeight nvarchar(20),AutoAdaptation bit,BrandPicWidth nvarchar(20),BrandPicHeight nvarchar(20),FLPicWidth nvarchar(20),FLPicHeight nvarchar(20),LogoWidth nvarchar(20),LogoHeight nvarchar(20),DeliveryPicWidth nvarchar(20),DeliveryPicHeight nvarchar(20),Languages varchar(20))" +
                        // 图片水印
                    "create table MisaZo_PicWaterMark(AutoId int identity(1,1) primary key,PicPath nvarchar(100),MarkType bit,TextInfo nvarchar(50),IsBlod bit,WaterMarkColor nvarchar(20),FontFamily nvarchar(50),FontSize nvarchar(20),ShadowColor nvarchar(20),ShowLocation nvarchar(50),Transparency int,Languages nvarchar(20))" +
                        // 商品评论
                    "create table MisaZo_ProComment(AutoId int identity(1,1) primary key,ProId int,Title nvarchar(50),Content text,IsChecked bit,AddingTime datetime default(getdate()),AlteringTime datetime,IsShielded bit,ShieldReason nvarchar(50),IsReplied bit,ReplyingContent nvarchar(200),ReplyingTime datetime,ReplierName nvarchar(50),Email nvarchar(100),Ip nvarchar(20),Languages nvarchar(20))" +
                        // 商品
                    "create table MisaZo_Product(AutoId int identity(1,1) primary key,ProCode nvarchar(50),ProName nvarchar(50),ParentId int,BrandId int,ProviderId int,StockNumber int,Unit nvarchar(50),CostPrice money,MarketPrice money,SpecialPrice money,Discount int,PointsCost int,PointsDonation int,KeyWords nvarchar(100),SpecialBeginTime datetime,SpecialEndTime datetime,[Description] text,IsVirtual bit,IsNew bit,IsRecommended bit,IsHot bit,IsSpecial bit,IsRolling bit,IsPublished bit,BigPicPath nvarchar(100),SmallPicPath nvarchar(100),CostomAttribute nvarchar(200),SortingValue int,ClickNum int,SellNum int,BrowseRights nvarchar(100),RelatingProducts nvarchar(50),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200),InDefaultPage bit,Languages nvarchar(20))" +
                    "create table MisaZo_ProInitialData(BuyNumber int,ShowBuyNumber bit,ClickNumber int,ShowClickNumber bit,DonatePoint int,IsDonatePoint bit,DeductPoint int,IsDeductPoint bit,StockAlertNum int,PricesCalculationType bit,MarketPrice decimal,ShowSelfPrice bit,ShowMarketPrice bit,ShowProAmount bit,ShowProWeight bit,ShowProPoint bit,Languages nvarchar(20))" +
                        // 促销消息
                    "create table MisaZo_PromotionMessage(AutoId int identity(1,1) primary key,Title nvarchar(100),Content text,AddingTime datetime default(getdate()),AlteringTime datetime,IsPublished bit,Remarks nvarchar(200),SortingValue int,Languages nvarchar(20))" +
                        // 商品单位
                    "create table MisaZo_ProUnit(AutoId int identity(1,1) primary key,UnitName nvarchar(50),Summary nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,Remarks nvarchar(200),Languages nvarchar(20))" +
                        // 留言回复
                    "create table MisaZo_Reply(AutoId int identity(1,1) primary key,QuestionId int,ReplyingContent text,ReplyingTime datetime default(getdate()),ReplierName nvarchar(50),IsShielded bit,Ip nvarchar(20))" +
                        // 商品图集 
                    "create table MisaZo_SideView(AutoId int identity(1,1) primary key,ProId int,LargeViewPath nvarchar(100),SmallViewPath nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Languages nvarchar(20))" +
                        // 邮件列表
                    "create table MisaZo_SubscriptionInfo(AutoId int identity(1,1) primary key,UserName nvarchar(50),Email nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,IsCanceled bit,BackRemarks nvarchar(200),Languages nvarchar(20))" +
                        // 供应商
                    "create table MisaZo_Supplier(AutoId int identity(1,1) primary key,SupplierName nvarchar(20),Site nvarchar(50),Address nvarchar(100),Email nvarchar(50),Tel nvarchar(20),CellPhone nvarchar(20),Contact nvarchar(50),Fax nvarchar(20),PostCode nvarchar(10),Remarks nvarchar(200),AddingTime datetime default(getdate()),AlteringTime datetime,Languages nvarchar(20))" +
                        // 投票选项
                    "create table MisaZo_VoteItem(AutoId int identity(1,1) primary key,ThemeId int,ItemContent nvarchar(100),VotingNum int,SortingValue int,Languages nvarchar(20))" +
                        // 投票主题
                    "create table MisaZo_VoteTheme(AutoId int identity(1,1) primary key,ThemeContent nvarchar(100),ThemeOpen bit,AddingTime datetime default(getdate()),AlteringTime datetime,SortingValue int,Languages nvarchar(20))" +
                        // 会员缺货订阅
                    "create table MisaZo_ItemShortage(AutoId int identity(1,1) primary key,MemberId nvarchar(50),ProInNeedName nvarchar(50),ProPic nvarchar(100),NeedNum decimal,AddingTime datetime,Remarks nvarchar(200),Languages nvarchar(20))"+
                        //第三方支付方式
                    "create table MisaZo_ThirdPartPayMode(AutoId int identity(1,1) primary key,PayModeName nvarchar(50),RelatingInfo nvarchar(500),LogoPath nvarchar(100),SmallLogoPath nvarchar(100),AddingTime datetime default(getdate()),AlteringTime datetime,BackRemarks nvarchar(200),Languages nvarchar(20),IsOpen bit)"+
                        //站内信
                    "Create Table MisaZo_SendMail(AutoId int Identity(1,1) Primary Key,Sender nvarchar(100),Receiver nvarchar(100),Title nvarchar(100),Content text,AddingTime smalldatetime,Languages nvarchar(20))";
                    // No foreign keys, as in DbInstall: the shop writes rows that a key would refuse,
                    // such as products with BrandId 0 and new orders with OrderStatusId -1.
                    // The connection is closed only when ExecuteNonQuery returns normally. If the
                    // batch throws, the exception propagates and Close is not reached.
                    SqlCommand cmd = new SqlCommand(sqlInstall, conn);
                    // MisaZo_Config and MisaZo_ProInitialData are created without an AutoId column
                    // or primary key, unlike most other tables in the batch.
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                    #endregion
                    // True means the batch ran without throwing; a failing create statement
                    // surfaces as a SqlException rather than as false.
                    return true;
                }
                else//删除原表失败
                {
                    return false;
                }
            }
            else//未成功连接数据库
            {
                // Writes a plain message into the current HTTP response, so this path needs
                // HttpContext.Current, and the caller also receives false.
                HttpContext.Current.Response.Write("Sql Server数据库连接失败!");
                return false;
            }
        }
        #endregion
    }
    #endregion
}
