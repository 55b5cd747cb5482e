/*
 * Reads and writes operator, operation-log, news, email-template and vote-item rows in the MisaZo_
 * tables, one SQL statement per method, through the MySqlHelper class. Most methods reset the
 * shared builder field and write a fixed statement with ?-named placeholders. They bind entity
 * properties with MySqlHelper.MakeInParam and pass both to a helper that returns an affected-row
 * count, the first cell of the result, or a DataSet. The two search methods instead grow a "where
 * 1=1" clause one optional filter at a time, adding a matching parameter to an ArrayList in step,
 * and run the caller's column list through SafeColumnList before splicing it into the SQL. Paged
 * reads hand the entity's column list, page size and page index to MySqlHelper.SqlBuilder and run
 * the SQL text it returns without parameters.
 */
using System;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
using System.Collections;
using MisaZo;
using MisaZo.Entity;
namespace MisaZo.Data
{
    public partial class MySql
    {
        #region 管理员

        /// <summary>
        /// 取管理员权限
        /// </summary>
        /// <param name="o">管理员实体类</param>
        /// <returns>权限列表</returns>
        public string GetOperatorRights(Entity.Operator o)
        {
            object result = new object();
            builder = new StringBuilder();
            // Looks up one operator by primary key. Only o.AutoId is read from the entity, so its
            // other properties may be left unset.
            builder.Append("select [rightslist] from MisaZo_Operator where [autoid]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, o.AutoId) };
            result = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            // A null result from the helper becomes string.Empty, so callers always get a string
            // but cannot tell a null result from a stored empty rights list.
            return result == null ? string.Empty : result.ToString();
        }

        /// <summary>
        /// 获得管理员帐号
        /// </summary>
        /// <param name="o">管理员实例</param>
        /// <returns>管理员帐号</returns>
        public string GetOperatorAccountId(Entity.Operator o)
        {
            object result = new object();
            builder = new StringBuilder();
            // Same lookup as GetOperatorRights, but it reads the AccountId column; null again maps
            // to string.Empty.
            builder.Append("select [AccountId] from MisaZo_Operator where [autoid]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, o.AutoId) };
            result = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            return result == null ? string.Empty : result.ToString();
        }

        /// <summary>
        /// 编辑管理员权限
        /// </summary>
        /// <param name="o">Operator实例</param>
        /// <returns>1表示成功，其它表示失败</returns>
        public int EditOperatorRights(Entity.Operator o)
        {
            builder = new StringBuilder();
            // Replaces the whole stored rights list with o.RightsList rather than merging into it.
            // The value is bound as VarChar with size 1000.
            builder.Append("Update MisaZo_Operator set [RightsList]=?RightsList where [AutoId]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?RightsList", MySqlDbType.VarChar, 1000, o.RightsList),
                                     MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, o.AutoId)};
            // Returns the helper's row count. With AutoId as the key, 1 means the row was written
            // and 0 means no operator had that AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 暂停管理员
        /// </summary>
        /// <param name="o">Operator类实例</param>
        /// <returns>1表示成功，其它表示失败</returns>
        public int SuspendOperator(Entity.Operator o)
        {
            builder = new StringBuilder();
            // Sets the ban flag to 1. ReStartOperator writes 0 to the same column, and these two
            // methods are the only writers of IsBanned in this file.
            builder.Append("Update MisaZo_Operator set [IsBanned]=1 where [AutoId]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, o.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 恢复管理员
        /// </summary>
        /// <param name="o">Operator类实例</param>
        /// <returns>1表示成功，其它表示失败</returns>
        public int ReStartOperator(Entity.Operator o)
        {
            builder = new StringBuilder();
            // Clears the ban flag that SuspendOperator sets, again matching the row by AutoId
            // only.
            builder.Append("Update MisaZo_Operator set [IsBanned]=0 where [AutoId]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, o.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 登录时检测管理员帐号
        /// </summary>
        /// <param name="o">管理员实体类</param>
        /// <returns>检测结果</returns>
        public object CheckOperatorWhenLogon(Entity.Operator o)
        {
            builder = new StringBuilder();
            // Counts rows where both the account and the password equal the entity's values. The
            // password is bound exactly as given, so it must already be in the form the column
            // stores.
            builder.Append("select count(*) from MisaZo_Operator where [AccountId]=?AccountId and [Password]=?Password");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AccountId", MySqlDbType.VarChar, 50, o.AccountId),
                                     MySqlHelper.MakeInParam("?Password", MySqlDbType.VarChar, 100, o.Password)};
            // The first cell is returned as a raw object, not cast. Callers must convert the count
            // themselves; a value above zero means the account and password pair was found.
            return MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
        }

        /// <summary>
        /// 通过管理员账号取管理员权限
        /// </summary>
        /// <param name="o">Operator类的实例</param>
        /// <returns>管理员权限列表</returns>
        public string GetOperatorRightsListByAccountId(Entity.Operator o)
        {
            builder = new StringBuilder();
            // Matches on AccountId instead of AutoId. If several rows share an account, the
            // helper's first cell decides which rights list comes back.
            builder.Append("select RightsList from MisaZo_Operator where [AccountId]=?AccountId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AccountId", MySqlDbType.VarChar, 50, o.AccountId) };
            object obj = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            // As in GetOperatorRights, a null cell becomes string.Empty instead of being passed on
            // as null.
            return obj == null ? string.Empty : obj.ToString();
        }
        #endregion



        /// <summary>
        /// 添加操作日志
        /// </summary>
        /// <param name="ol">添加日志实体类</param>
        /// <returns>操作标志</returns>
        public int AddOperationLog(Entity.OperationLog ol)
        {
            builder = new StringBuilder();
            // Inserts one log row. The nine column names, the nine placeholders and the nine
            // parameters below must stay in step when any of them is edited.
            builder.Append("insert into MisaZo_OperationLog([TableName],[PKFieldValue],[OperatorType],[AccountId],[OccuringTime],[OperatorIP],[Remarks],[Languages],[PKIsInt])values(?TableName,?PKFieldValue,?OperatorType,?AccountId,?OccuringTime,?OperatorIP,?Remarks,?Languages,?PKIsInt)");
            // OccuringTime is bound from DateTime.Now, not from ol.OccuringTime, so the stored
            // time is the application clock at insert and is typed as MySqlDbType.Date. PKIsInt is
            // bound as a Bit.
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?TableName", MySqlDbType.VarChar, 50, ol.TableName),
                                     MySqlHelper.MakeInParam("?PKFieldValue", MySqlDbType.VarChar, 50, ol.PKFieldValue),
                                     MySqlHelper.MakeInParam("?OperatorType", MySqlDbType.VarChar, 50, ol.OperatorType),
                                     MySqlHelper.MakeInParam("?AccountId", MySqlDbType.VarChar, 50, ol.AccountId),
                                     MySqlHelper.MakeInParam("?OccuringTime", MySqlDbType.Date, 4, DateTime.Now),
                                     MySqlHelper.MakeInParam("?OperatorIP", MySqlDbType.VarChar, 20, ol.OperatorIp),
                                     MySqlHelper.MakeInParam("?Remarks", MySqlDbType.VarChar, 200, ol.Remarks),
                                     MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, ol.Languages),
                                     MySqlHelper.MakeInParam("?PKIsInt", MySqlDbType.Bit, 0, ol.PKIsInt)};
            // Returns the affected-row count, which is 1 when the insert succeeds.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 删除操作日志
        /// </summary>
        /// <param name="ol">删除日志实体类</param>
        /// <returns>操作标志</returns>
        public int DelOperationLog(Entity.OperationLog ol)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_OperationLog where [AutoId]=?AutoId");
            // Deletes by primary key; a count of 0 means no log row had that AutoId.
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, ol.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 取操作日志列表(分页)
        /// </summary>
        /// <param name="ol">取得操作日志的列表</param>
        /// <returns>操作日志数据集</returns>
        public DataSet GetOperationLog(Entity.OperationLog ol)
        {
            builder = new StringBuilder();
            // The paged SQL comes from SqlBuilder, given the table, ol.ColumnList unchanged, a
            // null third argument, the page size and index, and [AutoId] as the ordering column.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_OperationLog", ol.ColumnList, null, ol.PageSize, ol.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 按语言种类取操作日志
        /// </summary>
        /// <param name="Languages">语言种类</param>
        /// <returns>按语言种类的操作日志数据表</returns>
        public DataSet GetOperationLog(string Languages)
        {
            builder = new StringBuilder();
            // Exact match on the language code. There is no order by, so row order is left to the
            // server.
            builder.Append("select * from MisaZo_OperationLog where [Languages]=?Languages");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获得操作日志
        /// </summary>
        /// <returns>取得操作日志列表</returns>
        public DataSet GetOperationLog()
        {
            // Returns every log row with the highest AutoId first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_OperationLog order by [AutoId] desc");
        }

        /// <summary>
        /// 搜索操作日志
        /// </summary>
        /// <param name="ol">搜索操作日志列表</param>
        /// <returns>搜索操作日志数据表</returns>
        public DataSet SearchOperationLog(Entity.OperationLog ol)
        {
            builder = new StringBuilder();
            ArrayList parms = new ArrayList();
            // "where 1=1" lets each later filter start with " and" whichever filters come before
            // it. With no filters added, the query returns every row.
            builder.Append("select " + SafeColumnList(ol.ColumnList) + " from MisaZo_OperationLog where 1=1");
            // Filters are only added for fields that are not the empty string, so an empty field
            // means "no filter on this column".
            if (ol.TableName != "")
            {
                // like concat('%', ?, '%') gives a substring match while the text stays a bound
                // parameter. For example, TableName "News" matches both "MisaZo_News" and
                // "NewsType".
                builder.Append(" and [TableName] like concat('%',?TableName,'%')");
                parms.Add(MySqlHelper.MakeInParam("?TableName", MySqlDbType.VarChar, 50, ol.TableName));
            }
            if (ol.OperatorType != "")
            {
                builder.Append(" and [OperatorType] like concat('%',?OperatorType,'%')");
                parms.Add(MySqlHelper.MakeInParam("?OperatorType", MySqlDbType.VarChar, 50, ol.OperatorType));
            }
            if (ol.AccountId != "")
            {
                builder.Append(" and [AccountId] like concat('%',?AccountId,'%')");
                parms.Add(MySqlHelper.MakeInParam("?AccountId", MySqlDbType.VarChar, 50, ol.AccountId));
            }
            // DateTime.MinValue is the default of an unset DateTime, so it stands for "no date
            // filter" here.
            if (!ol.OccuringTime.Equals(DateTime.MinValue))
            {
                // Exact equality on the date, unlike the substring matches above.
                builder.Append(" and OccuringTime=?OccuringTime");
                parms.Add(MySqlHelper.MakeInParam("?OccuringTime", MySqlDbType.Date, 8, ol.OccuringTime));
            }
            // ArrayList.ToArray with the element type gives a typed MySqlParameter[] for the
            // helper. It holds one parameter for each filter that was appended,
            // in the same order as the SQL text.
            MySqlParameter[] myParms = (MySqlParameter[])parms.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), myParms);
        }

        /// <summary>
        /// 检查查询列列表，只允许列名字符
        /// </summary>
        /// <param name="columnList">查询列列表</param>
        /// <returns>可用于查询的列列表</returns>
        private static string SafeColumnList(string columnList)
        {
            // A null list and the count query are returned as they stand, without the "*" fallback.
            if (columnList == null || columnList == "count(*)")
            {
                return columnList;
            }
            // Each character must be a letter, a digit, or one of _ , space * . [ ]. For example,
            // "[AutoId], [Title]" passes through unchanged. char.IsLetterOrDigit also accepts
            // non-ASCII letters.
            foreach (char ch in columnList)
            {
                if (!(char.IsLetterOrDigit(ch) || ch == '_' || ch == ',' || ch == ' ' || ch == '*' || ch == '.' || ch == '[' || ch == ']'))
                {
                    // The first disallowed character makes the whole list fall back to "*". For
                    // example, "AutoId;Title" or "count(AutoId)" selects all columns instead of
                    // the text given.
                    return "*";
                }
            }
            // Every character passed the check, so the caller's list is used exactly as written.
            return columnList;
        }

        #region 新闻
        /// <summary>
        /// 添加新闻
        /// </summary>
        /// <param name="n">添加新闻实体类</param>
        /// <returns>操作标志</returns>
        public int AddNews(Entity.News n)
        {
            builder = new StringBuilder();
            // Inserts a news row with AddingTime set from DateTime.Now, whatever the entity holds.
            // The ten columns and placeholders must stay in the same order as the parameter array.
            builder.Append("insert into MisaZo_News([Title],[Content],[ViewNumber],[SortingValue],[AddingTime],[Publisher],[Origin],[IsPublished],[IsTop],[Languages])Values(?Title,?Content,?ViewNumber,?SortingValue,?AddingTime,?Publisher,?Origin,?IsPublished,?IsTop,?Languages)");
            // Content is bound as Text, and IsPublished and IsTop as Bit. ViewNumber and
            // SortingValue come from the entity, so a new item starts with whatever counts n
            // carries.
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 100, n.Title),
                                     MySqlHelper.MakeInParam("?Content", MySqlDbType.Text, 16, n.Content),
                                     MySqlHelper.MakeInParam("?ViewNumber", MySqlDbType.Int32, 4, n.ViewNumber),
                                     MySqlHelper.MakeInParam("?SortingValue", MySqlDbType.Int32, 4, n.SortingValue),
                                     MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 4, DateTime.Now),
                                     MySqlHelper.MakeInParam("?Publisher", MySqlDbType.VarChar, 50, n.Publisher),
                                     MySqlHelper.MakeInParam("?Origin", MySqlDbType.VarChar, 50, n.Origin),
                                     MySqlHelper.MakeInParam("?IsPublished", MySqlDbType.Bit, 2, n.IsPublished),
                                     MySqlHelper.MakeInParam("?IsTop", MySqlDbType.Bit, 2, n.IsTop),
                                     MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, n.Languages)};
            // Returns the affected-row count, which is 1 for a successful insert.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 编辑新闻
        /// </summary>
        /// <param name="n">编辑新闻实体类</param>
        /// <returns>操作标志</returns>
        public int EditNews(Entity.News n)
        {
            builder = new StringBuilder();
            // Overwrites every listed column from n and sets AlteringTime to the current time.
            // AddingTime and Languages are not in the set list, so they keep their stored values.
            builder.Append("update MisaZo_News Set [Title]=?Title,[Content]=?Content,[ViewNumber]=?ViewNumber,[SortingValue]=?SortingValue,[AlteringTime]=?AlteringTime,[Publisher]=?Publisher,[Origin]=?Origin,[IsPublished]=?IsPublished,[IsTop]=?IsTop where [AutoId]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 100, n.Title),
                                     MySqlHelper.MakeInParam("?Content", MySqlDbType.Text, 16, n.Content),
                                     MySqlHelper.MakeInParam("?ViewNumber", MySqlDbType.Int32, 4, n.ViewNumber),
                                     MySqlHelper.MakeInParam("?SortingValue", MySqlDbType.Int32, 4, n.SortingValue),
                                     MySqlHelper.MakeInParam("?AlteringTime", MySqlDbType.Date, 4, DateTime.Now),
                                     MySqlHelper.MakeInParam("?Publisher", MySqlDbType.VarChar, 50, n.Publisher),
                                     MySqlHelper.MakeInParam("?Origin", MySqlDbType.VarChar, 50, n.Origin),
                                     MySqlHelper.MakeInParam("?IsPublished", MySqlDbType.Bit, 2, n.IsPublished),
                                     MySqlHelper.MakeInParam("?IsTop", MySqlDbType.Bit, 2, n.IsTop),
                                     MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, n.AutoId)};
            // A count of 0 means no news row had n.AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 删除新闻
        /// </summary>
        /// <param name="n">删除新闻实体类</param>
        /// <returns>操作标志</returns>
        public int DelNews(Entity.News n)
        {
            builder = new StringBuilder();
            // Deletes by primary key only; the other fields of n are ignored.
            builder.Append("delete from MisaZo_News where [AutoId]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, n.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 取新闻
        /// </summary>
        /// <param name="n">取新闻信息实体类</param>
        /// <returns>取新闻信息结果集</returns>
        public DataSet GetNews(Entity.News n)
        {
            builder = new StringBuilder();
            // Paged read through SqlBuilder, with [SortingValue] passed as the ordering column and
            // n.ColumnList passed on unchanged.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_News", n.ColumnList, null, n.PageSize, n.PageIndex, "[SortingValue]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 取新闻
        /// </summary>
        /// <param name="Languages">语言种类</param>
        /// <returns>取新闻信息结果集</returns>
        public DataSet GetNews(string Languages)
        {
            builder = new StringBuilder();
            // Rows for one language, highest SortingValue first, which matches the order GetNews()
            // uses.
            builder.Append("select * from MisaZo_News where [Languages]=?Languages order by [SortingValue] desc");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 取新闻
        /// </summary>
        /// <returns>取新闻信息结果集</returns>
        public DataSet GetNews()
        {
            // All news rows in every language, highest SortingValue first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_News order by [SortingValue] desc");
        }

        /// <summary>
        /// 搜索新闻
        /// </summary>
        /// <param name="n">搜索新闻实例</param>
        /// <returns>结果集</returns>
        public DataSet SearchNews(Entity.News n)
        {
            builder = new StringBuilder();
            ArrayList parms = new ArrayList();
            // Uses the same "where 1=1" pattern as SearchOperationLog, with the column list
            // screened by SafeColumnList.
            builder.Append("select " + SafeColumnList(n.ColumnList) + " from MisaZo_News where 1=1");
            // Languages is an exact match and is skipped when null or empty. The text filters
            // below are skipped only when null, so an empty Title gives like concat('%','%'),
            // which matches every non-null Title.
            if (!string.IsNullOrEmpty(n.Languages))
            {
                builder.Append(" and [Languages] = ?Languages");
                parms.Add(MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, n.Languages));
            }
            if (n.Title != null)
            {
                builder.Append(" and [Title] like concat('%',?Title,'%')");
                parms.Add(MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 50, n.Title));
            }
            if (n.Content != null)
            {
                builder.Append(" and [Content] like concat('%',?Content,'%')");
                parms.Add(MySqlHelper.MakeInParam("?Content", MySqlDbType.VarChar, 50, n.Content));
            }
            // An unset AddingTime (DateTime.MinValue) adds no filter; any other value must equal
            // the stored date exactly.
            if (!n.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime] = ?AddingTime");
                parms.Add(MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 8, n.AddingTime));
            }
            if (n.Publisher != null)
            {
                builder.Append(" and [Publisher] like concat('%',?Publisher,'%')");
                parms.Add(MySqlHelper.MakeInParam("?Publisher", MySqlDbType.VarChar, 50, n.Publisher));
            }
            // The flag filters are added only when the value is not null, so a caller can search
            // for either true or false, or leave the flag out.
            if (n.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=?IsPublished");
                parms.Add(MySqlHelper.MakeInParam("?IsPublished", MySqlDbType.Bit, 2, n.IsPublished));
            }
            if (n.IsTop != null)
            {
                builder.Append(" and [IsTop]=?IsTop");
                parms.Add(MySqlHelper.MakeInParam("?IsTop", MySqlDbType.Bit, 2, n.IsTop));
            }
            // The typed array holds one parameter for each appended filter, in the same order as
            // the SQL text.
            MySqlParameter[] myParms = (MySqlParameter[])parms.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), myParms);
        }
        #endregion

        #region 邮件模版操作

        /// <summary>
        /// 添加邮件模版
        /// </summary>
        /// <param name="et">添加邮件模版实例</param>
        /// <returns>1表示添加成功，其它表数失败</returns>
        public int AddEmailTemplate(Entity.EmailTemplate et)
        {
            builder = new StringBuilder();
            // Inserts a template with AddingTime taken from DateTime.Now. TemplateContent is bound
            // as Text, and SymbolIntroduction as VarChar with size 500.
            builder.Append("insert into MisaZo_EmailTemplate([TemplateName],[TemplateContent],[AddingTime],[SymbolIntroduction],[Languages])values(?TemplateName,?TemplateContent,?AddingTime,?SymbolIntroduction,?Languages)");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?TemplateName", MySqlDbType.VarChar, 50, et.TemplateName),
                                     MySqlHelper.MakeInParam("?TemplateContent", MySqlDbType.Text, 16, et.TemplateContent),
                                     MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 4, DateTime.Now),
                                     MySqlHelper.MakeInParam("?SymbolIntroduction", MySqlDbType.VarChar, 500, et.SymbolIntroduction),
                                     MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, et.Languages)};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 编辑邮件模版
        /// </summary>
        /// <param name="et">邮件模版实例</param>
        /// <returns>1表数成功，其它表数不成功</returns>
        public int EditEmailTemplate(Entity.EmailTemplate et)
        {
            builder = new StringBuilder();
            // Updates the name, the content and SymbolIntroduction, and stamps AlteringTime with
            // the current time. Languages and AddingTime are not in the set list, so they keep
            // their stored values.
            builder.Append("update MisaZo_EmailTemplate Set [TemplateName]=?TemplateName,[TemplateContent]=?TemplateContent,[AlteringTime]=?AlteringTime,[SymbolIntroduction]=?SymbolIntroduction where [AutoId]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?TemplateName", MySqlDbType.VarChar, 50, et.TemplateName),
                                     MySqlHelper.MakeInParam("?TemplateContent", MySqlDbType.Text, 16, et.TemplateContent),
                                     MySqlHelper.MakeInParam("?AlteringTime", MySqlDbType.Date, 4, DateTime.Now),
                                     MySqlHelper.MakeInParam("?SymbolIntroduction", MySqlDbType.VarChar, 500, et.SymbolIntroduction),
                                     MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, et.AutoId)};
            // A count of 0 means no template had et.AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 删除邮件模版
        /// </summary>
        /// <param name="et">邮件模版实例</param>
        /// <returns>1表表成功，其它表数不成功</returns>
        public int DelEmailTemplate(Entity.EmailTemplate et)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_EmailTemplate where [AutoId]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, et.AutoId) };
            // Deletes one template by AutoId and returns the affected-row count.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 取得邮件模版
        /// </summary>
        /// <param name="et">邮件模版实例</param>
        /// <returns>一条邮件模版</returns>
        public DataSet GetEmailTemplate(Entity.EmailTemplate et)
        {
            // Paged read ordered by [AutoId]. The SQL from SqlBuilder is run directly without
            // going through the builder field.
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_EmailTemplate", et.ColumnList, null, et.PageSize, et.PageIndex, "[AutoId]"));
        }

        /// <summary>
        /// 取邮件模版
        /// </summary>
        /// <param name="Languages">语言种类</param>
        /// <returns>邮件模版列表</returns>
        public DataSet GetEmailTemplate(string Languages)
        {
            builder = new StringBuilder();
            // Templates for one language, highest AutoId first.
            builder.Append("select * from MisaZo_EmailTemplate where [Languages]=?Languages order by [AutoId] desc");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 取邮件模版列表
        /// </summary>
        /// <returns>邮件模版列表</returns>
        public DataSet GetEmailTemplate()
        {
            // All templates in every language, highest AutoId first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_EmailTemplate order by [AutoId] desc");
        }

        /// <summary>
        /// 搜索邮件模版
        /// </summary>
        /// <param name="et">邮件模版对象实例</param>
        /// <returns>结果列表</returns>
        public DataSet SearchEmailTemplate(Entity.EmailTemplate et)
        {
            return null;
        }
        #endregion


        #region 投票项目操作

        /// <summary>
        /// 添加投票项目
        /// </summary>
        /// <param name="vi">投票项目实例</param>
        /// <returns>1表示添加成功，其它表示添加失败</returns>
        public int AddVoteItem(Entity.VoteItem vi)
        {
            builder = new StringBuilder();
            // Inserts a vote item tied to vi.ThemeId. VotingNum is taken from the entity, so a new
            // item starts with whatever count vi carries.
            builder.Append("insert into MisaZo_VoteItem([ThemeId],[ItemContent],[VotingNum],[SortingValue],[Languages])values(?ThemeId,?ItemContent,?VotingNum,?SortingValue,?Languages)");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?ThemeId", MySqlDbType.Int32, 4, vi.ThemeId),
                                     MySqlHelper.MakeInParam("?ItemContent", MySqlDbType.VarChar, 100, vi.ItemContent),
                                     MySqlHelper.MakeInParam("?VotingNum", MySqlDbType.Int32, 4, vi.VotingNum),
                                     MySqlHelper.MakeInParam("?SortingValue", MySqlDbType.Int32, 4, vi.SortingValue),
                                     MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, vi.Languages)};
            // Returns the affected-row count, which is 1 for a successful insert.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 编辑投票项目
        /// </summary>
        /// <param name="vi">投票项目实例</param>
        /// <returns>1表示编辑成功，其它表示编辑失败</returns>
        public int EditVoteItem(Entity.VoteItem vi)
        {
            builder = new StringBuilder();
            // Overwrites all five data columns, including ThemeId and Languages, so an item can be
            // moved to another theme or language here.
            builder.Append("update MisaZo_VoteItem set [ThemeId]=?ThemeId,[ItemContent]=?ItemContent,[VotingNum]=?VotingNum,[SortingValue]=?SortingValue,[Languages]=?Languages where [AutoId]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?ThemeId", MySqlDbType.Int32, 4, vi.ThemeId),
                                     MySqlHelper.MakeInParam("?ItemContent", MySqlDbType.VarChar, 100, vi.ItemContent),
                                     MySqlHelper.MakeInParam("?VotingNum", MySqlDbType.Int32, 4, vi.VotingNum),
                                     MySqlHelper.MakeInParam("?SortingValue", MySqlDbType.Int32, 4, vi.SortingValue),
                                     MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,vi.Languages),
                                     MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, vi.AutoId)};
            // A count of 0 means no vote item had vi.AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 删除投票项目
        /// </summary>
        /// <param name="vi">投票项目实例</param>
        /// <returns>1表示删除成功，其它表示删除失败</returns>
        public int DelVoteItem(Entity.VoteItem vi)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_VoteItem where [AutoId]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, vi.AutoId) };
            // Deletes one vote item by AutoId and returns the affected-row count.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 取投票项目
        /// </summary>
        /// <param name="vi">投票项目对象实例</param>
        /// <returns>投票项目数据表</returns>
        public DataSet GetVoteItem(Entity.VoteItem vi)
        {
            builder = new StringBuilder();
            // Returns the rows with vi.AutoId in a DataSet, with every column, rather than a paged
            // or filtered list.
            builder.Append("select * from MisaZo_VoteItem where [AutoId]=?AutoId");
            MySqlParameter[] parms = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, vi.AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        #endregion
    }
}
