/*
 * Provides the MySQL data access for navigation entries and site languages, plus generic existence
 * checks, search queries, the next sorting value, and database backup and restore. Most methods
 * reset the shared builder field and assemble SQL text. They wrap the values in parameters made by
 * MySqlHelper.MakeInParam and pass text and parameters to a MySqlHelper runner, which returns a
 * DataSet, an affected-row count or the first cell. In the generic helpers, table and column names
 * are joined into the text as given, while the compared values go in as parameters. Backup and
 * restore run the mysqldump and mysql command-line tools as child processes, and HostArgs derives
 * their host and port from the connection string.
 */
using System;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class MySql
    {
        #region 导航管理
        /// <summary>
        /// 修改导航
        /// </summary>
        /// <returns>影响行数</returns>
        public int EditNavType(NavType nt)
        {
            // Each method replaces the shared builder field with a fresh StringBuilder, so text
            // from an earlier call never carries into this statement.
            builder = new StringBuilder();
            builder.Append("Update MisaZo_NavType Set [IsPublished]=?IsPublished,[Languages]=?Languages,[NavName]=?NavName,");
            builder.Append("[SortingValue]=?SortingValue,[UrlToNav]=?UrlToNav,[IsInner]=?IsInner,[Content]=?Content where [AutoId]=?AutoId");
            // The parameter names match the ?-placeholders in the text. AutoId selects the row,
            // and every other listed column is rewritten from the entity's current values.
            MySqlParameter[] arrayParameter ={
                                             MySqlHelper.MakeInParam("?IsPublished", MySqlDbType.Bit, 0, nt.IsPublished),
                                           MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, nt.Languages),
                                           MySqlHelper.MakeInParam("?NavName", MySqlDbType.VarChar, 100, nt.NavName),
                                           MySqlHelper.MakeInParam("?SortingValue", MySqlDbType.Int32, 0, nt.SortingValue),
                                           MySqlHelper.MakeInParam("?UrlToNav", MySqlDbType.VarChar, 100, nt.UrlToNav),
                                           MySqlHelper.MakeInParam("?IsInner", MySqlDbType.Bit, 0, nt.IsInner),
                                           MySqlHelper.MakeInParam("?Content", MySqlDbType.Text, 0, nt.Content),
                                           MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 0, nt.AutoId)
                                           };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), arrayParameter);
        }

        /// <summary>
        /// 删除导航
        /// </summary>
        public int DelNavType(NavType nt)
        {
            builder = new StringBuilder();
            builder.Append("Delete From  MisaZo_NavType where [AutoId]=?AutoId");
            // Only AutoId is read from the entity; the other NavType properties do not affect
            // which row is removed.
            MySqlParameter[] arrayParameter = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 0, nt.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), arrayParameter);
        }

        /// <summary>
        /// 获取所有的导航类型
        /// </summary>
        public DataSet GetNavType()
        {
            builder = new StringBuilder();
            builder.Append("Select * From  MisaZo_NavType  Order By [AutoId] Desc"); ;
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        ///获取一条导航的信息
        /// </summary>
        public DataSet GetNavType(NavType nt)
        {
            // Row selection is left to MySqlHelper.SqlBuilder. The entity supplies the column
            // list, page size and page index, no extra condition is passed, and [AutoId] is given
            // as the ordering column.
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_NavType", nt.ColumnList, null, nt.PageSize, nt.PageIndex, "[AutoId]"));
        }

        /// <summary>
        ///获取该语言的导航的信息
        /// </summary>
        public DataSet GetNavType(string Languages)
        {
            builder = new StringBuilder();
            builder.Append("Select * From  MisaZo_NavType Where [Languages]=?Languages");
            // Languages is bound as a VarChar of size 20, the same size used when navigation rows
            // are updated.
            MySqlParameter[] arrayParameter = { MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), arrayParameter);

        }
        #endregion
        #region 分页存储过程
        /// <summary>
        ///高级搜索
        /// </summary>
        public DataSet SearchNavType(NavType nt)
        {
            return new DataSet();
        }
        #endregion

        #region 多语言
        /// <summary>
        /// 添加多语言
        /// </summary>
        public int AddLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Language([LanguageName],[XMLFileName],[IsOpen]) values(?LanguageName,?XMLFileName,?IsOpen)");
            // IsOpen is bound as a Bit, and no AutoId is inserted; only the name, file name and
            // open flag are written.
            MySqlParameter[] arrayParameter ={
                                             MySqlHelper.MakeInParam("?LanguageName", MySqlDbType.VarChar, 20, ln.LanguageName),
                                           MySqlHelper.MakeInParam("?XMLFileName", MySqlDbType.VarChar, 20, ln.XMLFileName),
                                           MySqlHelper.MakeInParam("?IsOpen", MySqlDbType.Bit, 2, ln.IsOpen)                                          
                                           };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), arrayParameter);
        }
        /// <summary>
        /// 编辑多语言
        /// </summary>
        public int EditLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            // Rows are matched on AutoId, so the entity must carry the identifier of an existing
            // language row.
            builder.Append("update MisaZo_Language set [LanguageName]=?LanguageName,[XMLFileName]=?XMLFileName,[IsOpen]=?IsOpen where [AutoId]=?AutoId");
            MySqlParameter[] arrayParameter ={
                                             MySqlHelper.MakeInParam("?LanguageName", MySqlDbType.VarChar, 20, ln.LanguageName),
                                           MySqlHelper.MakeInParam("?XMLFileName", MySqlDbType.VarChar, 20, ln.XMLFileName),
                                           MySqlHelper.MakeInParam("?IsOpen", MySqlDbType.Bit, 2, ln.IsOpen),
                                            MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, ln.AutoId)  
                                           };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), arrayParameter);
        }
        /// <summary>
        /// 增加多语言时动态生成表 [MisaZo_Product]，[MisaZo_SideView]，[MisaZo_ProComment]
        /// </summary>
        public void AddCreateTable(LanguageNews ln)
        {
            // Every character that is not a word character is removed from XMLFileName before it
            // becomes a table-name suffix. For example, "en-US.xml" yields "enUSxml", giving
            // tables such as MisaZo_ProductenUSxml.
            string suffix = System.Text.RegularExpressions.Regex.Replace(ln.XMLFileName ?? "", @"[^\w]", "");
            // Each statement pair first creates an empty table with the base table's structure via
            // CREATE TABLE ... LIKE, then copies all current rows into it, so the new language
            // starts as a copy of the existing data. CREATE TABLE fails when a table of that name
            // already exists.
            string sql = "create table MisaZo_Product" + suffix + " like MisaZo_Product;insert into MisaZo_Product" + suffix + " select * from MisaZo_Product";
            int a = MySqlHelper.RunSqlExecuteNonQuery(sql);

            string sql2 = "create table MisaZo_SideView" + suffix + " like MisaZo_SideView;insert into MisaZo_SideView" + suffix + " select * from MisaZo_SideView";
            int b = MySqlHelper.RunSqlExecuteNonQuery(sql2);

            string sql3 = "create table MisaZo_ProComment" + suffix + " like MisaZo_ProComment;insert into MisaZo_ProComment" + suffix + " select * from MisaZo_ProComment";
            int c = MySqlHelper.RunSqlExecuteNonQuery(sql3);
        }
        /// <summary>
        /// 读取所使用的多语言
        /// </summary>
        public DataSet GetLanguage()
        {
            builder = new StringBuilder();
            // Only rows whose IsOpen flag is set are returned; GetAllLanguage also returns closed
            // languages.
            builder.Append("select * from MisaZo_Language where IsOpen =true");
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 读取所有多语言
        /// </summary>
        public DataSet GetAllLanguage()
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Language");
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        ///删除多语言
        /// </summary>	
        public int DelLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Language where AutoId=?AutoId");
            MySqlParameter[] arrayParameter = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.VarChar, 20, ln.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), arrayParameter);
        }
        /// <summary>
        /// 添加多语言时检查语言的命名和文件名是否已存在
        /// </summary>
        public int GetAllLanguage(string Name, string FileName)
        {
            builder = new StringBuilder();
            // OR makes the count include rows matching either the name or the file name, so a
            // nonzero result means at least one of the two is taken. For example, a new language
            // with an unused name but an existing file name still counts 1.
            builder.Append("select count(*) from MisaZo_Language where LanguageName=?Name or XMLFileName=?FileName");
            MySqlParameter[] arrayParameter ={ 
                            MySqlHelper.MakeInParam("?Name", MySqlDbType.VarChar,20,Name),  
                            MySqlHelper.MakeInParam("?FileName",MySqlDbType.VarChar,20,FileName)  };

            object val = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), arrayParameter);
            // A null first cell is reported as 0.
            return val == null ? 0 : (int)val;
        }
        /// <summary>
        /// 根据语言ID查找相应的多语言特性
        /// </summary>
        public DataSet GetLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            // IsOpen=?IsOpen is handed to SqlBuilder as an extra condition beginning with "and".
            // The parameter is always bound to true, so only open languages can come back.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_Language", ln.ColumnList, "and IsOpen=?IsOpen", ln.PageSize, ln.PageIndex, "[AutoId]"));
            MySqlParameter[] arrayParameter ={ MySqlHelper.MakeInParam("?IsOpen", MySqlDbType.Bit,2,true) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), arrayParameter);
        }
        #endregion

        #region 判断某一项是否存在
        /// <summary>
        /// 判断某一项是否存在(单一条件)
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="desColumnName">判断列</param>
        /// <param name="colValue">判断列的值</param>
        public int CheckExists(string tableName, string desColumnName, string colValue)
        {
            object val = null;
            StringBuilder where_condition = new StringBuilder();
            where_condition.Append("select count(*) from ");
            where_condition.Append(tableName);
            where_condition.Append(" where ");
            // The column name is wrapped in brackets and concatenated into the text, as is
            // tableName. Only colValue is sent as a parameter, bound as a VarChar of size 100.
            where_condition.Append("[" + desColumnName + "]");
            where_condition.Append(" = ");
            where_condition.Append("?value");
            MySqlParameter[] arrayParameter ={
											MySqlHelper.MakeInParam("?value",MySqlDbType.VarChar,100,colValue)};
            val = MySqlHelper.RunParamedSqlGetFirstCellValue(where_condition.ToString(), arrayParameter);
            // The count comes back as the first cell and a null cell becomes 0, so callers test
            // for a value above zero.
            return val == null ? 0 : (int)val;
        }



        /// <summary>
        /// 判断某一项是否存在,排除指定的值(单一条件)
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="desColumnName"> 判断列1</param>
        /// <param name="colValue">判断列1的值</param>
        /// <param name="desColumnName1">判断列2</param>
        /// <param name="colValue1">判断列2的值</param>
        /// <returns>存在数</returns>
        public int CheckExists(string tableName, string desColumnName, string colValue, string desColumnName1, string colValue1)
        {
            object val = null;
            StringBuilder where_condition = new StringBuilder();
            where_condition.Append("select count(*) from ");
            where_condition.Append(tableName);
            where_condition.Append(" where ");
            where_condition.Append("[" + desColumnName + "]");
            where_condition.Append(" = ");
            where_condition.Append("?value");
            // The second condition excludes rows whose second column equals colValue1. For
            // example, CheckExists("MisaZo_NavType", "NavName", "Home", "AutoId", "5") counts rows
            // named Home other than the one with AutoId 5, which lets an edited record keep its
            // own name.
            where_condition.Append(" and ");
            where_condition.Append(" [");
            where_condition.Append(desColumnName1);
            where_condition.Append("] <>");
            where_condition.Append("?value1");
            MySqlParameter[] arrayParameter ={
											MySqlHelper.MakeInParam("?value",MySqlDbType.VarChar,100,colValue),
											MySqlHelper.MakeInParam("?value1",MySqlDbType.VarChar,100,colValue1)                 
										  };
            val = MySqlHelper.RunParamedSqlGetFirstCellValue(where_condition.ToString(), arrayParameter);
            return val == null ? 0 : (int)val;
        }
        /// <summary>
        /// 判断某一项是否存在(单一条件)
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="desColumnName">判断列</param>
        /// <param name="colValue">判断列的值</param>
        public int CheckExists(string tableName, string desColumnName, int colValue)
        {
            object val = null;
            StringBuilder where_condition = new StringBuilder();
            where_condition.Append("select count(*) from ");
            where_condition.Append(tableName);
            where_condition.Append(" where ");
            // Unlike the string overloads, the column name is inserted without brackets, and the
            // value is bound as Int32.
            where_condition.Append(desColumnName);
            where_condition.Append(" = ");
            where_condition.Append("?value");
            MySqlParameter[] arrayParameter ={
											MySqlHelper.MakeInParam("?value",MySqlDbType.Int32,4,colValue)                
										  };
            val = MySqlHelper.RunParamedSqlGetFirstCellValue(where_condition.ToString(), arrayParameter);
            return val == null ? 0 : (int)val;
        }
        #endregion

        #region 模糊查询
        /// <summary>
        /// 模糊查询 TABLENAME:表名，MUTI:多个，SG:单个，LIST：返回字段信息,IN:查询的列 IN：对应的输入值
        /// </summary>
        /// <param name="ColumnListName">要返回的列</param>
        /// <param name="ColumnwhereName">匹配的列</param>
        /// <param name="ColumnWhereValue">匹配值</param>
        /// <returns>数据</returns>
        public DataSet SearchDataSet(string tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue)
        {
            //需要匹配的长度
            int S_ColumnwhereName = ColumnwhereName.Length;
            //匹配的值
            int S_ColumnWhereValue = ColumnWhereValue.Length;
            // Match columns and values are paired by index, so the arrays must have the same
            // length; otherwise no query runs and null is returned.
            if (S_ColumnwhereName == S_ColumnWhereValue)
            {
                string where_condition = "";
                //根据MUTI,SG来区分列的个数，将列的值放入到匹配条件的字符串里
                if (S_ColumnwhereName > 1)
                {
                    // Every match column except the last gets a trailing "or", and the last is
                    // appended after the loop without it, so the array must hold at least one
                    // column. For example, {"Title","Body"} gives " Title like
                    // concat('%',?Title,'%') or Body like concat('%',?Body,'%')", a substring
                    // match on either column.
                    for (int i = 0; i < S_ColumnwhereName - 1; i++)
                    {

                        where_condition = where_condition + " " + ColumnwhereName[i].ToString() + " like concat('%',?" + ColumnwhereName[i].ToString() + ",'%') or";
                    }
                }
                where_condition = where_condition + " " + ColumnwhereName[S_ColumnwhereName - 1].ToString() + " like concat('%',?" + ColumnwhereName[S_ColumnwhereName - 1].ToString() + ",'%')";
                //返回列
                int S_ColumnListName = ColumnListName.Length;
                string List_condition = "";
                if (S_ColumnListName > 0)
                {
                    for (int i = 0; i < S_ColumnListName; i++)
                    {
                        // A comma is put before every name except the first, so {"AutoId","Title"}
                        // becomes "AutoId,Title".
                        List_condition = List_condition + (i > 0 ? "," : "") + ColumnListName[i].ToString();
                    }
                }

                StringBuilder builder = new StringBuilder();
                builder.Append("select ");
                builder.Append(List_condition);
                builder.Append(" from ");
                builder.Append(tableName);
                builder.Append(" where ");
                builder.Append(where_condition);
                // Results are ordered by SortingValue, highest first, so the table must have that
                // column.
                builder.Append(" Order by [SortingValue] desc");
                MySqlParameter[] arrayParameter = new MySqlParameter[S_ColumnwhereName];
                for (int i = 0; i < S_ColumnwhereName; i++)
                {
                    // Each parameter is named after its column to match the ?Column placeholders
                    // above, and its value is bound as a VarChar of size 20.
                    arrayParameter[i] = MySqlHelper.MakeInParam("?" + ColumnwhereName[i].ToString(), MySqlDbType.VarChar, 20, ColumnWhereValue[i].ToString());
                }
                return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), arrayParameter);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 模糊查询顶部数 TABLENAME:表名，MUTI:多个，SG:单个，LIST：返回字段信息,IN:查询的列 IN：对应的输入值
        /// </summary>
        public DataSet SearchDataSet(int rowNum, string tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue, string sortingCol)
        {
            //需要匹配的长度
            int S_ColumnwhereName = ColumnwhereName.Length;
            //匹配的值
            int S_ColumnWhereValue = ColumnWhereValue.Length;
            // As in the overload above, the arrays are paired by index, and unequal lengths return
            // null without querying.
            if (S_ColumnwhereName == S_ColumnWhereValue)
            {
                string where_condition = "";
                //根据MUTI,SG来区分列的个数，将列的值放入到匹配条件的字符串里
                if (S_ColumnwhereName > 1)
                {
                    for (int i = 0; i < S_ColumnwhereName - 1; i++)
                    {

                        // This overload matches exactly with = and joins the conditions with "and"
                        // instead of "or". Brackets are stripped from the placeholder name, so
                        // {"Languages","NavName"} gives " Languages =?Languages and NavName =
                        // ?NavName ".
                        where_condition = where_condition + " " + ColumnwhereName[i].ToString() + " =?" + ColumnwhereName[i].ToString().Replace("[", "").Replace("]", "") + " and";
                    }
                }
                where_condition = where_condition + " " + ColumnwhereName[S_ColumnwhereName - 1].ToString() + " = ?" + ColumnwhereName[S_ColumnwhereName - 1].ToString().Replace("[", "").Replace("]", "") + " ";
                //返回列
                int S_ColumnListName = ColumnListName.Length;
                string List_condition = "";
                if (S_ColumnListName > 0)
                {
                    for (int i = 0; i < S_ColumnListName; i++)
                    {
                        List_condition = List_condition + ColumnListName[i].ToString() + ",";
                    }
                }
                // Every name is followed by a comma, and the text is then cut at the last comma,
                // so {"AutoId","Title"} gives "AutoId,Title". With no names there is no comma,
                // LastIndexOf returns -1 and Substring throws, so at least one return column is
                // needed.
                List_condition = List_condition.Substring(0, List_condition.LastIndexOf(','));

                StringBuilder builder = new StringBuilder();
                builder.Append("select ");
                builder.Append(List_condition);
                builder.Append(" from ");
                builder.Append(tableName);
                builder.Append(" where ");
                builder.Append(where_condition);
                // sortingCol is trimmed before testing, so it must not be null. A blank value
                // applies the limit without any ordering; otherwise the column is bracketed and
                // sorted descending.
                if (sortingCol.Trim().Length != 0)
                {
                    builder.Append(" Order by ");
                    builder.Append("[");
                    builder.Append(sortingCol);
                    builder.Append("]");
                    builder.Append(" desc");
                }
                // rowNum is written as a number into the text and caps the rows returned; for
                // example, 5 gives " limit 5".
                builder.Append(" limit ");
                builder.Append(rowNum.ToString());
                MySqlParameter[] arrayParameter = new MySqlParameter[S_ColumnwhereName];
                for (int i = 0; i < S_ColumnwhereName; i++)
                {
                    arrayParameter[i] = MySqlHelper.MakeInParam("?" + ColumnwhereName[i].ToString(), MySqlDbType.VarChar, 20, ColumnWhereValue[i].ToString());
                }
                return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), arrayParameter);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 判是否已存数据库   0:数据库没有相同数，1：数据库有相同数，-1：有入错
        /// </summary>
        public int CheckForUniform(string val, string[] tables, string[] columns, string[] tips)
        {
            // -100 is the result when the three arrays differ in length or are empty, because the
            // loop then never runs.
            int CanSave = -100;
            StringBuilder sql = null;
            if (tables.Length == columns.Length && tables.Length == tips.Length)
            {
                for (int i = 0; i < tables.Length; i++)
                {
                    // Each table is checked in turn against the column at the same index, always
                    // with the same value.
                    sql = new StringBuilder();
                    sql.Append("Select Count([");
                    sql.Append(columns[i]);
                    sql.Append("]) from ");
                    sql.Append(tables[i]);
                    sql.Append(" where [");
                    sql.Append(columns[i]);
                    sql.Append("]=?param");
                    MySqlParameter[] pras = { MySqlHelper.MakeInParam("?param", MySqlDbType.VarChar, 50, val) };
                    object obj = MySqlHelper.RunParamedSqlGetFirstCellValue(sql.ToString(), pras);
                    // A zero count sets 0 and moves to the next table, and a positive count sets 1
                    // and stops. A null cell sets -1, and the break after this statement ends the
                    // loop. For example, counts 0 then 3 over two tables give 1, and counts 0 and
                    // 0 give 0.
                    if (obj != null)
                        if ((int)obj <= 0)
                        {
                            CanSave = 0;
                            continue;
                        }
                        else
                        {
                            CanSave = 1;
                            break;
                        }
                    else
                        CanSave = -1;
                    // Reached only from the null branch, because the other two branches leave
                    // first by continue or break.
                    break;
                }
            }
            return CanSave;
        }
        /// <summary>
        /// 模糊查询多张表--相关表，相关条件 TABLENAME:表名，MUTI:多个，SG:单个，LIST：返回字段信息,IN:查询的列 IN：对应的输入值,conditions 其他条件
        /// </summary>
        /// <param name="columnListName">返回的列</param>
        /// <param name="columnwhereName">查询的列</param>
        /// <param name="columnWhereValue">查询的值</param>
        /// <param name="Relatedconditions">其他的条件</param>
        public DataSet SearchDataSet(string[] tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue, string Relatedconditions)
        {
            StringBuilder sql = new StringBuilder();
            //需要查询的多张相关表
            int S_tableName = tableName.Length;
            string table_condition = "";
            string column_condition = "";
            string where_condition = " where ";
            //需要匹配的长度
            int S_ColumnWhereValue = ColumnWhereValue.Length;
            int S_ColumnwhereName = ColumnwhereName.Length;
            //获取表名字
            if (S_tableName > 0)
            {
                // Table names are joined with commas, which forms an implicit cross join that the
                // conditions must narrow; for example, {"A","B"} gives "A,B".
                for (int i = 0; i < S_tableName - 1; i++)
                {
                    table_condition = table_condition + tableName[i].ToString() + ",";
                }
                table_condition = table_condition + tableName[S_tableName - 1].ToString();
                //返回列
                int S_ColumnListName = ColumnListName.Length;
                if (S_ColumnListName > 0)
                {
                    for (int i = 0; i < S_ColumnListName - 1; i++)
                    {
                        column_condition = column_condition + ColumnListName[i].ToString() + ",";
                    }
                    column_condition = column_condition + ColumnListName[S_ColumnListName - 1].ToString();
                }
                else
                {
                    // With no return columns, the query selects every column with *.
                    column_condition += "*";
                }
                //根据MUTI,SG来区分列的个数，将列的值放入到匹配条件的字符串里
                if (S_ColumnwhereName > 0 && S_ColumnWhereValue == S_ColumnwhereName)
                {
                    for (int i = 0; i < S_ColumnwhereName; i++)
                    {
                        where_condition = where_condition + ColumnwhereName[i].ToString() + "=?" + ColumnwhereName[i].ToString() + " and ";
                    }
                    where_condition += Relatedconditions;
                }
                else
                {
                    where_condition += Relatedconditions;
                }
            }
            else
            {
                return null;
            }
            sql.Append("select ");
            sql.Append(column_condition);
            sql.Append(" from ");
            sql.Append(table_condition);
            sql.Append(where_condition);
            // Parameter names repeat the column names so they line up with the ?Column
            // placeholders written into the condition.
            MySqlParameter[] arrayParameter = new MySqlParameter[S_ColumnwhereName];
            for (int i = 0; i < S_ColumnwhereName; i++)
            {
                arrayParameter[i] = MySqlHelper.MakeInParam("?" + ColumnwhereName[i].ToString(), MySqlDbType.VarChar, 20, ColumnWhereValue[i].ToString());
            }
            return MySqlHelper.RunParamedSqlGetDataSet(sql.ToString(), arrayParameter);
        }
        /// <summary>
        /// 模糊查询多张表--表的名字必须一样 TABLENAME:表名，MUTI:多个，SG:单个，LIST：返回字段信息,IN:查询的列 IN：对应的输入值
        /// </summary>
        public DataSet SearchDataSet(string tableName, string[] ColumnListName, string ColumnwhereName, string ColumnWhereValue)
        {
            int S_ColumnListName = ColumnListName.Length;
            // The column list keeps a leading and a trailing space because the select and from
            // keywords around it are appended without spaces. {"A","B"} yields "select A,B from",
            // and an empty array yields "select  * from".
            string List_condition = " ";
            if (S_ColumnListName > 0)
            {
                for (int i = 0; i < S_ColumnListName - 1; i++)
                {
                    List_condition = List_condition + ColumnListName[i].ToString() + ",";
                }
                List_condition = List_condition + ColumnListName[S_ColumnListName - 1].ToString() + " ";
            }
            else
            {
                List_condition += " * ";
            }
            StringBuilder builder = new StringBuilder();
            builder.Append("select");
            builder.Append(List_condition);
            builder.Append("from ");
            builder.Append(tableName);
            builder.Append(" where ");
            // The match column is placed in the text as given; only its value travels as the
            // ?ColumnWhere parameter.
            builder.Append(ColumnwhereName);
            builder.Append(" = ?ColumnWhere");
            MySqlParameter[] arrayParameter = { MySqlHelper.MakeInParam("?ColumnWhere", MySqlDbType.VarChar, 20, ColumnWhereValue) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), arrayParameter);
        }
        #endregion

        #region 查询最大排序值
        /// <summary>
        /// 查询最大排序值
        /// </summary>
        public string GetMaxSortingValue(string tableName, string language)
        {
            object val = null;
            // Default returned when the query yields no object at all.
            string mY = "0";
            builder = new StringBuilder();
            builder.Append("select max([SortingValue]) from ");
            builder.Append(tableName);
            builder.Append(" where ");
            builder.Append(" [Languages]=");
            builder.Append("?Languages");
            MySqlParameter[] arrayParameter ={
											MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,language)
										 };
            val = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), arrayParameter);
            // Otherwise the largest SortingValue for that language plus one is returned as text.
            // For example, a maximum of 7 gives "8", which places a new row above existing ones in
            // the descending SortingValue order used by SearchDataSet.
            return val == null ? mY : (Util.ChangeStrToInt(val.ToString()) + 1).ToString();
        }
        #endregion

        #region 实现缓存依赖
        /// <summary>
        /// 实现缓存依赖
        /// </summary>
        public bool CacheDependencySupported()
        {
            return true;
        }
        #endregion

        #region 返回数据库类型
        /// <summary>
        /// 返回数据库类型
        /// </summary>
        public string DataBaseType()
        {
            return "mysql";
        }
        #endregion

        #region 备份数据库
        /// <summary>
        /// 备份数据库
        /// </summary>
        public bool BackupDB(string srcPath, string aimFolderName, string path, string DBname, bool isVirtualPath, System.Web.UI.WebControls.Label lblTips, string UserName, string UserPwd, string BackName)
        {
            // The connection string supplies the host, port and database name for the dump.
            MySqlConnectionStringBuilder conn = new MySqlConnectionStringBuilder(MySqlHelper.ConnString);
            // When isVirtualPath is true, path is first mapped to a physical folder. BackName and
            // ".sql" are appended directly, so path must already end with a separator; for
            // example, a folder ending in a backslash plus BackName "site" gives "...\site.sql".
            string file = (isVirtualPath ? System.Web.HttpContext.Current.Server.MapPath(path) : path) + BackName + ".sql";
            // The user and password are passed separately from the connection string. The dump
            // covers conn.Database rather than the DBname argument and is written in utf8mb4
            // through --result-file.
            System.Diagnostics.ProcessStartInfo dump = new System.Diagnostics.ProcessStartInfo("mysqldump",
                HostArgs(conn) + " -u " + UserName + " --password=" + UserPwd + " --default-character-set=utf8mb4 --result-file=\"" + file + "\" " + conn.Database);
            // UseShellExecute must be false for standard error to be redirected.
            dump.UseShellExecute = false;
            dump.RedirectStandardError = true;
            try
            {
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(dump);
                // Standard error is read to the end before WaitForExit, so the child cannot block
                // on a full error pipe while this thread waits for it to exit.
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    // A nonzero exit code becomes an exception carrying the tool's error text, so
                    // it reaches the same handler as a failure to start mysqldump.
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                // Failures are shown in the supplied label as red HTML with the error message, and
                // the method returns false instead of throwing.
                lblTips.ForeColor = System.Drawing.Color.Red;
                lblTips.Visible = true;
                lblTips.Text = "<img src='/Images/window/error.gif' alt=''/> <span  style='font-size:15px;'>出错了！</span><p>" + ex.Message.ToString() + "不过,您可以选择手工恢复！";
                return false;
            }
            return true;
        }
        #endregion

        #region 恢复数据库
        /// <summary>
        /// 恢复数据库
        /// </summary>
        public bool RestoreDB(string backFilePath, string mdbFilePathToRestore, bool isFilePathVirtual, string path, string DBname, System.Web.UI.WebControls.Label lbl, string UserName, string UserPwd)
        {
            MySqlConnectionStringBuilder conn = new MySqlConnectionStringBuilder(MySqlHelper.ConnString);
            // The backup file is a mysqldump script; it is fed to the mysql client, like "mysql < file".
            string file = isFilePathVirtual ? System.Web.HttpContext.Current.Server.MapPath(path) : path;
            // The target database is the DBname argument, not the one named in the connection
            // string.
            System.Diagnostics.ProcessStartInfo restore = new System.Diagnostics.ProcessStartInfo("mysql",
                HostArgs(conn) + " -u " + UserName + " --password=" + UserPwd + " --default-character-set=utf8mb4 " + DBname);
            restore.UseShellExecute = false;
            restore.RedirectStandardInput = true;
            restore.RedirectStandardError = true;
            try
            {
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(restore);
                using (System.IO.FileStream fs = System.IO.File.OpenRead(file))
                {
                    // The file is streamed into the client's standard input as raw bytes.
                    fs.CopyTo(p.StandardInput.BaseStream);
                }
                // Closing standard input marks the end of the script; without it, mysql would keep
                // waiting for more input and WaitForExit would not return.
                p.StandardInput.Close();
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                // As in BackupDB, a nonzero exit becomes an exception with the error text.
                if (p.ExitCode != 0)
                {
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                // Unlike BackupDB, the error text is written straight into the current HTTP
                // response rather than into a label.
                System.Web.HttpContext.Current.Response.Write(ex.Message.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// mysqldump/mysql 的 -h -P 参数；服务器写成 (address=主机:端口) 时从中取主机和端口
        /// </summary>
        private static string HostArgs(MySqlConnectionStringBuilder conn)
        {
            // The pattern looks for address=host:port inside the server value; for example,
            // "(address=hostA:3307)" gives "-h hostA -P 3307".
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(conn.Server, @"address=([^:)]+):(\d+)");
            // Without that form, the server value and the Port property are used as they are, so
            // server hostA with port 3306 gives "-h hostA -P 3306".
            return m.Success ? "-h " + m.Groups[1].Value + " -P " + m.Groups[2].Value : "-h " + conn.Server + " -P " + conn.Port;
        }
        #endregion

        #region 压缩数据库
        /// <summary>
        /// 压缩数据库
        /// </summary>
        public bool CompressDB(string DBName, System.Web.UI.WebControls.Label lbl)
        {
            return false;
        }
        #endregion

        #region 暂时停用
        #region 创建数据库
        public int CreateDataBase()
        {
            return 1;
        }
        #endregion
        #region 创建表格
        public int CreateTable(string dbpath)
        {
            ChangeConfig("ConnString", dbpath);
            ChangeConfig("DbType", "Access");
            return 0;
        }
        #endregion
        #endregion
        public static void ChangeConfig(string ConStr, string value)
        {
            // "~" opens the application's root web.config.
            System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
            // The indexer returns null for a key not present in appSettings, so the key must
            // already exist or this line throws.
            config.AppSettings.Settings[ConStr].Value = value;
            // Saving writes web.config to disk, which ASP.NET treats as a configuration change and
            // answers by restarting the application.
            config.Save();
        }
    }
}
