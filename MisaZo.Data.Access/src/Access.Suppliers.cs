/*
 * Stores and reads email subscriptions, suppliers, mail-server settings and delivery addresses in
 * an Access database through OleDb, and adds one static general-purpose query. Most methods reset
 * the shared builder field, write a SQL statement into it, and build an OleDbParameter array with
 * AccessHelper.MakeInParam. They then pass both to an AccessHelper runner that returns an
 * affected-row count, a DataSet or a single cell value. Paged list and search methods instead give
 * AccessHelper.SqlBuilder a table name, column list, optional where fragment, page size, page
 * index and sort column, then run the SQL it returns. Every insert and update stamps AddingTime or
 * AlteringTime with DateTime.Now rather than any time held on the entity.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class Access : IDataProvider
    {
        #region 留言回复
        /// <summary>
        /// No query runs here; the method returns null for every input, so callers must handle a
        /// null DataSet.
        /// </summary>
        public DataSet SearchReply(Reply r)
        {
            return null;
        }
        #endregion

        #region 邮箱订阅
        /// <summary>
        /// Counts subscription rows whose Email equals the given address exactly, so a result of 0
        /// means the address is not stored yet.
        /// </summary>
        public int CheckSubscriptionEmail(SubscriptionInfo ssi)
        {
            this.builder = new StringBuilder();
            this.builder.Append("select count([email]) from MisaZo_SubscriptionInfo where [email]=@email");
            // OleDb fills placeholders by position, not by name, so this single parameter fills
            // the single @email placeholder even though its name is cased differently.
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@Email",OleDbType.VarChar,50,ssi.Email)
			};
            object o = AccessHelper.RunParamedSqlGetFirstCellValue(this.builder.ToString(), parameters);
            // A null first cell yields 0; otherwise the boxed count is unboxed straight to int.
            if (o != null)
                return (int)o;
            else return 0;
        }
        /// <summary>
        /// Inserts one subscription row and returns the affected-row count from the helper,
        /// normally 1.
        /// </summary>
        public int AddSubScriptionInfo(SubscriptionInfo ssi)
        {
            this.builder = new StringBuilder();
            this.builder.Append("insert into MisaZo_SubscriptionInfo([Email],[AddingTime],[IsCanceled],[BackRemarks],[UserName],[Languages])");
            this.builder.Append("values(@Email,@AddingTime,@IsCanceled,@BackRemarks,@UserName,@Languages)");
            // The order of these six entries must match the VALUES list, because OleDb binds them
            // positionally. AddingTime comes from DateTime.Now and not from ssi.AddingTime.
            OleDbParameter[] parameters ={                          
				AccessHelper.MakeInParam("@Email", OleDbType.VarChar,50,ssi.Email),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now),
                AccessHelper.MakeInParam("@IsCanceld",OleDbType.Boolean,2,ssi.IsCanceled),
                AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,ssi.BackRemarks),
				AccessHelper.MakeInParam("@UserName",OleDbType.VarChar,50,ssi.UserName),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ssi.Languages)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);

        }
        /// <summary>
        /// Overwrites Email, IsCanceled, BackRemarks and Languages on the row with this AutoId and
        /// sets AlteringTime to now. UserName and AddingTime keep their stored values, and the
        /// result is 0 when no row has that AutoId.
        /// </summary>
        public int EditSubScriptionInfo(SubscriptionInfo ssi)
        {
            builder = new StringBuilder();
            this.builder.Append("update MisaZo_SubscriptionInfo set [Email]=@Email,[AlteringTime]=@AlteringTime,[IsCanceled]=@IsCanceled,[BackRemarks]=@BackRemarks,[Languages]=@Languages where [AutoId]=@AutoId");
            // Binding is positional, so the second entry, labelled @AddingTime, fills the
            // @AlteringTime placeholder. AutoId must stay last so that it fills the WHERE clause.
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@Email", OleDbType.VarChar,50,ssi.Email),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now),//获取当前日期
                AccessHelper.MakeInParam("@IsCanceld",OleDbType.Boolean,2,ssi.IsCanceled),
                AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,ssi.BackRemarks),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ssi.Languages),
				AccessHelper.MakeInParam("@AutoId", OleDbType.Integer,4,ssi.AutoId)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }
        /// <summary>
        /// Removes the single row keyed by AutoId and returns how many rows went, which is 0 when
        /// the id is unknown.
        /// </summary>
        public int DelSubScriptionInfo(SubscriptionInfo ssi)
        {
            builder = new StringBuilder();
            this.builder.Append("delete from MisaZo_SubscriptionInfo where [AutoId]=@AutoId");
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@AutoId", OleDbType.Integer,4,ssi.AutoId)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }
        /// <summary>
        /// Removes every row whose Email matches exactly, so the returned count can be more than 1
        /// when an address was stored more than once.
        /// </summary>
        public int DelSubScriptionInfoByEmail(SubscriptionInfo ssi)
        {
            builder = new StringBuilder();
            this.builder.Append("delete from MisaZo_SubscriptionInfo where [Email]=@Email");
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@Email", OleDbType.VarChar,50,ssi.Email)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }
        /// <summary>
        /// Builds a paged list of the columns in ssi.ColumnList, with no filter and sorted by
        /// AutoId, and runs it without parameters.
        /// </summary>
        public DataSet GetSubScriptionInfo(SubscriptionInfo ssi)
        {
            builder = new StringBuilder();
            builder.Append(AccessHelper.SqlBuilder("misazo_subscriptioninfo", ssi.ColumnList, null, ssi.PageSize, ssi.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// Access stores a Yes/No false as 0, so this returns every non-cancelled subscription,
        /// with all columns and no paging.
        /// </summary>
        public DataSet GetAvailableSubsciptionInfo()
        {
            builder = new StringBuilder();
            builder.Append("Select * from misazo_subscriptioninfo where [iscanceled]=0");
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// Returns the row for one AutoId, or a DataSet with an empty table when none matches.
        /// </summary>
        public DataSet GetSubScriptionInfo(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SubscriptionInfo where [AutoId]=@AutoId");
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
			};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// Paged subscription search. The builder collects a where fragment of " and ..."
        /// conditions while the values list collects the matching parameters in the same order.
        /// </summary>
        public DataSet SearchSubScriptionInfo(SubscriptionInfo ssi)
        {
            this.builder = new StringBuilder();
            ArrayList values = new ArrayList();
            // DateTime.MinValue means no date filter. Any other value must equal the stored
            // AddingTime exactly, time of day included, because the comparison is plain equality.
            if (!ssi.AddingTime.Equals(DateTime.MinValue))
            {
                this.builder.Append(" and AddingTime=@AddingTime");
                values.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, ssi.AddingTime));
            }
            // Only an empty string skips this filter. Otherwise the value is wrapped in %
            // wildcards, so "abc" matches any Email that contains abc.
            if (ssi.Email != "")
            {
                this.builder.Append(" and Email like '%'+@Email+'%'");
                values.Add(AccessHelper.MakeInParam("@Email", OleDbType.VarChar, 50, ssi.Email));
            }
            // Conditions and parameters were appended in step, so the array lines up with the
            // placeholders. With both filters set, the fragment is " and AddingTime=@AddingTime
            // and Email like '%'+@Email+'%'" and the array is [AddingTime, Email].
            OleDbParameter[] parameters = (OleDbParameter[])values.ToArray(typeof(OleDbParameter));
            // A second builder is needed because builder still holds the where fragment that is
            // passed into SqlBuilder below.
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_SubscriptionInfo", ssi.ColumnList, this.builder.ToString(), ssi.PageSize, ssi.PageIndex, "[AutoId]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }
        #endregion

        #region 供应商管理
        /// <summary>
        /// Inserts one supplier with twelve columns and returns the affected-row count.
        /// </summary>
        public int AddSupplier(Supplier s)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Supplier([SupplierName],[Site],[Address],[Email],[Tel],[CellPhone],[Contact],[Fax],[PostCode],[Remarks],[AddingTime],[Languages])values(");
            builder.Append("@SupplierName,@Site,@Address,@Email,@Tel,@CellPhone,@Contact,@Fax,@PostCode,@Remarks,@AddingTime,@Languages)");
            // These entries follow the column order of the INSERT one for one, because OleDb binds
            // positionally. AddingTime is always the current time.
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@SupplierName", OleDbType.VarChar,50,s.SupplierName),
                AccessHelper.MakeInParam("@Site", OleDbType.VarChar,50,s.Site),
                AccessHelper.MakeInParam("@Address", OleDbType.VarChar,100,s.Address),
                AccessHelper.MakeInParam("@Email", OleDbType.VarChar,50,s.Email),
                AccessHelper.MakeInParam("@Tel", OleDbType.VarChar,20,s.Tel),
                AccessHelper.MakeInParam("@CellPhone", OleDbType.VarChar,20,s.CellPhone),
                AccessHelper.MakeInParam("@Contact", OleDbType.VarChar,50,s.Contact),
                AccessHelper.MakeInParam("@Fax", OleDbType.VarChar,20,s.Fax),
                AccessHelper.MakeInParam("@PostCode", OleDbType.VarChar,10,s.PostCode),
                AccessHelper.MakeInParam("@Remarks", OleDbType.VarChar,200,s.Remarks),//备注
				AccessHelper.MakeInParam("@AddingTime", OleDbType.Date,4, DateTime.Now),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,s.Languages)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);

        }
        /// <summary>
        /// Overwrites every editable supplier column on the row with this AutoId and sets
        /// AlteringTime to now; AddingTime is left unchanged.
        /// </summary>
        public int EditSupplier(Supplier s)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_Supplier set [SupplierName]=@SupplierName,[Site]=@Site,[Address]=@Address,[Email]=@Email,[Tel]=@Tel,[CellPhone]=@CellPhone,[Contact]=@Contact,[Fax]=@Fax,[PostCode]=@PostCode,[Remarks]=@Remarks,[AlteringTime]=@AlteringTime,[Languages]=@Languages where [AutoId]=@AutoId");
            // The last entry is named without an @ prefix, yet it still fills @AutoId because only
            // its position counts. Keep it last.
            OleDbParameter[] parameters ={
                AccessHelper.MakeInParam("@SupplierName", OleDbType.VarChar,50,s.SupplierName),
                AccessHelper.MakeInParam("@Site", OleDbType.VarChar,50,s.Site),
                AccessHelper.MakeInParam("@Address", OleDbType.VarChar,100,s.Address),
                AccessHelper.MakeInParam("@Email", OleDbType.VarChar,50,s.Email),
                AccessHelper.MakeInParam("@Tel", OleDbType.VarChar,20,s.Tel),
                AccessHelper.MakeInParam("@CellPhone", OleDbType.VarChar,20,s.CellPhone),
                AccessHelper.MakeInParam("@Contact", OleDbType.VarChar,50,s.Contact),
                AccessHelper.MakeInParam("@Fax", OleDbType.VarChar,20,s.Fax),
                AccessHelper.MakeInParam("@PostCode", OleDbType.VarChar,10,s.PostCode),
                AccessHelper.MakeInParam("@Remarks", OleDbType.VarChar,200,s.Remarks),//备注
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,DateTime.Now),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,s.Languages),
				AccessHelper.MakeInParam("AutoId", OleDbType.Integer,4,s.AutoId)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }
        /// <summary>
        /// Deletes the supplier row with this AutoId; the parameter binds by position, as in the
        /// other methods.
        /// </summary>
        public int DelSupplier(Supplier s)
        {
            builder = new StringBuilder();
            this.builder.Append("delete from MisaZo_Supplier where [AutoId]=@AutoId");
            OleDbParameter[] parameters ={						
				AccessHelper.MakeInParam("AutoId", OleDbType.Integer,4,s.AutoId)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }
        /// <summary>
        /// Returns the supplier row for one AutoId, or an empty table when none matches.
        /// </summary>
        public DataSet GetSupplier(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Supplier where [AutoId]=@AutoId");
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("AutoId",OleDbType.Integer,4,AutoId)
			};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// Paged supplier list with no filter, sorted by SortingValue, whereas SearchSupplier sorts
        /// by AutoId.
        /// </summary>
        public DataSet GetSupplier(Supplier s)
        {
            builder = new StringBuilder();
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Supplier", s.ColumnList, null, s.PageSize, s.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// Paged supplier search on SupplierName and Contact, each as a contains-match.
        /// </summary>
        public DataSet SearchSupplier(Supplier s)
        {
            this.builder = new StringBuilder();
            ArrayList values = new ArrayList();
            // An empty string leaves the filter out. A value such as "Li" matches any SupplierName
            // that contains Li.
            if (s.SupplierName != "")
            {
                this.builder.Append(" and [SupplierName] like '%'+@SupplierName+'%'");
                values.Add(AccessHelper.MakeInParam("@SupplierName", OleDbType.VarChar, 50, s.SupplierName));
            }
            if (s.Contact != "")
            {
                this.builder.Append(" and [Contact] like '%'+@Contact+'%'");
                values.Add(AccessHelper.MakeInParam("@Contact", OleDbType.VarChar, 50, s.Contact));
            }
            // The parameter array follows the order in which the conditions were added, so the
            // name filter's value comes before the contact filter's.
            OleDbParameter[] parameters = (OleDbParameter[])values.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Supplier", s.ColumnList, this.builder.ToString(), s.PageSize, s.PageIndex, "[AutoId]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }

        /// <summary>
        /// Looks up one supplier's name by AutoId for display purposes.
        /// </summary>
        public string GetSupplierName(int autoId)
        {
            this.builder = new StringBuilder();
            this.builder.Append("select [SupplierName] from misazo_supplier where autoid=@autoid");
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@autoid",OleDbType.Integer,4,autoId)
			};

            // When the helper returns null, the result is string.Empty. A DBNull cell also becomes
            // an empty string, because DBNull.ToString returns "".
            object o = AccessHelper.RunParamedSqlGetFirstCellValue(this.builder.ToString(), parameters);
            if (o != null)
                return o.ToString();
            return string.Empty;
        }
        #endregion

        #region 邮件服务器管理
        /// <summary>
        /// Inserts a mail-server configuration row and returns the affected-row count.
        /// </summary>
        public int AddEmailConfig(EmailConfig ec)
        {
            this.builder = new StringBuilder();
            this.builder.Append("INSERT INTO MisaZo_EmailConfig ( ");
            this.builder.Append("[Email] ,[Pwd] ,[EmailCarbonCopy] ,[SmtpServer] ,[PopServer] ,");
            this.builder.Append("[AddingTime],[IsOpen],[Languages]) VALUES (@Email,@Pwd,@EmailCarbonCopy,@SmtpServer,");
            this.builder.Append("@PopServer,@AddingTime,@IsOpen,@Languages)");
            // EmailCarbonCopy goes as LongVarChar, the Access memo type, so it is not held to the
            // short sizes the other text fields use. Entry order must match the VALUES list.
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@Email",OleDbType.VarChar,100,ec.Email),
                AccessHelper.MakeInParam("@Pwd",OleDbType.VarChar,100,ec.Pwd),
                AccessHelper.MakeInParam("@EmailCarbonCopy",OleDbType.LongVarChar,80000,ec.EmailCarbonCopy),//抄报邮件
                AccessHelper.MakeInParam("@SmtpServer",OleDbType.VarChar,50,ec.SmtpServer),
                AccessHelper.MakeInParam("@PopServer",OleDbType.VarChar,50,ec.PopServer),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,ec.IsOpen),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ec.Languages)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }
        /// <summary>
        /// Access stores a Yes/No true as -1, so this selects every configuration currently marked
        /// open.
        /// </summary>
        public DataSet GetOpenEmailConfig()
        {
            builder = new StringBuilder();
            builder.Append("Select * from misazo_emailconfig where [IsOpen]=-1");
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// Overwrites all configuration fields on the row with this AutoId and sets AlteringTime to
        /// now.
        /// </summary>
        public int EditEmailConfig(EmailConfig ec)
        {
            this.builder = new StringBuilder();
            this.builder.Append("UPDATE MisaZo_EmailConfig set ");
            this.builder.Append("[Email] = @Email,[Pwd] = @Pwd,[EmailCarbonCopy] = @EmailCarbonCopy,");
            this.builder.Append("[SmtpServer] = @SmtpServer,[PopServer] = @PopServer,");
            this.builder.Append("[AlteringTime] = @AlteringTime,[IsOpen]=@IsOpen,[Languages]=@Languages WHERE [AutoId]=@AutoId");
            // AutoId must remain the last entry to fill the WHERE placeholder. The trailing comma
            // is legal in a C# array initializer.
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@Email",OleDbType.VarChar,100,ec.Email),
                AccessHelper.MakeInParam("@Pwd",OleDbType.VarChar,100,ec.Pwd),
                AccessHelper.MakeInParam("@EmailCarbonCopy",OleDbType.LongVarChar,80000,ec.EmailCarbonCopy),//抄报邮件
                AccessHelper.MakeInParam("@SmtpServer",OleDbType.VarChar,50,ec.SmtpServer),
                AccessHelper.MakeInParam("@PopServer",OleDbType.VarChar,50,ec.PopServer),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,ec.IsOpen),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ec.Languages),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,ec.AutoId),
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }

        /// <summary>
        /// Deletes one configuration by AutoId and returns the affected-row count.
        /// </summary>
        public int DelEmailConfig(EmailConfig ec)
        {
            this.builder = new StringBuilder();
            this.builder.Append("Delete from  MisaZo_EmailConfig where [AutoId]=@AutoId");
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,ec.AutoId)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }
        /// <summary>
        /// Returns the configuration row for one AutoId, or an empty table when none matches.
        /// </summary>
        public DataSet GetEmailConfig(int AutoId)
        {
            this.builder = new StringBuilder();
            this.builder.Append("Select * from  MisaZo_EmailConfig where [AutoId]=@AutoId");
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
			};
            return AccessHelper.RunParamedSqlGetDataSet(this.builder.ToString(), parameters);
        }
        /// <summary>
        /// Paged list of configurations sorted by AutoId. It passes the SQL from SqlBuilder
        /// straight to the runner without using the builder field.
        /// </summary>
        public DataSet GetEmailConfig(EmailConfig ec)
        {
            return AccessHelper.RunSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_EmailConfig", ec.ColumnList, null, ec.PageSize, ec.PageIndex, "[AutoId]"));
        }
        /// <summary>
        /// Returns null for every input without querying, so callers must handle a null result.
        /// </summary>
        public DataSet SearchEmailConfig(EmailConfig ec)
        {
            return null;
        }
        /// <summary>
        /// Sets IsOpen to false on every row except the given AutoId and leaves that row untouched.
        /// After an update that marks this row open, it is the only open one.
        /// </summary>
        public int ResetOpenStatus(EmailConfig ec)
        {
            this.builder = new StringBuilder();
            this.builder.Append("Update misazo_Emailconfig set [IsOpen]=0 where [AutoId]<>@AutoId");
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,ec.AutoId)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }
        /// <summary>
        /// Counts all configuration rows. A null first cell yields 0, and anything else is unboxed
        /// straight to int.
        /// </summary>
        public int GetAllConfigRows()
        {
            this.builder = new StringBuilder();
            this.builder.Append("Select count(*) from misazo_emailconfig");
            object o = AccessHelper.RunSqlGetFirstCellValue(this.builder.ToString());
            if (o != null)
                return (int)o;
            else return 0;
        }
        #endregion

        #region GeneralQueryTable
        /// <summary>
        /// 通用查询语句（返回当前表中，当前字段所有记录）
        /// </summary>
        /// <param name="colsToQuery">查询的字段</param>
        /// <param name="colToQueryBy">查询的字段名</param>
        /// <param name="terms">查询标准（=,!=,like）</param>
        /// <param name="valToQueryBy">查询值</param>
        /// <param name="orderTerms">排序</param>
        public static DataSet GeneralQuery(string tableName, string colsToQuery, string colToQueryBy, string terms, object valToQueryBy, object orderTerms)
        {
            // Builds the SQL by plain concatenation, with table, column, operator and order text
            // inserted verbatim. For example, ("T","*","Id","=",5,"order by Id") gives "select  *
            // from T  where Id = 5 order by Id".
            StringBuilder sb = new StringBuilder();
            // The array starts empty, so the numeric path runs with no parameters at all.
            OleDbParameter[] parameters = new OleDbParameter[0];
            sb.Append("select  ");
            sb.Append(colsToQuery);
            sb.Append(" from ");
            sb.Append(tableName);
            sb.Append(" ");
            sb.Append(" where ");
            sb.Append(colToQueryBy);
            sb.Append(" ");
            sb.Append(terms);
            sb.Append(" ");
            // valToQueryBy must not be null, because ToString is called on it. When Util.IsNumber
            // accepts its text, the value is written into the SQL as a literal; otherwise it goes
            // through a single parameter.
            if (Util.IsNumber(valToQueryBy.ToString()))
            {
                sb.Append(valToQueryBy);
            }
            else
            {
                sb.Append("@valToQueryBy");
                // This constructor takes a name and a value, and the value is always passed as a
                // string, whatever the original type.
                parameters = new OleDbParameter[] { new OleDbParameter("@valToQueryBy", valToQueryBy.ToString()) };
            }
            sb.Append(" ");
            // orderTerms must carry its own keyword, as in "order by [AutoId] desc". When it is
            // null, no ordering clause is added.
            if (orderTerms != null)
            {
                sb.Append(orderTerms);
            }
            return AccessHelper.RunParamedSqlGetDataSet(sb.ToString(), parameters);
        }
        #endregion

        #region 收货地址管理

        /// <summary>
        /// Inserts one delivery address for a member and returns the affected-row count.
        /// </summary>
        public int AddList(AddressList al)
        {
            this.builder = new StringBuilder();
            this.builder.Append("insert into MisaZo_AddressList([MemberId],[DeliveryAreaId],[Consignee],[ZipCode],[CellPhone],");
            this.builder.Append("[Fax],[Tel],[Address],[Email],[AddingTime],[Remarks]) values");
            this.builder.Append("(@MemberId,@DeliveryAreaId,@Consignee,@ZipCode,@CellPhone,@Fax,@Tel,@Address,@Email,@AddingTime,");
            this.builder.Append("@Remarks)");
            // The order of these entries matches the column list one for one. MemberId is sent as
            // text, and AddingTime is always the current time.
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar,50,al.MemberId),
                AccessHelper.MakeInParam("@DeliveryAreaId",OleDbType.VarChar,50,al.DeliveryAreaId),
                AccessHelper.MakeInParam("@Consignee",OleDbType.VarChar,50,al.Consignee),
                AccessHelper.MakeInParam("@ZipCode",OleDbType.VarChar,50,al.ZipCode),
                AccessHelper.MakeInParam("@CellPhone",OleDbType.VarChar,50,al.CellPhone),
                AccessHelper.MakeInParam("@Fax",OleDbType.VarChar,50,al.Fax),
                AccessHelper.MakeInParam("@Tel",OleDbType.VarChar,50,al.Tel),
                AccessHelper.MakeInParam("@Address",OleDbType.VarChar,50,al.Address),
                AccessHelper.MakeInParam("@Email",OleDbType.VarChar,50,al.Email),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,al.Remarks)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }

        /// <summary>
        /// Updates the address only when both AutoId and MemberId match, so a row that belongs to
        /// another member is left alone and the result is 0. MemberId itself is never changed.
        /// </summary>
        public int EditList(AddressList al)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_AddressList set [DeliveryAreaId]=@DeliveryAreaId,");
            builder.Append("[Consignee]=@Consignee,[ZipCode]=@ZipCode,[CellPhone]=@CellPhone");
            builder.Append(",[Fax]=@Fax,[Tel]=@Tel,[Address]=@Address,[Email]=@Email,");
            builder.Append("[AlteringTime]=@AlteringTime,[Remarks]=@Remarks where [AutoId]=@AutoId and [MemberId]=@MemberId");
            // The two WHERE values come last, AutoId then MemberId, matching their order in the
            // statement.
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@DeliveryAreaId",OleDbType.VarChar,50,al.DeliveryAreaId),
                AccessHelper.MakeInParam("@Consignee",OleDbType.VarChar,50,al.Consignee),
                AccessHelper.MakeInParam("@ZipCode",OleDbType.VarChar,50,al.ZipCode),
                AccessHelper.MakeInParam("@CellPhone",OleDbType.VarChar,50,al.CellPhone),
                AccessHelper.MakeInParam("@Fax",OleDbType.VarChar,50,al.Fax),
                AccessHelper.MakeInParam("@Tel",OleDbType.VarChar,50,al.Tel),
                AccessHelper.MakeInParam("@Address",OleDbType.VarChar,50,al.Address),
                AccessHelper.MakeInParam("@Email",OleDbType.VarChar,50,al.Email),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,al.Remarks),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,al.AutoId),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,al.MemberId)
			};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), parameters);
        }

        /// <summary>
        /// Returns all addresses of one member, with every column and no paging.
        /// </summary>
        public DataSet GetAddressList(AddressList al)
        {
            this.builder = new StringBuilder();
            this.builder.Append("select * from MisaZo_AddressList where [MemberId]=@MemberId");
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,al.MemberId)
			};
            return AccessHelper.RunParamedSqlGetDataSet(this.builder.ToString(), parameters);
        }

        /// <summary>
        /// Paged address search. The builder gathers " and ..." conditions while the values list
        /// gathers the parameters in the same order.
        /// </summary>
        public DataSet SearchAddressList(AddressList al)
        {
            builder = new StringBuilder();
            ArrayList values = new ArrayList();
            // Unlike the other searches, this check also skips a null MemberId as well as an empty
            // one.
            if (!string.IsNullOrEmpty(al.MemberId))
            {
                this.builder.Append(" and MemberId=@MemberId");
                values.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, al.MemberId));
            }

            // An AutoId of 0 means no id filter; any other value narrows the search to that single
            // row.
            if (al.AutoId != 0)
            {
                this.builder.Append(" and AutoId=@AutoId");
                values.Add(AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, al.AutoId));
            }
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_AddressList", al.ColumnList, this.builder.ToString(), al.PageSize, al.PageIndex, "[AutoId]"));
            // The array is built after the SQL, but it still lines up because both lists grew
            // together. With both filters set, the order is [MemberId, AutoId].
            OleDbParameter[] parameters = (OleDbParameter[])values.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }

        /// <summary>
        /// Returns one address by AutoId with no member check, so it can return a row that belongs
        /// to any member.
        /// </summary>
        public DataSet GetAddressListByAutoId(int AutoId)
        {
            this.builder = new StringBuilder();
            this.builder.Append("Select * from MisaZo_AddressList where [AutoId]=@AutoId");
            OleDbParameter[] parameters ={
				AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
			};
            return AccessHelper.RunParamedSqlGetDataSet(this.builder.ToString(), parameters);
        }

        #endregion

    }
}
