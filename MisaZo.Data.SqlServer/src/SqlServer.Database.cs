/*
 * Builds SQL Server statements and runs them through SqlHelper for the IDataProvider members of
 * the SqlServer class. It covers generic count and search queries, the SMS send log and SMS
 * platform tables, uniqueness checks, next sorting values, and database backup and restore. Values
 * reach the server as parameters made with SqlHelper.MakeInParam, while table, column and sort
 * names are pasted into the statement text, so callers choose those names. Many methods reuse the
 * class's builder and sqlBuilder members, replacing them with a new StringBuilder at the start of
 * each call. Backup and restore open their own SqlConnection from the ConnString app setting and
 * report failures into a web Label.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;

using MisaZo.Common;
using MisaZo.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class SqlServer : IDataProvider
    {
        public int CheckExists(string tableName, string desColumnName, int colValue)
        {
            object v = null;

            StringBuilder sbr = new StringBuilder();
            sbr.Append("select count(*) from ");
            sbr.Append(tableName);
            sbr.Append(" where ");
            sbr.Append(desColumnName);
            sbr.Append(" = ");
            sbr.Append("@value");

            SqlParameter[] p =
            {
				SqlHelper.MakeInParam("@value",System.Data.SqlDbType.Int,4,colValue)
			};
            v = SqlHelper.RunParamedSqlGetFirstCellValue(sbr.ToString(), p);
            // A null first cell is reported as 0; otherwise the boxed result is unboxed as int,
            // which matches what count(*) returns.
            return v == null ? 0 : (int)v;
        }

        public DataSet SearchDataSet(string tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue)
        {
            int columnlistname = ColumnwhereName.Length;
            int WhereValuenum = ColumnWhereValue.Length;

            if (columnlistname == WhereValuenum)//列名和相对应列值的个数是否相等
            {
                string orWhereName = "";
                // The loop stops one short of the end so every test but the last gets a trailing
                // "or"; with a single name it is skipped and only the final test below is written.
                if (columnlistname > 1)//列名是否大于等于2个
                {
                    for (int i = 0; i < columnlistname - 1; i++)
                    {

                        // The column name doubles as the parameter name, so it must be a plain
                        // identifier for "@" plus the name to be a valid parameter.
                        orWhereName = orWhereName + " " + ColumnwhereName[i].ToString() + " like '%'+@" + ColumnwhereName[i].ToString() + "+'%' or";

                    }
                }
                // This indexes the last name directly, so an empty where-name array, which passes
                // the length check as 0 equals 0, throws IndexOutOfRangeException here.
                orWhereName = orWhereName + " " + ColumnwhereName[columnlistname - 1].ToString() + " like '%'+@" + ColumnwhereName[columnlistname - 1].ToString() + "+'%'";//最后一个不需要添加or
                int columnlistnames = ColumnListName.Length;
                string columnlistnamesIndex = "";
                // An empty column list leaves the select list blank, giving "select  from ...".
                if (columnlistnames > 0)
                {
                    for (int j = 0; j < columnlistnames; j++)
                    {
                        columnlistnamesIndex += (j > 0 ? "," : "") + ColumnListName[j].ToString();

                    }
                }
                StringBuilder sbr = new StringBuilder();
                sbr.Append("select ");
                sbr.Append(columnlistnamesIndex);
                sbr.Append(" from ");
                sbr.Append(tableName);
                sbr.Append(" where ");
                sbr.Append(orWhereName);
                sbr.Append(" Order by [SortingValue] desc");
                SqlParameter[] p = new SqlParameter[columnlistname];
                for (int i = 0; i < columnlistname; i++)//参数赋值
                {
                    // Parameter names match those written into the where text one for one and in
                    // the same order; each value is taken through ToString, so a null entry
                    // throws.
                    p[i] = SqlHelper.MakeInParam("@" + ColumnwhereName[i].ToString(),
                       System.Data.SqlDbType.NVarChar, 0,
                       ColumnWhereValue[i].ToString());

                }
                return SqlHelper.RunParamedSqlGetDataSet(sbr.ToString(), p);

            }
            else
            {
                return null;
            }
        }
        public DataSet SearchDataSet(int rowNum, string tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue, string sortingCol)
        {
            int columnlistname = ColumnwhereName.Length;
            int WhereValuenum = ColumnWhereValue.Length;

            if (columnlistname == WhereValuenum)//列名和相对应列值的个数是否相等
            {
                string orWhereName = "";
                if (columnlistname > 1)//列名是否大于等于2个
                {
                    for (int i = 0; i < columnlistname - 1; i++)
                    {

                        // Brackets are stripped only from the parameter name so bracketed column
                        // names still give valid parameter names; the same stripping is repeated
                        // when the parameters are built below, and both places must stay in step.
                        orWhereName = orWhereName + " " + ColumnwhereName[i].ToString() + " =@" + ColumnwhereName[i].ToString().Replace("[", "").Replace("]", "") + " and";
                    }
                }
                orWhereName = orWhereName + " " + ColumnwhereName[columnlistname - 1].ToString() + " = @" + ColumnwhereName[columnlistname - 1].ToString().Replace("[", "").Replace("]", "") + " ";//最后一个不需要添加and
                
                int columnlistnames = ColumnListName.Length;
                string columnlistnamesIndex = "";
                if (columnlistnames > 0)
                {
                    for (int j = 0; j < columnlistnames; j++)
                    {
                        columnlistnamesIndex += ColumnListName[j].ToString() + ",";
                    }
                }
                // Drops the trailing comma added by the loop; with an empty column list
                // LastIndexOf returns -1 and Substring throws ArgumentOutOfRangeException, so at
                // least one column is required.
                columnlistnamesIndex = columnlistnamesIndex.Substring(0, columnlistnamesIndex.LastIndexOf(','));
                StringBuilder sbr = new StringBuilder();
                sbr.Append("select top ");
                sbr.Append(rowNum.ToString());
                sbr.Append(" ");
                sbr.Append(columnlistnamesIndex);
                sbr.Append(" from ");
                sbr.Append(tableName);
                sbr.Append(" where ");
                sbr.Append(orWhereName);
                // A blank or whitespace-only sortingCol leaves the result unsorted, while a null
                // one throws on Trim. The name is wrapped in brackets here, so it must be passed
                // without them.
                if (sortingCol.Trim().Length != 0)
                {
                    sbr.Append(" Order by ");
                    sbr.Append("[");
                    sbr.Append(sortingCol);
                    sbr.Append("]");
                    sbr.Append(" desc");
                }
                SqlParameter[] p = new SqlParameter[columnlistname];
                
                for (int i = 0; i < columnlistname; i++)//参数赋值
                {
                    p[i] = SqlHelper.MakeInParam("@" + ColumnwhereName[i].ToString().Replace("[", "").Replace("]", ""),
                       System.Data.SqlDbType.NVarChar, 0,
                       ColumnWhereValue[i].ToString());

                }
                return SqlHelper.RunParamedSqlGetDataSet(sbr.ToString(), p);
            }
            else
            {
                return null;
            }
        }
        #region 短消息代码
        /// <summary>
        /// 添加短信发送日志
        /// </summary>
        /// <param name="ssl"></param>
        /// <returns>int</returns>
        public int AddSmsSend(SmsSendList ssl)
        {
            // Inserts one send-log row with only the four listed columns, returning the
            // affected-row count after it passes through Util.ConvertToInt; a successful single
            // insert gives 1.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_SmsSendList([AccountId],[mobile],[Content],[BackInfo])");
            builder.Append(" values(@AccountId,@mobile,@Content,@BackInfo)");
            SqlParameter[] p =
            {
				SqlHelper.MakeInParam("@AccountId",System.Data.SqlDbType.Int,4,ssl.AccountId),
				SqlHelper.MakeInParam("@mobile",System.Data.SqlDbType.NVarChar,20,ssl.Mobile),
                SqlHelper.MakeInParam("@Content",System.Data.SqlDbType.NVarChar,500,ssl.Content),
                SqlHelper.MakeInParam("@BackInfo",System.Data.SqlDbType.NVarChar,200,ssl.BackInfo)
			};
            return Util.ConvertToInt(SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p).ToString());
        }
        /// <summary>
        /// 删除短信发送记录
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns>int</returns>
        public int DelSmsSend(int AutoId)
        {
            // Deletes the log row with the given AutoId and returns the affected-row count, 0 when
            // no row matched.
            builder = new StringBuilder();
            builder.Append("delete MisaZo_SmsSendList where [AutoId]=@AutoId");
            SqlParameter[] p =
            {
				SqlHelper.MakeInParam("@AutoId",System.Data.SqlDbType.Int,4,AutoId)
			};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }
        /// <summary>
        /// 获取短信发送日志
        /// </summary>
        /// <param name="ssl"></param>
        /// <returns>DataSet</returns>
        public DataSet GetSmsSend(SmsSendList ssl)
        {
            // Gets one page of the log through SqlHelper.SqlBuilder with a null condition, using
            // the entity's ColumnList, PageSize and PageIndex and "[AutoId]" as the key column;
            // the text has no parameters, so the plain RunSqlGetDataSet is used.
            builder = new StringBuilder();
            builder.Append(SqlHelper.SqlBuilder("MisaZo_SmsSendList", ssl.ColumnList, null, ssl.PageSize, ssl.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 搜索日志信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet SearchSmsSend(SmsSendList ssl)
        {
            // Builds an optional filter from the entity. A field left at its unset marker
            // (int.MinValue for AccountId, "" for the strings, DateTime.MinValue for SendTime) is
            // skipped, and each set field adds a condition starting with " and " plus its matching
            // parameter. The joined text goes to SqlHelper.SqlBuilder as the condition for the
            // same paged query GetSmsSend runs; with only Mobile "555" set, the condition is " and
            // [mobile] like '%'+@mobile+'%'" with one parameter.
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            ArrayList paramlist = new ArrayList();

            if (ssl.AccountId != int.MinValue)
            {
                builder.Append(" and [AccountId]=@AccountId");
                paramlist.Add(SqlHelper.MakeInParam("@AccountId", System.Data.SqlDbType.Int, 4, ssl.AccountId));
            }
            if (ssl.Content != "")
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                paramlist.Add(SqlHelper.MakeInParam("@Content", System.Data.SqlDbType.NVarChar, 500, ssl.Content));
            }
            if (ssl.Mobile != "")
            {
                builder.Append(" and [mobile] like '%'+@mobile+'%'");
                paramlist.Add(SqlHelper.MakeInParam("@mobile", System.Data.SqlDbType.NVarChar, 20, ssl.Mobile));
            }
            if (ssl.BackInfo != "")
            {
                builder.Append(" and [BackInfo] like '%'+@BackInfo+'%'");
                paramlist.Add(SqlHelper.MakeInParam("@BackInfo", System.Data.SqlDbType.NVarChar, 200, ssl.BackInfo));
            }
            if (!ssl.SendTime.Equals(DateTime.MinValue))
            {
                // Covers the whole day starting at SendTime, from SendTime up to but not including
                // one day later, so a SendTime at midnight selects every row logged on that day
                // whatever its time.
                builder.Append(" and [SendTime]>=@SendTime and [SendTime]<dateadd(day,1,@SendTime)");
                paramlist.Add(SqlHelper.MakeInParam("@SendTime", System.Data.SqlDbType.SmallDateTime, 8, ssl.SendTime));
            }
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_SmsSendList", ssl.ColumnList, builder.ToString(), ssl.PageSize, ssl.PageIndex, "[AutoId]"));
            // ArrayList.ToArray(Type) returns an Array of SqlParameter that is cast back to
            // SqlParameter[]; with no field set the array is empty and the query runs with only
            // the paging.
            SqlParameter[] param = (SqlParameter[])(paramlist.ToArray((typeof(SqlParameter))));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
            
        }

        #endregion

        #region 短信配置信息
        /// <summary>
        /// Inserts one SMS platform row with account, password, price, service URL and open flag,
        /// returning the affected-row count.
        /// </summary>
        public int AddSmsConfig(Sms s)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_SMS([Account],[password],[price],[ServiceUrl],[IsOpen])");
            builder.Append(" values(@Account,@password,@price,@ServiceUrl,@IsOpen)");
            SqlParameter[] p =
            {
				SqlHelper.MakeInParam("@Account",System.Data.SqlDbType.NVarChar,100,s.Account),
                SqlHelper.MakeInParam("@password",System.Data.SqlDbType.NVarChar,100,s.Password),
                SqlHelper.MakeInParam("@price",System.Data.SqlDbType.Decimal,8,s.Price),
                SqlHelper.MakeInParam("@ServiceUrl",System.Data.SqlDbType.NVarChar,200,s.ServiceUrl),
                SqlHelper.MakeInParam("@IsOpen",System.Data.SqlDbType.Bit,2,s.IsOpen)
			};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }
        /// <summary>
        /// Updates every stored setting except Account for the row with s.AutoId, so the account
        /// set at insert time is not changed here; the result is 0 when no row has that AutoId.
        /// </summary>
        public int EditSmsConfig(Sms s)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_SMS set [password]=@password,[price]=@price,");
            builder.Append("[ServiceUrl]=@ServiceUrl,[IsOpen]=@IsOpen where [AutoId]=@AutoId");
            SqlParameter[] p =
            {
				SqlHelper.MakeInParam("@password",System.Data.SqlDbType.NVarChar,100,s.Password),
                SqlHelper.MakeInParam("@price",System.Data.SqlDbType.Decimal,8,s.Price),
                SqlHelper.MakeInParam("@ServiceUrl",System.Data.SqlDbType.NVarChar,200,s.ServiceUrl),
                SqlHelper.MakeInParam("@IsOpen",System.Data.SqlDbType.Bit,2,s.IsOpen),
                SqlHelper.MakeInParam("@AutoId",System.Data.SqlDbType.Int,4,s.AutoId)
			};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }
        /// <summary>
        /// Deletes the platform row with the given AutoId and returns the affected-row count.
        /// </summary>
        public int DelSmsConfig(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SMS where [AutoId]=@AutoId");
            SqlParameter[] p =
            {
				SqlHelper.MakeInParam("@AutoId",System.Data.SqlDbType.Int,4,AutoId)
			};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }
        #region 短信配置表 数据设置
        /// <summary>
        /// 数据设置-短信平台-获取已创建的平台列表
        /// </summary>
        /// <param name="s"></param>
        /// <returns>DataSet</returns>
        public DataSet GetSmsConfig(Sms s)
        {
            // Pages through the platform table the same way GetSmsSend pages the log: no
            // condition, the entity's columns and paging values, keyed on [AutoId].
            builder = new StringBuilder();
            builder.Append(SqlHelper.SqlBuilder("MisaZo_SMS", s.ColumnList, null, s.PageSize, s.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 数据设置-短信平台-加载已创建的平台列表
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns>DataSet</returns>
        public DataSet GetSmsConfig(int AutoId)
        {
            // Selects every column of the platform row whose AutoId matches, through a single Int
            // parameter.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SMS where [AutoId]=@AutoId");
            SqlParameter[] p =
            {
				SqlHelper.MakeInParam("@AutoId",System.Data.SqlDbType.Int,4,AutoId)
			};
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), p);
        }
        /// <summary>
        /// 数据设置-短信平台-将现在配置表中平台设置为不启动
        /// </summary>
        /// <returns>int</returns>
        public int SetSmsConfigIsOpen()
        {
            // With no where clause, IsOpen is cleared on every row and the return equals the
            // table's row count. Running it before an insert or edit that sets IsOpen leaves that
            // row as the only open one, which is what GetSmsConfigIsOpen then reads.
            builder = new StringBuilder();
            builder.Append("update MisaZo_SMS set [IsOpen]=@IsOpen");
            SqlParameter[] p =
            {
				SqlHelper.MakeInParam("@IsOpen",System.Data.SqlDbType.Bit,2,false)
			};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }
        /// <summary>
        /// 数据设置-短信平台-检查创建用户是否存在
        /// </summary>
        /// <param name="Account"></param>
        /// <returns>int</returns>
        public int CheckSmsConfigAccount(string Account)
        {
            // count always yields one row, so the first cell holds a number: 0 when no platform
            // uses the account, otherwise the number of rows that do.
            builder = new StringBuilder();
            builder.Append("select count([AutoId]) from MisaZo_SMS where [Account]=@Account");
            SqlParameter[] p =
            {
				SqlHelper.MakeInParam("@Account",System.Data.SqlDbType.NVarChar,50,Account)
			};
            return Util.ConvertToInt(SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), p).ToString());
        }
        /// <summary>
        /// 数据设置-短信平台-获取配置表中是启动状态的平台
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetSmsConfigIsOpen()
        {
            // Returns every row whose IsOpen is true; after SetSmsConfigIsOpen followed by one
            // insert or edit with IsOpen set, that is the single enabled platform.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SMS where [IsOpen]=@IsOpen");
            SqlParameter[] p =
            {
				SqlHelper.MakeInParam("@IsOpen",System.Data.SqlDbType.Bit,2,true)
			};
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), p);
        }

        #endregion
        #endregion
        /// <summary>
        /// 判断指定值的唯一性[重载]
        /// </summary>
        /// <param name="val">值</param>
        /// <param name="tables">表名集合</param>
        /// <param name="columns">列名集合</param>
        /// <param name="tips">提示语句集合</param>
        /// <returns>
        /// int
        /// -100:错误
        /// -1:查询不到数据集
        /// 0:没有重复
        /// 1:重复
        /// </returns>
        public int CheckForUniform(string val, string[] tables, string[] columns, string[] tips)
        {
            // Checks val against each table and column pair in order and stops at the first pair
            // that holds it. The result starts at -100 and stays there when the three arrays
            // differ in length or are empty. A zero count sets 0, a positive count sets 1 and
            // stops, and a null first cell sets -1 and stops. For tables {"A","B"} and columns
            // {"Name","Code"}, a val absent from A.Name but present in B.Code gives 0 and then 1.
            int result = -100;
            StringBuilder sql = null;
            if (tables.Length == columns.Length && tables.Length == tips.Length)
            {
                for (int i = 0; i < tables.Length; i++)
                {
                    sql = new StringBuilder();
                    // The column is bracketed in the text, so it is passed without brackets, while
                    // the table name is inserted as given.
                    sql.Append("Select Count([");
                    sql.Append(columns[i]);
                    sql.Append("]) from ");
                    sql.Append(tables[i]);
                    sql.Append(" where [");
                    sql.Append(columns[i]);
                    sql.Append("]=@param");
                    SqlParameter[] p = {
									SqlHelper.MakeInParam("@param",System.Data.SqlDbType.NVarChar,50,val)};
                    object obj = SqlHelper.RunParamedSqlGetFirstCellValue(sql.ToString(), p);
                    if (obj != null)
                    {
                        // Unboxing to int matches the type count returns; a later pair can still
                        // change a 0 into 1, but a 1 is final.
                        if ((int)obj > 0)
                        {
                            result = 1; break;
                        }
                        else
                        {
                            result = 0;
                        }
                    }
                    else
                    {
                        result = -1; break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 搜索数据[重载]
        /// </summary>
        /// <param name="tableName">表名集合</param>
        /// <param name="ColumnListName">列名集合</param>
        /// <param name="ColumnwhereName">Where条件列名集合</param>
        /// <param name="ColumnWhereValue">Where条件列值集合</param>
        /// <param name="Relatedconditions">其它相关条件（条件按照Sql语法的格式编写例如：(and a=@a or B=@B) and (C=@C or D=@D) and (E=@E or F=@F)....）</param>
        /// <returns></returns>
        public System.Data.DataSet SearchDataSet(string[] tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue, string Relatedconditions)
        {
            // Joins the table names with commas into one FROM list, so with several tables the
            // rows are all combinations narrowed by the where text. Each where name adds
            // "name=@name and ", and Relatedconditions is then appended directly. Tables
            // {"A","B"}, no list columns, where {"Lang"} = {"CN"} and Relatedconditions
            // "A.Id=B.AId" give "select * from A,B where Lang=@Lang and A.Id=B.AId". An empty
            // table array returns null.
            StringBuilder SqlBuilderstr = new StringBuilder();
            int tablenum = tableName.Length;
            string tables = "";
            string columnlist = "";
            string wherestring = " where ";
            int wherelistvalus = ColumnWhereValue.Length;
            int wherelistname = ColumnwhereName.Length;

            if (tablenum > 0)//表格是否有
            {
                for (int i = 0; i < tablenum - 1; i++)//组合表名
                {
                    tables = tables + tableName[i].ToString() + ",";
                }
                tables += tableName[tablenum - 1].ToString();
                int columnlistnum = ColumnListName.Length;

                if (columnlistnum > 0)//列名
                {
                    for (int i = 0; i < columnlistnum - 1; i++)//组合列名
                    {
                        columnlist = columnlist + ColumnListName[i].ToString() + ",";
                    }
                    columnlist += ColumnListName[columnlistnum - 1].ToString();
                    // Where names are written only when there is at least one and the value count
                    // matches; otherwise only Relatedconditions follows " where ".
                    if (wherelistname > 0 && wherelistvalus == wherelistname)
                    {
                        for (int i = 0; i < wherelistname; i++)//组合where列名
                        {
                            // Each condition ends with " and ", so Relatedconditions must supply
                            // the closing condition. With no where names the text is " where "
                            // followed by Relatedconditions alone, so Relatedconditions must then
                            // hold a whole condition.
                            wherestring = wherestring + ColumnwhereName[i].ToString() + "=@" + ColumnwhereName[i].ToString() + " and ";
                        }
                        wherestring += Relatedconditions;
                    }
                    else
                    {
                        wherestring += Relatedconditions;
                    }
                }
                else
                {
                    columnlist += "*";
                    // The loop condition also checks that the counts match, so mismatched arrays
                    // write no where names, as in the branch above.
                    for (int i = 0; i < wherelistname && wherelistvalus == wherelistname; i++)//组合where列名
                    {
                        wherestring = wherestring + ColumnwhereName[i].ToString() + "=@" + ColumnwhereName[i].ToString() + " and ";
                    }
                    wherestring += Relatedconditions;
                }
                SqlBuilderstr.Append("select ");
                SqlBuilderstr.Append(columnlist);
                SqlBuilderstr.Append(" from ");
                SqlBuilderstr.Append(tables);
                SqlBuilderstr.Append(wherestring);
                // Parameters are built for every where name even when the names were left out of
                // the text, reading ColumnWhereValue at the same index, so a shorter value array
                // throws here. Names go into "@" plus the name unchanged, so they must be plain
                // identifiers.
                SqlParameter[] p = new SqlParameter[wherelistname];
                for (int i = 0; i < wherelistname; i++)//参数赋值
                {
                    p[i] = SqlHelper.MakeInParam("@" + ColumnwhereName[i].ToString(),
                       System.Data.SqlDbType.NVarChar, 0,
                       ColumnWhereValue[i].ToString());

                }
                return SqlHelper.RunParamedSqlGetDataSet(SqlBuilderstr.ToString(), p);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 搜索指定的列和值
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="ColumnListName">返回列名集合</param>
        ///<param name="ColumnwhereName">Where条件列名</param>
        ///<param name="ColumnWhereValue">Where条件列值</param>
        /// <returns>DataSet</returns>
        public DataSet SearchDataSet(string tableName, string[] ColumnListName, string ColumnwhereName, string ColumnWhereValue)
        {
            // Selects the given columns, or * when the list is empty, from tableName where the
            // single named column equals ColumnWhereValue. List {"Id","Title"} with where column
            // "Lang" gives "select Id,Title from T where Lang = @ColumnWhere"; an empty list gives
            // "select  *  from T where ...".
            int columnlistnum = ColumnListName.Length;
            // Starting with a space and ending each variant with one keeps "select" and "from"
            // apart from the list, since neither literal adds its own space.
            string columns = " ";
            if (columnlistnum > 0)
            {
                for (int i = 0; i < columnlistnum - 1; i++)//组合列名
                {
                    columns = columns + ColumnListName[i].ToString() + ",";
                }
                columns = columns + ColumnListName[columnlistnum - 1].ToString() + " ";
            }
            else
            {
                columns += " * ";
            }
            StringBuilder sql = new StringBuilder();
            sql.Append("select");
            sql.Append(columns);
            sql.Append("from ");
            sql.Append(tableName);
            sql.Append(" where ");
            sql.Append(ColumnwhereName);
            sql.Append(" = @ColumnWhere");
            SqlParameter[] p = {
							   SqlHelper.MakeInParam("@ColumnWhere",System.Data.SqlDbType.NVarChar,0,ColumnWhereValue)
							   };
            return SqlHelper.RunParamedSqlGetDataSet(sql.ToString(), p);
        }
        /// <summary>
        /// 获取表里最大的排序值
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="language">语言版本 EN CN</param>
        /// <returns>string</returns>
        public string GetMaxSortingValue(string tableName, string language)
        {
            // Returns the next sorting value for one language as a string: the largest
            // SortingValue among rows whose Languages equals language, plus one. A maximum of 7
            // gives "8".
            int result = 0;
            string obj = "0";
            builder = new StringBuilder();
            builder.Append("select max([SortingValue]) from ");
            builder.Append(tableName);
            builder.Append(" where ");
            builder.Append(" [Languages]=");
            builder.Append("@Languages");
            SqlParameter[] p ={
									SqlHelper.MakeInParam("@Languages",System.Data.SqlDbType.NVarChar,20,language)};
            // The first cell is turned into text before parsing, and any text int.Parse rejects
            // makes the catch below return "0".
            obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), p).ToString();
            if (obj == null)
            {
                result = 0;
            }
            else
            {
                try
                {
                    result = int.Parse(obj) + 1;
                }
                catch
                {
                    result = 0;
                }
            }
            return result.ToString();
        }
        /// <summary>
        /// 判断数据库是否支持CacheDependency(依赖缓存)
        /// </summary>
        /// <returns></returns>
        public bool CacheDependencySupported()
        {
            // Fixed answer for this provider; no check is made against the server.
            return true;
        }
        /// <summary>
        /// 获取当前数据库的类型
        /// </summary>
        /// <returns>数据库类型</returns>
        public string DataBaseType()
        {
            // Fixed name identifying this provider's database type as "sqlserver".
            return "sqlserver";
        }
        /// <summary>
        /// Backs up DBname to the file at path with a BACKUP DATABASE statement whose database name
        /// and target file are both parameters. When isVirtualPath is set, path is first mapped
        /// through the current HttpContext, so that case needs a running web request. It returns
        /// true on success. On any exception it writes a red HTML message with the error text into
        /// lblTips and returns false.
        /// </summary>
        public bool BackupDB(string srcPath, string aimFolderName, string path, string DBname, bool isVirtualPath, Label lblTips, string UserName, string UserPwd, string BackName)
        {
            SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["ConnString"].ToString());
            if (isVirtualPath)
            {
                // BACKUP writes the file on the database server's file system, so a mapped web
                // path only works when both run on the same machine, which is what the error
                // message below tells the user.
                path = HttpContext.Current.Server.MapPath(path);
            }
            string SqlStr = "";
            SqlStr = SqlStr + "backup database @dbname to disk=@path";
            SqlCommand myCommand = new SqlCommand(SqlStr, conn);
            myCommand.Parameters.Add("@dbname", System.Data.SqlDbType.NVarChar).Value = DBname;
            myCommand.Parameters.Add("@path", System.Data.SqlDbType.NVarChar).Value = path;
            try
            {
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Dispose();
                // The finally block still runs after this return and closes the connection.
                return true;
            }
            catch (Exception err)
            {
                // Closing here and again in finally does no harm, since Close on an already closed
                // SqlConnection does nothing.
                conn.Close();
                lblTips.ForeColor = System.Drawing.Color.Red;
                lblTips.Visible = true;
                lblTips.Text = ("<img src='/images/alert1.gif' alt=''/> <span  style='font-size:15px;'>出错了！</span><p>" + err.Message.ToString() + "" + "造成该问题有可能是您的数据库跟系统程序不在同一台服务器上!");
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Restores DBname from the backup file at path with a RESTORE DATABASE statement whose
        /// name and file are parameters typed Char, using path exactly as given. It returns true
        /// when the statement completes. On any exception it writes a red HTML message suggesting a
        /// manual restore into lbl and returns false.
        /// </summary>
        public bool RestoreDB(string backFilePath, string mdbFilePathToRestore, bool isFilePathVirtual, string path, string DBname, Label lbl, string UserName, string UserPwd)
        {
            {
                SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["ConnString"].ToString());
                string SqlStr = "";
                SqlStr = SqlStr + "RESTORE DATABASE  @dbname from disk=@path";
                SqlCommand myCommand = new SqlCommand(SqlStr, conn);
                myCommand.Parameters.Add("@dbname", System.Data.SqlDbType.Char).Value = DBname;
                myCommand.Parameters.Add("@path", System.Data.SqlDbType.Char).Value = path;
                try
                {
                    myCommand.Connection.Open();
                    myCommand.ExecuteNonQuery();
                    myCommand.Dispose();
                }
                catch (Exception err)
                {
                    conn.Close();
                    lbl.ForeColor = System.Drawing.Color.Red;
                    lbl.Visible = true;
                    lbl.Text = ("<img src='/images/alert1.gif' alt=''/> <span  style='font-size:15px;'>出错了！</span><p>" + err.Message.ToString() + "" + "不过,您可以选择手工恢复！");
                    return false;
                }

                finally
                {
                    conn.Close();
                }
                // Reached only when no exception occurred, after finally has closed the
                // connection.
                return true;
            }
        }
        /// <summary>
        /// Fixed success result; nothing is compressed.
        /// </summary>
        public bool CompressDB(string DBPath, Label lbl) { return true; }
        /// <summary>
        /// Fixed result of 1; no database is created.
        /// </summary>
        public int CreateDataBase() { return 1; }
    }
}
