/*
 * Reads and writes rows for error logs, login logs, departments, operators and operation logs in
 * an Access database through OleDb, as one part of the data provider class. Each method first
 * replaces the shared builder field with a new StringBuilder and then builds an array of
 * OleDbParameter objects with AccessHelper.MakeInParam. It passes both to an AccessHelper runner,
 * which returns an affected-row count, a DataSet or a single cell value. Paged listing and search
 * methods let AccessHelper.SqlBuilder assemble the statement from a table name, the entity's
 * ColumnList, PageSize, PageIndex and "[AutoId]". Searches also pass it a condition fragment built
 * from the entity's filled-in fields. OleDb binds parameters by position, so each array follows
 * the order in which the placeholders appear in the SQL text.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using MisaZo.Common;
using System.Collections;
using MisaZo.Entity;

///类名：Access
///功能：数据库操作类
namespace MisaZo.Data
{
    ///<summary>
    ///数据库操作类，实现IDataProvider接口
    ///</summary>
    public partial class Access : IDataProvider
    {
        #region Error Log
        /// <summary>
        /// Add error log.
        /// </summary>
        /// <param name="el">A entity object about error log.</param>        
        public int AddErrorLog(ErrorLog el)
        {
            // builder is a field of the class rather than a local, so every method starts by
            // replacing it with a new instance instead of appending to whatever the previous call
            // left in it.
            builder = new StringBuilder();
            // Only these four columns get values; no time column is written by this insert.
            builder.Append("insert into MisaZo_ErrorLog([ErrorInfo],[ErrorPageUrl],[ErrorIP],[Languages]) values(@ErrorInfo,@ErrorPageUrl,@ErrorIP,@Languages)");
            // The parameters are in the same order as the placeholders in the values list;
            // ErrorInfo is sent as LongVarChar with size 2000, the other three as VarChar.
            OleDbParameter[] parms = { 
											 AccessHelper.MakeInParam("@ErrorInfo",OleDbType.LongVarChar,2000,el.ErrorInfo),
											 AccessHelper.MakeInParam("@ErrorPageUrl",OleDbType.VarChar,200,el.ErrorPageUrl),
											 AccessHelper.MakeInParam("@ErrorIP",OleDbType.VarChar,50,el.ErrorIP),
											 AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,el.Languages)
										 };
            // The result is the number of rows the insert affected, as AccessHelper reports it.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Delete error log.
        /// </summary>
        /// <param name="AutoId">A parameter indicate which argument you want delete.</param>
        public int DelErrorLog(int AutoId)
        {
            builder = new StringBuilder();
            // The row is chosen by its primary key alone; if no row has this AutoId, nothing is
            // deleted and the count is 0.
            builder.Append("delete from MisaZo_ErrorLog where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
									 };
            // Callers can tell a real delete (1) from an unknown id (0) by this count.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Get error log.
        /// </summary>
        /// <param name="AutoId">A parameter indicate which argument you want get.</param>
        public DataSet GetErrorLog(int AutoId)
        {
            builder = new StringBuilder();
            // Every column of the row with this AutoId is returned; no paging is involved.
            builder.Append("Select * from MisaZo_ErrorLog where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
									 };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// Get a series of pointed error log.
        /// </summary>
        /// <param name="el">A entity object about error log.</param>
        public DataSet GetErrorLog(ErrorLog el)
        {
            builder = new StringBuilder();
            // Passing null as the condition asks SqlBuilder for one page of the whole table,
            // limited to the columns in el.ColumnList, with el.PageSize and el.PageIndex choosing
            // the page.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_ErrorLog", el.ColumnList, null, el.PageSize, el.PageIndex, "[AutoId]"));
            // The statement has no placeholders, so the runner that takes no parameters is used.
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// Search error log.
        /// </summary>
        /// <param name="el">A entity object about error log.</param>
        public DataSet SearchErrorLog(ErrorLog el)
        {
            // Here builder only collects the filter clauses; the full statement is assembled later
            // in sqlBuilder.
            builder = new StringBuilder();
            // Parameters are added in the same order their clauses are appended, because OleDb
            // fills placeholders by position, not by name.
            ArrayList _arraylist = new ArrayList();
            // Only an empty string switches this filter off; any other value, null included, adds
            // the clause.
            if (el.ErrorInfo != "")
            {
                // Every clause begins with " and", so any mix of filters chains into one fragment;
                // wrapping the value in '%' makes it a substring match, so a search for "timeout"
                // finds any ErrorInfo that contains that word anywhere.
                builder.Append(" and [ErrorInfo] like '%'+@ErrorInfo+'%'");
                // The search text is declared as VarChar of size 50.
                _arraylist.Add(AccessHelper.MakeInParam("@ErrorInfo", OleDbType.VarChar, 50, el.ErrorInfo));
            }
            // DateTime.MinValue marks "no date given"; any other value turns on the one-day filter
            // below.
            if (!el.OcceringTime.Equals(DateTime.MinValue))
            {
                // Both bounds come from the same date: rows from that moment up to, but not
                // including, one day later. A value at midnight selects exactly that calendar day;
                // a value at 15:00 selects from 15:00 to just before 15:00 the next day. "d" is
                // the day interval in Access's dateadd.
                builder.Append(" and [OcceringTime]>=@OcceringTime and [OcceringTime]<dateadd(\"d\",1,@OcceringTimeEnd)");
                // Lower bound; it must come before the end parameter because the >= placeholder
                // comes first in the clause.
                _arraylist.Add(AccessHelper.MakeInParam("@OcceringTime", OleDbType.Date, 8, el.OcceringTime));
                // The same date is sent a second time because each placeholder needs its own
                // positional entry; dateadd in the SQL turns it into the exclusive upper bound.
                _arraylist.Add(AccessHelper.MakeInParam("@OcceringTimeEnd", OleDbType.Date, 8, el.OcceringTime));
            }
            // As with ErrorInfo, only an empty string skips this filter.
            if (el.ErrorPageUrl != "")
            {
                // The placeholder's name in the SQL text does not have to match the parameter's
                // name; the value added next fills it by position.
                builder.Append(" and [ErrorPageUrl] like '%'+@IsMember+'%'");
                _arraylist.Add(AccessHelper.MakeInParam("@ErrorPageUrl", OleDbType.VarChar, 200, el.ErrorPageUrl));
            }

            // ArrayList.ToArray with a Type builds an array of that element type, which is then
            // cast; when no filter is set the array is empty.
            OleDbParameter[] parms = (OleDbParameter[])_arraylist.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            // The fragment is the condition argument; with no filters it is an empty string, not
            // the null that GetErrorLog(ErrorLog) passes.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_ErrorLog", el.ColumnList, builder.ToString(), el.PageSize, el.PageIndex, "[AutoId]"));
            // The paged, filtered query runs with the parameters collected above.
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parms);
        }
        #endregion 
        #region Login log
        /// <summary>
        /// Add Login Log.
        /// </summary>
        /// <param name="ll">A Entity object about login log.</param>
        public int AddLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            // One row per login attempt; the time column comes from the server clock, not from the
            // entity.
            builder.Append("insert into MisaZo_LoginLog([AccountId],[LogIp],[LogResult],[IsMember],[OccuringTime],[Remarks],[Languages])values(@AccountId,@LogIp,@LogResult,@IsMember,@OccuringTime,@Remarks,@Languages)");
            // IsMember is sent as Integer, and OccuringTime is DateTime.Now, so ll.OccuringTime is
            // ignored on insert.
            OleDbParameter[] parms = {
											AccessHelper.MakeInParam("@AccountId",OleDbType.VarChar,50,ll.AccountId),
											AccessHelper.MakeInParam("@LogIp",OleDbType.VarChar,50,ll.LogIp),
											AccessHelper.MakeInParam("@LogResult",OleDbType.VarChar,50,ll.LogResult),
											AccessHelper.MakeInParam("@IsMember",OleDbType.Integer,1,ll.IsMember),
											AccessHelper.MakeInParam("@OccuringTime",OleDbType.Date,4,DateTime.Now),
											AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,ll.Remarks),
											AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ll.Languages)
										 };
            // Returns the affected-row count from the insert.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Delete Login Log.
        /// </summary>
        /// <param name="ll">A Entity object about login log.</param>
        public int DelLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            // The whole entity is taken, but only its AutoId selects the row to delete.
            builder.Append("delete from MisaZo_LoginLog where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,ll.AutoId)
									 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Get Login Log.
        /// </summary>
        /// <param name="AutoId">A parameter indicate which you want get.</param>
        public DataSet GetLoginLog(int AutoId)
        {
            builder = new StringBuilder();
            // Returns every column of the one login log row with this AutoId.
            builder.Append("select * from MisaZo_LoginLog where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
									 };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// Get Login Log.
        /// </summary>
        /// <param name="ll">A Entity object about login log.</param>
        public DataSet GetLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            // Null condition: an unfiltered page of the table, shaped by ll.ColumnList,
            // ll.PageSize and ll.PageIndex.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_LoginLog", ll.ColumnList, null, ll.PageSize, ll.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// Search Login Log.
        /// </summary>
        /// <param name="ll">A Entity object about login log.</param>
        public DataSet SearchLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            ArrayList _arraylist = new ArrayList();
            // This test is against null, not against "", so an empty AccountId still adds the
            // clause; '%'+''+'%' then matches every non-null AccountId.
            if (ll.AccountId != null)
            {
                builder.Append(" and [AccountId] like '%'+@AccountId+'%'");
                _arraylist.Add(AccessHelper.MakeInParam("@AccountId", OleDbType.VarChar, 50, ll.AccountId));
            }
            // DateTime.MinValue means no date filter.
            if (!ll.OccuringTime.Equals(DateTime.MinValue))
            {
                // The same one-day window as in the error log search: from the given moment up to
                // one day later, exclusive.
                builder.Append(" and [OccuringTime]>=@OccuringTime and [OccuringTime]<dateadd(\"d\",1,@OccuringTimeEnd)");
                _arraylist.Add(AccessHelper.MakeInParam("@OccuringTime", OleDbType.Date, 8, ll.OccuringTime));
                _arraylist.Add(AccessHelper.MakeInParam("@OccuringTimeEnd", OleDbType.Date, 8, ll.OccuringTime));
            }
            // The clause is added whenever IsMember is not null.
            if (ll.IsMember != null)
            {
                builder.Append(" and [IsMember]=@IsMember");
                // In this filter IsMember is sent as OleDbType.Boolean; AddLoginLog stores it as
                // Integer.
                _arraylist.Add(AccessHelper.MakeInParam("@IsMember", OleDbType.Boolean, 2, ll.IsMember));
            }
            // With no filter set the array is empty and the fragment below is an empty string.
            OleDbParameter[] parms = (OleDbParameter[])_arraylist.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            // Table, columns and page settings come from ll, and the collected fragment is the
            // condition.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_LoginLog", ll.ColumnList, builder.ToString(), ll.PageSize, ll.PageIndex, "[AutoId]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parms);
        }
        #endregion 
        #region Department
        /// <summary>
        /// Add department.
        /// </summary>
        /// <param name="d">A Entity object about department.</param>
        public int AddDepartment(Department d)
        {
            builder = new StringBuilder();
            // Languages is not taken from d; it is read from the member's language cookie at the
            // time of the call.
            builder.Append("insert into MisaZo_Department([DepName],[ParentDepId],[ParentIdList],[RightsList],[Remarks],[Languages]) values(@DepName,@ParentDepId,@ParentIdList,@RightsList,@Remarks,@Languages)");
            // RightsList is LongVarChar with size 80000; the other fields are VarChar or Integer,
            // in placeholder order.
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@DepName",OleDbType.VarChar,50,d.DepName),
										 AccessHelper.MakeInParam("@ParentDepId",OleDbType.Integer,4,d.ParentDepId),
										 AccessHelper.MakeInParam("@ParentIdList",OleDbType.VarChar,200,d.ParentIdList),
										 AccessHelper.MakeInParam("@RightsList",OleDbType.LongVarChar,80000,d.RightsList),
										 AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,d.Remarks),
										 AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,MisaZoCookie.ReadMemberLanguage())
									 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Edit department.
        /// </summary>
        /// <param name="d">A Entity object about department.</param>
        public int EditDepartment(Department d)
        {
            builder = new StringBuilder();
            // Every editable column except Languages is rewritten, and AlteringTime is stamped
            // with the current time; the row is chosen by AutoId.
            builder.Append("update MisaZo_Department set [DepName]=@DepName,[ParentDepId]=@ParentDepId,[ParentIdList]=@ParentIdList,[RightsList]=@RightsList,[Remarks]=@Remarks,[AlteringTime]=@AlteringTime where [AutoId]=@AutoId");
            // AutoId is the last parameter because its placeholder is the last one, in the where
            // clause; moving it would bind values to the wrong columns.
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@DepName",OleDbType.VarChar,50,d.DepName),
										 AccessHelper.MakeInParam("@ParentDepId",OleDbType.Integer,4,d.ParentDepId),
										 AccessHelper.MakeInParam("@ParentIdList",OleDbType.VarChar,200,d.ParentIdList),
										 AccessHelper.MakeInParam("@RightsList",OleDbType.LongVarChar,80000,d.RightsList),
										 AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,500,d.Remarks),
										 AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,8,DateTime.Now),
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,d.AutoId)
									 };
            // Returns 0 when no department has d.AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Delete department.
        /// </summary>
        /// <param name="d">A Entity object about department</param>
        public int DelDepartment(Department d)
        {
            builder = new StringBuilder();
            // Only the row with d.AutoId is named in this statement.
            builder.Append("delete from MisaZo_Department where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,d.AutoId)
									 };
            // The affected-row count tells whether a row was removed.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Get department.
        /// </summary>
        /// <param name="d">A Entity object about department</param>
        public DataSet GetDepartment(Department d)
        {
            builder = new StringBuilder();
            // Null condition: one unfiltered page of departments.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Department", d.ColumnList, null, d.PageSize, d.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// Get department.
        /// </summary>
        /// <param name="AutoId">A parameter indicate which you want get.</param>
        public DataSet GetDepartment(int AutoId)
        {
            builder = new StringBuilder();
            // Returns every column of the department with this AutoId.
            builder.Append("select * from MisaZo_Department where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
									 };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// Search department.
        /// </summary>
        /// <param name="d">A Entity object about department</param>
        public DataSet SearchDepartment(Department d)
        {
            return null;
        }
        #endregion 
        #region Operator
        /// <summary>
        /// Add operator.
        /// </summary>
        /// <param name="op">A Entity object about operator.</param>       
        public int AddOperator(Operator op)
        {
            builder = new StringBuilder();
            // Password is stored exactly as op.Password holds it, and AddingTime comes from the
            // server clock; IsBanned is not set by this insert.
            builder.Append("insert into MisaZo_Operator([AccountId],[Password],[Name],[Email],[CellPhone],[RightsList],[Remarks],[AddingTime]) values(@AccountId,@Password,@Name,@Email,@CellPhone,@RightsList,@Remarks,@AddingTime)");
            // RightsList is VarChar of size 1000 here; EditOperator and EditOperatorRights send it
            // as LongVarChar with size 80000.
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AccountId",OleDbType.VarChar,50,op.AccountId),
										 AccessHelper.MakeInParam("@Password",OleDbType.VarChar,100,op.Password),
										 AccessHelper.MakeInParam("@Name",OleDbType.VarChar,50,op.Name),
										 AccessHelper.MakeInParam("@Email",OleDbType.VarChar,50,op.Email),
										 AccessHelper.MakeInParam("@CellPhone",OleDbType.VarChar,20,op.CellPhone),
										 AccessHelper.MakeInParam("@RightsList",OleDbType.VarChar,1000,op.RightsList),
										 AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,op.Remarks),
										 AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now)
									 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Edit operator.
        /// </summary>
        /// <param name="op">A Entity object about operator.</param>
        public int EditOperator(Operator op)
        {
            builder = new StringBuilder();
            // AccountId is not in the set list, so this method cannot change an operator's account
            // name; the row is selected by AutoId.
            builder.Append("update MisaZo_Operator Set [Password]=@Password,[Name]=@Name,[Email]=@Email,[CellPhone]=@CellPhone,[RightsList]=@RightsList,[Remarks]=@Remarks,[AlteringTime]=@ALteringTime where [AutoId]=@AutoId");
            // The order is the set list from left to right, with AlteringTime (DateTime.Now)
            // seventh and AutoId last for the where clause.
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@Password",OleDbType.VarChar,100,op.Password),
										 AccessHelper.MakeInParam("@Name",OleDbType.VarChar,50,op.Name),
										 AccessHelper.MakeInParam("@Email",OleDbType.VarChar,50,op.Email),
										 AccessHelper.MakeInParam("@CellPhone",OleDbType.VarChar,20,op.CellPhone),
										 AccessHelper.MakeInParam("@RightsList",OleDbType.LongVarChar,80000,op.RightsList),
										 AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,op.Remarks),
										 AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,DateTime.Now),
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,op.AutoId)
									 };
            // Returns 0 when no operator has op.AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Delete operator.
        /// </summary>
        /// <param name="op">A Entity object about operator.</param>
        public int DelOperator(Operator op)
        {
            builder = new StringBuilder();
            // The AccountId<>'admin' condition keeps the row whose account is 'admin': deleting it
            // affects 0 rows even when the AutoId matches.
            builder.Append("delete from MisaZo_Operator where AccountId<>'admin' and [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,op.AutoId)
									 };
            // A result of 0 means either an unknown AutoId or the 'admin' row.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Get operator.
        /// </summary>
        /// <param name="AutoId">A parameter indicate which you want get.</param>
        public DataSet GetOperator(int AutoId)
        {
            builder = new StringBuilder();
            // Returns every column of the operator with this AutoId, Password included.
            builder.Append("select * from MisaZo_Operator where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
									 };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// Get operator.
        /// </summary>
        /// <param name="o">A Entity object about operator.</param>
        public DataSet GetOperator(Operator o)
        {
            builder = new StringBuilder();
            // Null condition: one unfiltered page of operators.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Operator", o.ColumnList, null, o.PageSize, o.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// Search operator.
        /// </summary>
        /// <param name="o">A Entity object about operator.</param>
        public DataSet SearchOperator(Operator o)
        {
            // builder again collects only the filter clauses; the statement is built in
            // sqlBuilder.
            builder = new StringBuilder();
            ArrayList _arraylist = new ArrayList();
            // For the text filters in this method, only an empty string switches them off.
            if (o.AccountId != "")
            {
                builder.Append(" and [AccountId] like '%'+@AccountId+'%'");
                _arraylist.Add(AccessHelper.MakeInParam("@AccountId", OleDbType.VarChar, 50, o.AccountId));
            }
            if (o.Email != "")
            {
                // Email must match exactly, while AccountId and Name use substring matching.
                builder.Append(" and [Email]=@Email");
                _arraylist.Add(AccessHelper.MakeInParam("@Email", OleDbType.VarChar, 50, o.Email));
            }
            if (o.Name != "")
            {
                builder.Append(" and [Name] like '%'+@Name+'%'");
                _arraylist.Add(AccessHelper.MakeInParam("@Name", OleDbType.VarChar, 50, o.Name));
            }
            // DateTime.MinValue means no date filter on AddingTime.
            if (!o.AddingTime.Equals(DateTime.MinValue))
            {
                // Both placeholders get the same date, giving a window from that moment up to one
                // day later, exclusive.
                builder.Append(" and [AddingTime] >=@AddingTime and [AddingTime]<dateadd(\"d\",1,@AddingTimeEnd)");
                _arraylist.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, o.AddingTime));
                _arraylist.Add(AccessHelper.MakeInParam("@AddingTimeEnd", OleDbType.Date, 8, o.AddingTime));
            }

            // Parameter order matches clause order: AccountId, Email, Name, then the two date
            // bounds, skipping the filters that are off.
            OleDbParameter[] parms = (OleDbParameter[])_arraylist.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            // Table, columns and paging come from o, and the collected clauses are the condition.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Operator", o.ColumnList, builder.ToString(), o.PageSize, o.PageIndex, "[AutoId]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parms);
        }
        /// <summary>
        /// Get operator rights.
        /// </summary>
        /// <param name="o">A Entity object about operator.</param>
        public string GetOperatorRights(Operator o)
        {
            // The new object is only a placeholder; the query result replaces it before it is
            // read.
            object ob = new object();
            builder = new StringBuilder();
            // The lowercase names still match MisaZo_Operator and its columns, because Access
            // compares table and column names without regard to case.
            builder.Append("select [rightslist] from misazo_operator where [autoid]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,o.AutoId)
									 };
            // Only the first cell of the result is read.
            ob = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            // A null result gives string.Empty; a DBNull cell also turns into an empty string
            // through DBNull.ToString.
            if (ob != null)
                return ob.ToString();
            else
                return string.Empty;
        }
        /// <summary>
        /// Get operator accountid.
        /// </summary>
        /// <param name="o">A Entity object about operator.</param>
        public string GetOperatorAccountId(Operator o)
        {
            object ob = new object();
            builder = new StringBuilder();
            // The same single-cell pattern as GetOperatorRights, reading AccountId instead.
            builder.Append("select [AccountId] from misazo_operator where [autoid]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,o.AutoId)
									 };
            ob = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            // A null result gives string.Empty.
            if (ob != null)
                return ob.ToString();
            else
                return string.Empty;
        }
        /// <summary>
        /// Edit operator's rights.
        /// </summary>
        /// <param name="o">A Entity object about operator.</param>
        public int EditOperatorRights(Operator o)
        {
            builder = new StringBuilder();
            // Only RightsList changes; AlteringTime and every other column keep their values.
            builder.Append("Update MisaZo_Operator set [RightsList]=@RightsList where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@RightsList",OleDbType.LongVarChar,80000,o.RightsList),
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,o.AutoId)
									 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Suspend a operator.
        /// </summary>
        /// <param name="o">A Entity object about operator.</param>
        public int SuspendOperator(Operator o)
        {
            builder = new StringBuilder();
            // IsBanned set to 1 marks the operator as suspended; ReStartOperator sets it back to
            // 0.
            builder.Append("Update MisaZo_Operator set [IsBanned]=1 where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,o.AutoId)
									 };
            // Returns 0 when no operator has this AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// ReStart a operator.
        /// </summary>
        /// <param name="o">A Entity object about operator.</param>
        public int ReStartOperator(Operator o)
        {
            builder = new StringBuilder();
            // IsBanned set back to 0 lifts a suspension made by SuspendOperator.
            builder.Append("Update MisaZo_Operator set [IsBanned]=0 where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,o.AutoId)
									 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Check operator when Logon.
        /// </summary>
        /// <param name="o">A Entity object about operator.</param>
        public object CheckOperatorWhenLogon(Operator o)
        {
            builder = new StringBuilder();
            // Counts rows where both AccountId and Password match exactly as given; IsBanned is
            // not part of the condition.
            builder.Append("select count(*) from MisaZo_Operator where [AccountId]=@AccountId and [Password]=@Password");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AccountId",OleDbType.VarChar,50,o.AccountId),
										 AccessHelper.MakeInParam("@Password",OleDbType.VarChar,100,o.Password)
									 };
            // The count is returned as an unconverted object, so callers convert it themselves; 0
            // means no row has that account and password pair.
            return AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
        }
        /// <summary>
        /// Get operator's Rights.
        /// </summary>
        /// <param name="o">A Entity object about operator.</param>
        public string GetOperatorRightsListByAccountId(Operator o)
        {
            builder = new StringBuilder();
            // The lookup is by AccountId, not AutoId; if several rows share an AccountId, only the
            // first cell returned is used.
            builder.Append("select RightsList from MisaZo_Operator where [AccountId]=@AccountId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AccountId",OleDbType.VarChar,50,o.AccountId)
									 };
            object ob = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            // A null result gives string.Empty.
            return ob != null ? ob.ToString() : string.Empty;
        }
        #endregion 
        #region Operation log
        /// <summary>
        /// Add operation log.
        /// </summary>
        /// <param name="ol">A Entity object about operation log.</param>
        public int AddOperationLog(OperationLog ol)
        {
            builder = new StringBuilder();
            // PKIsInt is stored with each entry next to PKFieldValue, which is always stored as
            // text.
            builder.Append("insert into MisaZo_OperationLog([TableName],[PKFieldValue],[OperatorType],[AccountId],[OccuringTime],[OperatorIP],[Remarks],[Languages],[PKIsInt])values(@TableName,@PKFieldValue,@OperatorType,@AccountId,@OccuringTime,@OperatorIP,@Remarks,@Languages,@PKIsInt)");
            // TableName goes through Util.ReplaceTableName and OperatorType through
            // Util.SwitchOperationType, so the stored values can differ from what the caller set.
            // OccuringTime is DateTime.Now, and PKIsInt is a Boolean with size 0.
            OleDbParameter[] parms = {
										 AccessHelper.MakeInParam("@TableName",OleDbType.VarChar,50,Util.ReplaceTableName(ol.TableName)),
										 AccessHelper.MakeInParam("@PKFieldValue",OleDbType.VarChar,50,ol.PKFieldValue),
										 AccessHelper.MakeInParam("@OperatorType",OleDbType.VarChar,50,Util.SwitchOperationType(ol.OperatorType)),
										 AccessHelper.MakeInParam("@AccountId",OleDbType.VarChar,50,ol.AccountId),
										 AccessHelper.MakeInParam("@OccuringTime",OleDbType.Date,4,DateTime.Now),
										 AccessHelper.MakeInParam("@OperatorIP",OleDbType.VarChar,20,ol.OperatorIp),
										 AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,ol.Remarks),
										 AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ol.Languages),
										 AccessHelper.MakeInParam("@PKIsInt",OleDbType.Boolean,0,ol.PKIsInt)
									 };
            // Returns the insert's affected-row count.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Delete operation log.
        /// </summary>
        /// <param name="ol">A Entity object about operation log</param>
        public int DelOperationLog(OperationLog ol)
        {
            builder = new StringBuilder();
            // Only ol.AutoId is used to pick the row.
            builder.Append("delete from MisaZo_OperationLog where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,ol.AutoId)
									 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// Get operation log.
        /// </summary>
        /// <param name="AutoId">A parameter indicate which you want get.</param>
        public DataSet GetOperationLog(int AutoId)
        {
            builder = new StringBuilder();
            // Returns every column of the operation log row with this AutoId.
            builder.Append("select * from MisaZo_OperationLog where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
									 };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// Get operation log.
        /// </summary>
        /// <param name="ol">A Entity object about operation log.</param>
        public DataSet GetOperationLog(OperationLog ol)
        {
            builder = new StringBuilder();
            // Null condition: one unfiltered page of operation logs.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_OperationLog", ol.ColumnList, null, ol.PageSize, ol.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// Search operation log.
        /// </summary>
        /// <param name="ol">A Entity object about operation log.</param>
        public DataSet SearchOperationLog(OperationLog ol)
        {
            ///生成动态的Sql语句
            builder = new StringBuilder();
            ArrayList _arraylist = new ArrayList();
            // TableName is matched as given, by substring; it is not passed through
            // Util.ReplaceTableName as it is on insert.
            if (ol.TableName != "")
            {
                builder.Append(" and [TableName] like '%'+@TableName+'%'");
                _arraylist.Add(AccessHelper.MakeInParam("@TableName", OleDbType.VarChar, 50, ol.TableName));
            }
            // OperatorType is matched as given, by substring, without Util.SwitchOperationType.
            if (ol.OperatorType != "")
            {
                builder.Append(" and [OperatorType] like '%'+@OperatorType+'%'");
                _arraylist.Add(AccessHelper.MakeInParam("@OperatorType", OleDbType.VarChar, 50, ol.OperatorType));
            }
            // An empty AccountId skips this filter; any other value is a substring match.
            if (ol.AccountId != "")
            {
                builder.Append(" and [AccountId] like '%'+@AccountId+'%'");
                _arraylist.Add(AccessHelper.MakeInParam("@AccountId", OleDbType.VarChar, 50, ol.AccountId));
            }
            // DateTime.MinValue means no date filter.
            if (!ol.OccuringTime.Equals(DateTime.MinValue))
            {
                // One-day window: from the given moment up to one day later, exclusive.
                builder.Append(" and [OccuringTime] >=@OccuringTime and [OccuringTime]<dateadd(\"d\",1,@OccuringTimeEnd)");
                _arraylist.Add(AccessHelper.MakeInParam("@OccuringTime", OleDbType.Date, 8, ol.OccuringTime));
                _arraylist.Add(AccessHelper.MakeInParam("@OccuringTimeEnd", OleDbType.Date, 8, ol.OccuringTime));
            }
            // Parameter order matches clause order: TableName, OperatorType, AccountId, then the
            // two date bounds.
            OleDbParameter[] parms = (OleDbParameter[])_arraylist.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            // With no filters the fragment is an empty string and the page covers the whole table.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_OperationLog", ol.ColumnList, builder.ToString(), ol.PageSize, ol.PageIndex, "[AutoId]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parms);
        }
        #endregion   
    }
}
