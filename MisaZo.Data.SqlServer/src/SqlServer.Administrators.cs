/*
 * Maps department, operator, operation-log, news and email-template entities onto SQL Server
 * tables by building parameterized SQL text and handing it to SqlHelper. Most methods replace the
 * shared builder field with a new StringBuilder, fill a SqlParameter array from the entity, and
 * make one SqlHelper call whose result goes straight back to the caller. The add and edit methods
 * stamp AddingTime, AlteringTime or OccuringTime from DateTime.Now rather than from the entity.
 * List methods pass the entity's ColumnList, PageSize and PageIndex to SqlHelper.SqlBuilder.
 * Search methods first collect " and ..." condition fragments with their matching parameters, then
 * pass both through that same builder.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class SqlServer : IDataProvider
    {
        #region 部门的数据库操作事件
        /// <summary>
        /// 修改部门数据
        /// </summary>
        /// <param name="d">部门对象</param>
        /// <returns>成功返回一个Int值</returns>
        public int EditDepartment(Department d)
        {
            // builder is an instance field shared by every method here. Each call therefore starts
            // it afresh before appending, and reads the text back only within the same call.
            builder = new StringBuilder();
            // The row is found by AutoId alone. AlteringTime comes from the server clock, not from
            // the Department object, so any AlteringTime the caller set is ignored.
            builder.Append("update MisaZo_Department set [DepName]=@DepName,[ParentDepId]=@ParentDepId,[ParentIdList]=@ParentIdList,[RightsList]=@RightsList,[Remarks]=@Remarks,[AlteringTime]=@AlteringTime where [AutoId]=@AutoId");

            // RightsList is sent as NText, so it is not bound by the 200-character size used for
            // ParentIdList. SmallDateTime keeps the timestamp only to the minute.
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@DepName",SqlDbType.NVarChar,50,d.DepName),
                SqlHelper.MakeInParam("@ParentDepId",SqlDbType.Int,4,d.ParentDepId),
                SqlHelper.MakeInParam("@ParentIdList",SqlDbType.NVarChar,200,d.ParentIdList),
                SqlHelper.MakeInParam("@RightsList",SqlDbType.NText,80000,d.RightsList),
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,500,d.Remarks),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,d.AutoId)
            };
            // The helper's result is returned as is; this method adds no check of its own.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 只有删除部门数据
        /// </summary>
        public int DelDepartment(Department d)
        {
            builder = new StringBuilder();
            // Only d.AutoId is read; every other field of the passed Department is ignored.
            builder.Append("delete from MisaZo_Department where [AutoId]=@AutoId");

            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,d.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 获取部门数据
        /// </summary>
        /// <param name="d">部门对象</param>
        public DataSet GetDepartment(Department d)
        {
            builder = new StringBuilder();
            // Null is passed as the condition argument, so the helper gets no filter. It gets the
            // columns named in d.ColumnList, the paging values taken straight from the object, and
            // [AutoId] as its column argument.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Department", d.ColumnList, null,d.PageSize,d.PageIndex,"[AutoId]"));

            // The generated text has no parameters, so the runner without a parameter array is
            // used.
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据部门的ID获取相应的部门数据
        /// </summary>
        /// <param name="AutoId">部门的标识列</param>
        public DataSet GetDepartment(int AutoId)
        {
            builder = new StringBuilder();
            // select * returns every column of the row, unlike the paged read above, which limits
            // output to ColumnList.
            builder.Append("select * from MisaZo_Department where [AutoId]=@AutoId");
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 通过条件查询部门的数据
        /// </summary>
        /// <param name="d">部门的对象</param>
        /// <returns>始终返回null</returns>
        public DataSet SearchDepartment(Department d)
        {
            return null;
        }
        #endregion

        #region 管理员的数据库操作事件

        #region 管理员基本操作的数据库事件
        /// <summary>
        /// 添加新的管理员帐户
        /// </summary>
        /// <param name="op">管理员对象</param>
        public int AddOperator(Operator op)
        {
            builder = new StringBuilder();
            // IsBanned and AlteringTime are not in the column list, so the new row gets whatever
            // the table supplies for them.
            builder.Append("insert into MisaZo_Operator([AccountId],[Password],[Name],[Email],[CellPhone],[RightsList],[Remarks],[AddingTime]) values(@AccountId,@Password,@Name,@Email,@CellPhone,@RightsList,@Remarks,@AddingTime)");
            // Password is stored exactly as op.Password holds it. CheckOperatorWhenLogon later
            // compares against this column, so both paths must carry the password in the same
            // form.
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AccountId",SqlDbType.NVarChar,50,op.AccountId),
                SqlHelper.MakeInParam("@Password",SqlDbType.NVarChar,100,op.Password),
                SqlHelper.MakeInParam("@Name",SqlDbType.NVarChar,50,op.Name),
                SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,50,op.Email),
                SqlHelper.MakeInParam("@CellPhone",SqlDbType.NVarChar,20,op.CellPhone),
                SqlHelper.MakeInParam("@RightsList",SqlDbType.NVarChar,1000,op.RightsList),
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,op.Remarks),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now)
            };
            // The helper's result goes back unchanged to the caller.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 修改管理员帐户的信息
        /// </summary>
        /// <param name="op">管理员对象</param>
        public int EditOperator(Operator op)
        {
            builder = new StringBuilder();
            // AccountId is not in the SET list, so an account name cannot be changed here.
            // RightsList is overwritten from op.RightsList, so a caller editing other fields must
            // carry the current rights along.
            builder.Append("update MisaZo_Operator Set [Password]=@Password,[Name]=@Name,[Email]=@Email,[CellPhone]=@CellPhone,[RightsList]=@RightsList,[Remarks]=@Remarks,[AlteringTime]=@ALteringTime where [AutoId]=@AutoId");
            // Password is always rewritten from op.Password, so the object must hold the current
            // value even when only other fields change.
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@Password",SqlDbType.NVarChar,100,op.Password),
                SqlHelper.MakeInParam("@Name",SqlDbType.NVarChar,50,op.Name),
                SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,50,op.Email),
                SqlHelper.MakeInParam("@CellPhone",SqlDbType.NVarChar,20,op.CellPhone),
                SqlHelper.MakeInParam("@RightsList",SqlDbType.NVarChar,1000,op.RightsList),
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,op.Remarks),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,op.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 删除管理员的信息
        /// </summary>
        /// <param name="op">管理员对象</param>
        public int DelOperator(Operator op)
        {
            builder = new StringBuilder();
            // The literal AccountId<>'admin' means the row whose account is 'admin' is never
            // removed by this call. Asking to delete it simply matches no row.
            builder.Append("delete from MisaZo_Operator where AccountId<>'admin' and [AutoId]=@AutoId");
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,op.AutoId)
            };
            // Only op.AutoId is read from the object.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 查询单个管理员的信息
        /// </summary>
        /// <param name="AutoId">管理员标识列的值</param>
        public DataSet GetOperator(int AutoId)
        {
            builder = new StringBuilder();
            // Reads the whole operator row by key, including Password and RightsList.
            builder.Append("select * from MisaZo_Operator where [AutoId]=@AutoId");

            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 获取管理员的信息
        /// </summary>
        /// <param name="o">管理员对象</param>
        public DataSet GetOperator(Operator o)
        {
            builder = new StringBuilder();
            // Same unfiltered, paged read as GetDepartment(Department), over MisaZo_Operator with
            // [AutoId] as the column argument.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Operator", o.ColumnList, null,o.PageSize,o.PageIndex,"[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 以条件组合查询管理员
        /// </summary>
        /// <param name="o">管理员对象</param>
        public DataSet SearchOperator(Operator o)
        {
            //sql语句组合的StringBulider
            builder = new StringBuilder();

            //定义一个存储参数的ArrayList
            ArrayList list = new ArrayList();

            //构造Sql语句
            //------------------

            //如果管理员账号不为空
            if (o.AccountId != "")
            {
                // The '%' on both sides matches the text anywhere in AccountId, and any % or _ the
                // user types keeps its LIKE wildcard meaning. Each fragment starts with " and ",
                // so any subset of filters joins into one valid condition string.
                builder.Append(" and [AccountId] like '%'+@AccountId+'%'");
                // The parameter is added in step with its fragment, so the list holds exactly the
                // parameters named in the text.
                list.Add(SqlHelper.MakeInParam("@AccountId", SqlDbType.NVarChar, 50, o.AccountId));
            }

            //如果电子邮件不为空
            if (o.Email != "")
            {
                // Email uses equality, not LIKE, so only an exact match counts.
                builder.Append(" and [Email]=@Email");
                list.Add(SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 50, o.Email));
            }

            //如果姓名不为空
            if (o.Name != "")
            {
                builder.Append(" and [Name] like '%'+@Name+'%'");
                list.Add(SqlHelper.MakeInParam("@Name", SqlDbType.NVarChar, 50, o.Name));
            }

            //如果添加时间不是为最小日期
            if (!o.AddingTime.Equals(DateTime.MinValue))
            {
                // A DateTime cannot be null, so DateTime.MinValue on the entity means no date
                // filter. Otherwise the window runs from @AddingTime up to, but not including, the
                // same moment a day later. A value of 00:00 covers that whole calendar day; a
                // value of 10:00 covers 10:00 to 10:00 on the next day.
                builder.Append(" and [AddingTime] >=@AddingTime and [AddingTime]<dateadd(day,1,@AddingTime)");
                // SmallDateTime rounds the bound to the minute before the comparison runs.
                list.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 8, o.AddingTime));
            }

            //转换参数
            SqlParameter[] param = (SqlParameter[])list.ToArray(typeof(System.Data.SqlClient.SqlParameter));

            //创建新的Sql语句
            sqlBuilder = new StringBuilder();
            // The joined fragments become the condition argument. With no filters the string is
            // empty, not null. For example, AccountId "ad" and Name "Li" give " and [AccountId]
            // like '%'+@AccountId+'%' and [Name] like '%'+@Name+'%'" with two parameters.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Operator", o.ColumnList, builder.ToString(), o.PageSize, o.PageIndex,"[AutoId]"));

            // The parameter array travels with the text; it is empty when no filter was added.
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }

        /// <summary>
        /// 根据管理员标识列查询管理员的权限
        /// </summary>
        /// <param name="o">管理员对象</param>
        public string GetOperatorRights(Operator o)
        {
            // The initial object is replaced by the helper's result before it is read.
            object obj = new object();
            builder = new StringBuilder();
            builder.Append("select [rightslist] from misazo_operator where [autoid]=@AutoId");

            SqlParameter[] param =
             {   
                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,o.AutoId)
              };
            obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), param);
            // A null result becomes string.Empty, so the caller always receives a string.
            return obj == null ? string.Empty : obj.ToString();
        }

        /// <summary>
        /// 根据管理员标识列查询管理员的AccounttId
        /// </summary>
        /// <param name="o">管理员对象</param>
        public string GetOperatorAccountId(Operator o)
        {
            object obj = new object();
            builder = new StringBuilder();
            // Returns only the account name for the given key, read through the same first-cell
            // helper as GetOperatorRights.
            builder.Append("select [AccountId] from misazo_operator where [autoid]=@AutoId");
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,o.AutoId)
            };
            obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), param);
            // As with rights, a null cell value maps to an empty string.
            return obj == null ? string.Empty : obj.ToString();
        }
        /// <summary>
        /// 付予管理员的权限
        /// </summary>
        /// <param name="o">管理员对象</param>
        public int EditOperatorRights(Operator o)
        {
            builder = new StringBuilder();
            // Only RightsList changes. It is sent here as NText, while AddOperator and
            // EditOperator send it as NVarChar of size 1000, so this path can carry a longer list.
            builder.Append("Update MisaZo_Operator set [RightsList]=@RightsList where [AutoId]=@AutoId");

            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@RightsList",SqlDbType.NText,80000,o.RightsList),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,o.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 禁止管理员登录
        /// </summary>
        /// <param name="o">管理员对象</param>
        public int SuspendOperator(Operator o)
        {
            builder = new StringBuilder();
            // Sets the flag to 1. ReStartOperator is the same statement with 0, and no other
            // column is touched.
            builder.Append("Update MisaZo_Operator set [IsBanned]=1 where [AutoId]=@AutoId");

            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,o.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 回复管理员登录
        /// </summary>
        /// <param name="o">管理员对象</param>
        public int ReStartOperator(Operator o)
        {
            builder = new StringBuilder();
            // Clearing IsBanned back to 0 reverses SuspendOperator for the same AutoId.
            builder.Append("Update MisaZo_Operator set [IsBanned]=0 where [AutoId]=@AutoId");

            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,o.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        #endregion

        #region 登录的数据库操作时间
        /// <summary>
        /// 管理员在登录时检查登录帐户，返回匹配帐户的数量
        /// </summary>
        /// <param name="o">管理员对象</param>
        public object CheckOperatorWhenLogon(Operator o)
        {
            builder = new StringBuilder();
            // The query counts rows matching both account and password. IsBanned is not part of
            // it, so a banned account still counts here and any ban check has to happen elsewhere.
            builder.Append("select count(*) from MisaZo_Operator where [AccountId]=@AccountId and [Password]=@Password");

            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AccountId",SqlDbType.NVarChar,50,o.AccountId),
                SqlHelper.MakeInParam("@Password",SqlDbType.NVarChar,100,o.Password)
            };
            // The count comes back boxed as object exactly as the helper returns it, so the caller
            // must convert it before comparing it with a number.
            return SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), param);
        }

        /// <summary>
        /// 通过用户名来获取权限
        /// </summary>
        /// <param name="o">管理员对象</param>
        public string GetOperatorRightsListByAccountId(Operator o)
        {
            builder = new StringBuilder();
            // The lookup is by AccountId, not AutoId. Nothing here limits the match to one row,
            // and only the first cell of the result is read.
            builder.Append("select RightsList from MisaZo_Operator where [AccountId]=@AccountId");
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AccountId",SqlDbType.NVarChar,50,o.AccountId)
            };
            object obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), param);
            // No match, or a null from the helper, yields string.Empty rather than null.
            return obj == null ? string.Empty : obj.ToString();
        }
        #endregion

        #endregion

        #region 操作日志的数据库操作事件
        /// <summary>
        /// 添加操作日志
        /// </summary>
        public int AddOperationLog(OperationLog ol)
        {
            builder = new StringBuilder();
            // OccuringTime is taken from the server clock when the row is written, not from the
            // OperationLog object.
            builder.Append("insert into MisaZo_OperationLog([TableName],[PKFieldValue],[OperatorType],[AccountId],[OccuringTime],[OperatorIP],[Remarks],[Languages],[PKIsInt])values(@TableName,@PKFieldValue,@OperatorType,@AccountId,@OccuringTime,@OperatorIP,@Remarks,@Languages,@PKIsInt)");

            // TableName and OperatorType pass through Util.ReplaceTableName and
            // Util.SwitchOperationType before storage. The stored text is therefore those helpers'
            // output, not the raw values on the entity.
            SqlParameter[] param =
           {
               SqlHelper.MakeInParam("@TableName",SqlDbType.NVarChar,50,MisaZo.Common.Util.ReplaceTableName(ol.TableName)),
               SqlHelper.MakeInParam("@PKFieldValue",SqlDbType.NVarChar,50,ol.PKFieldValue),
               SqlHelper.MakeInParam("@OperatorType",SqlDbType.NVarChar,50,MisaZo.Common.Util.SwitchOperationType(ol.OperatorType)),
               SqlHelper.MakeInParam("@AccountId",SqlDbType.NVarChar,50,ol.AccountId),
               SqlHelper.MakeInParam("@OccuringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
               SqlHelper.MakeInParam("@OperatorIP",SqlDbType.NVarChar,20,ol.OperatorIp),
               SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,ol.Remarks),
               SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,ol.Languages),
               SqlHelper.MakeInParam("@PKIsInt",SqlDbType.Bit,0,ol.PKIsInt)
           };
            // The helper's result is returned unchanged.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 删除某一条操作日志
        /// </summary>
        public int DelOperationLog(OperationLog ol)
        {
            builder = new StringBuilder();
            // Log rows are removed one at a time by key; only ol.AutoId is read.
            builder.Append("delete from MisaZo_OperationLog where [AutoId]=@AutoId");
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,ol.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 根据操作标识列来返回相应的操作日志
        /// </summary>
        /// <param name="AutoId">操作日志表的标识列</param>
        public DataSet GetOperationLog(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_OperationLog where [AutoId]=@AutoId");

            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 获取操作日志
        /// </summary>
        public DataSet GetOperationLog(OperationLog ol)
        {
            builder = new StringBuilder();
            // Paged read of the log table with no filter, using AutoId as the column argument.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_OperationLog", ol.ColumnList, null,ol.PageSize,ol.PageIndex,"AutoId"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 通过条件来搜索操作日志
        /// </summary>
        public DataSet SearchOperationLog(OperationLog ol)
        {
            //sql语句建立
            builder = new StringBuilder();

            //动态添加参数
            ArrayList list = new ArrayList();

            // IsNullOrEmpty is used here, so unlike the operator and news searches, a null field
            // also leaves its filter out.
            if (!string.IsNullOrEmpty(ol.TableName))
            {
                builder.Append(" and [TableName] like '%'+@TableName+'%'");
                list.Add(SqlHelper.MakeInParam("@TableName", SqlDbType.NVarChar, 50, ol.TableName));
            }

            // OperatorType is matched with LIKE against the stored text, which AddOperationLog
            // wrote after Util.SwitchOperationType. The search value itself is used as given.
            if (!string.IsNullOrEmpty(ol.OperatorType))
            {
                builder.Append(" and [OperatorType] like '%'+@OperatorType+'%'");
                list.Add(SqlHelper.MakeInParam("@OperatorType", SqlDbType.NVarChar, 50, ol.OperatorType));
            }

          
            // Account names match as substrings, so "ad" also finds any account containing those
            // letters.
            if (!string.IsNullOrEmpty(ol.AccountId))
            {
                builder.Append(" and [AccountId] like '%'+@AccountId+'%'");
                list.Add(SqlHelper.MakeInParam("@AccountId", SqlDbType.NVarChar, 50, ol.AccountId));
            }

            // MinValue means no date filter. Otherwise this is the same one-day window as the
            // operator search, starting at the given moment.
            if (!ol.OccuringTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [OccuringTime] >=@OccuringTime and [OccuringTime]<dateadd(day,1,@OccuringTime)");
                list.Add(SqlHelper.MakeInParam("@OccuringTime", SqlDbType.SmallDateTime, 8, ol.OccuringTime));
            }

            //转换参数
            SqlParameter[] param = (SqlParameter[])list.ToArray(typeof(System.Data.SqlClient.SqlParameter));

            //创建新的Sql语句

            sqlBuilder = new StringBuilder();
            // The fragments joined above become the condition argument, with [AutoId] as the
            // column argument, as in SearchOperator.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_OperationLog", ol.ColumnList, builder.ToString(), ol.PageSize, ol.PageIndex,"[AutoId]"));

            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }

        #endregion

        #region 新闻管理的数据库操作事件

        /// <summary>
        /// 添加新闻记录
        /// </summary>
        public int AddNews(News n)
        {
            builder = new StringBuilder();
            // ViewNumber and SortingValue are taken from the entity as given, and AddingTime comes
            // from the server clock. AlteringTime is not set on insert.
            builder.Append("insert into MisaZo_News([Title],[Content],[ViewNumber],[SortingValue],[AddingTime],[Publisher],[Origin],[IsPublished],[IsTop],[Languages])Values(@Title,@Content,@ViewNumber,@SortingValue,@AddingTime,@Publisher,@Origin,@IsPublished,@IsTop,@Languages)");
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,100,n.Title),
                SqlHelper.MakeInParam("@Content",SqlDbType.NText,80000,n.Content),
                SqlHelper.MakeInParam("@ViewNumber",SqlDbType.Int,4,n.ViewNumber),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,n.SortingValue),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                SqlHelper.MakeInParam("@Publisher",SqlDbType.NVarChar,50,n.Publisher),
                SqlHelper.MakeInParam("@Origin",SqlDbType.NVarChar,50,n.Origin),
                SqlHelper.MakeInParam("@IsPublished",SqlDbType.Bit,2,n.IsPublished),
                SqlHelper.MakeInParam("@IsTop",SqlDbType.Bit,2,n.IsTop),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,n.Languages)
            };
            // The helper's result is returned unchanged.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);

        }

        /// <summary>
        /// 修改新闻的记录
        /// </summary>
        public int EditNews(News n)
        {
            builder = new StringBuilder();
            // Languages and AddingTime are not in the SET list, so they keep their inserted
            // values. ViewNumber is overwritten from n.ViewNumber, so the object must carry the
            // current count.
            builder.Append("update MisaZo_News Set [Title]=@Title,[Content]=@Content,[ViewNumber]=@ViewNumber,[SortingValue]=@SortingValue,[AlteringTime]=@AlteringTime,[Publisher]=@Publisher,[Origin]=@Origin,[IsPublished]=@IsPublished,[IsTop]=@IsTop where [AutoId]=@AutoId");
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,100,n.Title),
                SqlHelper.MakeInParam("@Content",SqlDbType.NText,80000,n.Content),
                SqlHelper.MakeInParam("@ViewNumber",SqlDbType.Int,4,n.ViewNumber),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,n.SortingValue),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                SqlHelper.MakeInParam("@Publisher",SqlDbType.NVarChar,50,n.Publisher),
                SqlHelper.MakeInParam("@Origin",SqlDbType.NVarChar,50,n.Origin),
                SqlHelper.MakeInParam("@IsPublished",SqlDbType.Bit,2,n.IsPublished),
                SqlHelper.MakeInParam("@IsTop",SqlDbType.Bit,2,n.IsTop),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,n.AutoId)

            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 删除新闻的记录
        /// </summary>
        public int DelNews(News n)
        {
            builder = new StringBuilder();
            // Only n.AutoId is read.
            builder.Append("delete from MisaZo_News where [AutoId]=@AutoId");

            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,n.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 获取新闻的内容
        /// </summary>
        public DataSet GetNews(int AutoId)
        {
            builder = new StringBuilder();
            // Whole-row read by key, including the full Content.
            builder.Append("select * from MisaZo_News where [AutoId]=@AutoId");
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 返回 MisaZo_News表中的数据
        /// </summary>
        public DataSet GetNews(News n)
        {
            builder = new StringBuilder();
            // [SortingValue] is passed as the column argument here rather than [AutoId].
            builder.Append(SqlHelper.SqlBuilder("MisaZo_News", n.ColumnList, null,n.PageSize,n.PageIndex,"[SortingValue]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 通过条件来搜索相应的News列表
        /// </summary>
        public DataSet SearchNews(News n)
        {
            //定义一个StringBulider对象
            builder = new StringBuilder();

            //创建一个ArrayList对象
            ArrayList list = new ArrayList();

            //判断：标题与字段的查寻关系
            if (n.Title != "")
            {
                // Title matches anywhere in the column. An empty string skips this filter.
                builder.Append(" and [Title] like '%'+@Title+'%'");
                list.Add(SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 50, n.Title));
            }

            //判断：内容与字段的查询关系
            if (n.Content != "")
            {
                // Content is searched by substring across the article body.
                builder.Append(" and [Content] like '%'+@Content+'%'");
                list.Add(SqlHelper.MakeInParam("@Content", SqlDbType.NVarChar, 50, n.Content));
            }

            //判断：添加时间与字段查询的关系
            if (!n.AddingTime.Equals(DateTime.MinValue))
            {
                // Same one-day window as the other searches, starting at n.AddingTime.
                builder.Append(" and [AddingTime] >= @AddingTime and [AddingTime]<dateadd(day,1,@AddingTime)");
                list.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 8, n.AddingTime));
            }

            //判断：发布者与字段查询的关系
            if (n.Publisher != "")
            {
                builder.Append(" and [Publisher] like '%'+@Publisher+'%'");
                list.Add(SqlHelper.MakeInParam("@Publisher", SqlDbType.NVarChar, 50, n.Publisher));
            }

            //判断：是否发布与字段查询之间的关系
            if (n.IsPublished!= null)
            {
                // A null IsPublished leaves this filter out; true or false keeps only rows with
                // that exact value.
                builder.Append(" and [IsPublished]=@IsPublished");
                list.Add(SqlHelper.MakeInParam("@IsPublished", SqlDbType.Bit, 2, n.IsPublished));
            }

            //判断：是否置顶与字段查询之间关系
            if (n.IsTop != null)
            {
                // IsTop follows the same rule: null means any value, and a set value must match
                // exactly.
                builder.Append(" and [IsTop]=@IsTop");
                list.Add(SqlHelper.MakeInParam("@IsTop", SqlDbType.Bit, 2, n.IsTop));
            }

            //将数据转换为参数
            SqlParameter[] param = (SqlParameter[])list.ToArray(typeof(System.Data.SqlClient.SqlParameter));

            //创建最初将的新闻列表语句
            sqlBuilder = new StringBuilder();
            // The joined fragments go to the helper with [SortingValue] as the column argument,
            // matching GetNews(News).
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_News", n.ColumnList, builder.ToString(),n.PageSize,n.PageIndex,"[SortingValue]"));

            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }
        #endregion

        #region 邮件模板数据库操作事件

        /// <summary>
        /// 添加邮件模板
        /// </summary>
        public int AddEmailTemplate(EmailTemplate et)
        {
            builder = new StringBuilder();
            // AddingTime comes from the server clock. AlteringTime is left for EditEmailTemplate
            // to fill.
            builder.Append("insert into MisaZo_EmailTemplate([TemplateName],[TemplateContent],[AddingTime],[SymbolIntroduction],[Languages])values(@TemplateName,@TemplateContent,@AddingTime,@SymbolIntroduction,@Languages)");
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@TemplateName",SqlDbType.NVarChar,50,et.TemplateName),
                SqlHelper.MakeInParam("@TemplateContent",SqlDbType.NText,80000,et.TemplateContent),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                SqlHelper.MakeInParam("@SymbolIntroduction",SqlDbType.NVarChar,500,et.SymbolIntroduction),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,et.Languages)
            };

            // The helper's result is returned unchanged.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 修改邮件模板
        /// </summary>
        public int EditEmailTemplate(EmailTemplate et)
        {
            builder = new StringBuilder();
            // Languages is not in the SET list, so a template keeps the language it was inserted
            // with.
            builder.Append("update MisaZo_EmailTemplate Set [TemplateName]=@TemplateName,[TemplateContent]=@TemplateContent,[AlteringTime]=@AlteringTime,[SymbolIntroduction]=@SymbolIntroduction where [AutoId]=@AutoId");

            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@TemplateName",SqlDbType.NVarChar,50,et.TemplateName),
                SqlHelper.MakeInParam("@TemplateContent",SqlDbType.NText,80000,et.TemplateContent),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                SqlHelper.MakeInParam("@SymbolIntroduction",SqlDbType.NVarChar,500,et.SymbolIntroduction),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,et.AutoId)
            };

            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        #endregion
    }
}
