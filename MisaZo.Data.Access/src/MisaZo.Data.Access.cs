/*
 * Maps site entities (address lists, navigation entries, languages, SMS send records and SMS
 * settings) onto Access tables through OleDb, with each method building one SQL statement and
 * handing it to AccessHelper. Most methods fill the shared builder field, pair the SQL with an
 * OleDbParameter array, and return either the affected-row count or a DataSet. Paged list queries
 * get their SQL from AccessHelper.SqlBuilder, with an optional extra filter fragment that starts
 * with "and". The CheckExists and SearchDataSet overloads take table and column names from the
 * caller and build their SQL from them, so those names end up in the statement text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using System.Collections;

namespace MisaZo.Data
{
    /// <summary>
    /// Data access class for Access 2000.
    /// </summary>
    public partial class Access : IDataProvider
    {
        #region AddressList
        public int DelAddressList(int AutoId)
        {
            // Every method that uses the builder field gives it a new StringBuilder before
            // appending, so no SQL text from an earlier call is carried into this statement.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_AddressList where [AutoId]=@AutoId");
            // OLE DB binds parameters by position rather than by name, so each array in this class
            // must list its values in the order the placeholders appear in the SQL.
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            // Returns the number of rows deleted, which is 0 when no address has this AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }
        public DataSet GetComposedAddressList(AddressList al)
        {
            builder = new StringBuilder();
            // Joins each address to its delivery area and builds one display string per row,
            // "Consignee(AreaName)". For example, consignee "Li" in area "North" gives
            // "Li(North)". The EXISTS subquery repeats the member filter, so a member with no
            // addresses gets an empty table.
            builder.Append("Select distinct (MisaZo_AddressList.[Consignee]+'('+MisaZo_DeliveryArea.[AreaName]+')') as NameAddress,MisaZo_AddressList.[AutoId] from MisaZo_AddressList,MisaZo_DeliveryArea where MisaZo_AddressList.[DeliveryAreaId]=MisaZo_DeliveryArea.[AutoId] and MisaZo_AddressList.[MemberId]=@MemberId and exists(select [memberid] from misazo_addresslist where [memberid]=@Memberid)");
            // The SQL contains the member placeholder twice, once in the outer filter and once in
            // the EXISTS subquery, so two parameters are supplied and both carry al.MemberId.
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,al.MemberId),
               AccessHelper.MakeInParam("@MembeiId",OleDbType.VarChar,50,al.MemberId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        #endregion
        
        #region NavItems
        public int AddNavItems(NavItems ni)
        {
            builder = new StringBuilder();
            builder.Append("Insert Into MisaZo_NavItems([AddingTime],[Content],[IsPublished],[Languages],[navID])");
            builder.Append("values");
            builder.Append("(@AddingTime,@Content,@IsPublished,@Languages,@navID)");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,0,DateTime.Now),
               AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,80000,ni.Content),
               AccessHelper.MakeInParam("@IsPublished",OleDbType.Boolean,0,ni.IsPublished),
               AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ni.Languages),
               AccessHelper.MakeInParam("@navId",OleDbType.Integer,0,ni.navID)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public int EditNavItems(NavItems ni)
        {
            builder = new StringBuilder();
            // Stamps AlteringTime with the current time and leaves AddingTime untouched, so the
            // original creation time survives edits.
            builder.Append("Update MisaZo_NavItems Set [AlteringTime]=@AlteringTime,[Content]=@Content,[IsPublished]=@IsPublished,[Languages]=@Languages,[navID]=@navId where [AutoId]=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,0,DateTime.Now),
               AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,80000,ni.Content),
               AccessHelper.MakeInParam("@IsPublished",OleDbType.Boolean,0,ni.IsPublished),
               AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ni.Languages),
               AccessHelper.MakeInParam("@navId",OleDbType.Integer,0,ni.navID),
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,0,ni.Autoid)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public int DelNavItems(NavItems ni)
        {
            builder = new StringBuilder();
            builder.Append("Delete From MisaZo_NavItems where [AutoId]=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,0,ni.Autoid)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public DataSet GetNavItems(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("Select * From MisaZo_NavItems where [AutoId]=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,0,AutoId),
            };
            // Returns a DataSet holding all columns of at most one row, since AutoId is the key
            // the row is matched on.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        public DataSet GetNavItems(NavItems ni)
        {
            builder = new StringBuilder();
            // Has AccessHelper.SqlBuilder produce a paged select over MisaZo_NavItems using the
            // entity's column list, page size and page index, with no extra filter and [AutoId] as
            // the key. Because no parameters are involved, the SQL runs through the plain
            // RunSqlGetDataSet.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_NavItems", ni.ColumnList, null, ni.PageSize, ni.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        public DataSet SearchNavItems(NavItems ni)
        {
            return null;
        }

        #endregion
        
        #region NavType
        public int AddNavType(NavType nt)
        {
            builder = new StringBuilder();
            builder.Append("Insert Into MisaZo_NavType([IsPublished],[Languages],[NavName],[SortingValue],[UrlToNav],[IsInner],[Content])");
            builder.Append("values");
            builder.Append("(@IsPublished,@Languages,@NavName,@SortingValue,@UrlToNav,@IsInner,@Content)");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@IsPublished",OleDbType.Boolean,0,nt.IsPublished),
               AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,nt.Languages),
               AccessHelper.MakeInParam("@NavName",OleDbType.VarChar,100,nt.NavName),
               AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,0,nt.SortingValue),
               AccessHelper.MakeInParam("@UrlToNav",OleDbType.VarChar,100,nt.UrlToNav),
               AccessHelper.MakeInParam("@IsInner",OleDbType.Boolean,2,nt.IsInner),
               AccessHelper.MakeInParam("@Content",OleDbType.VarChar,nt.Content.Length,nt.Content)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public int EditNavType(NavType nt)
        {
            builder = new StringBuilder();
            // Rewrites every editable column, so fields left unset on nt overwrite the stored
            // values as well.
            builder.Append("Update MisaZo_NavType Set [IsPublished]=@IsPublished,[Languages]=@Languages,[NavName]=@NavName,[SortingValue]=@SortingValue,[UrlToNav]=@UrlToNav,[IsInner]=@IsInner,[Content]=@Content where [AutoId]=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@IsPublished",OleDbType.Boolean,0,nt.IsPublished),
               AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,nt.Languages),
               AccessHelper.MakeInParam("@NavName",OleDbType.VarChar,100,nt.NavName),
               AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,0,nt.SortingValue),
               AccessHelper.MakeInParam("@UrlToNav",OleDbType.VarChar,100,nt.UrlToNav),
               AccessHelper.MakeInParam("@IsInner",OleDbType.Boolean,2,nt.IsInner),
               AccessHelper.MakeInParam("@Content",OleDbType.VarChar,nt.Content.Length,nt.Content),
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,0,nt.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public int DelNavType(NavType nt)
        {
            builder = new StringBuilder();
            builder.Append("Delete From  MisaZo_NavType where [AutoId]=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,0,nt.AutoId)
            };
            // Returns the number of rows removed, which is 0 when nt.AutoId matches nothing.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public DataSet GetNavType(NavType nt)
        {
            builder = new StringBuilder();
            // Builds a paged, unfiltered list over MisaZo_NavType in the same way as
            // GetNavItems(NavItems), keyed on [AutoId].
            builder.Append(AccessHelper.SqlBuilder("MisaZo_NavType",nt.ColumnList,null,nt.PageSize,nt.PageIndex,"[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        public DataSet GetNavType(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("Select * From  MisaZo_NavType Where [AutoId]=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,0,AutoId),
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }
        public DataSet SearchNavType(NavType nt)
        {
            return new DataSet();
        }

        #endregion
        
        #region LanguageNews

        public int AddLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            // Adds a language row. The per-language tables are not created here; AddCreateTable
            // does that as a separate call.
            builder.Append("insert into MisaZo_Language([LanguageName],[XMLFileName],[IsOpen]) values(@LanguageName,@XMLFileName,@IsOpen)");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@LanguageName",OleDbType.VarChar,20,ln.LanguageName),
               AccessHelper.MakeInParam("@XMLFileName",OleDbType.VarChar,20,ln.XMLFileName),
               AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,ln.IsOpen)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public int EditLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_Language set [LanguageName]=@LanguageName,[XMLFileName]=@XMLFileName,[IsOpen]=@IsOpen where [AutoId]=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@LanguageName",OleDbType.VarChar,20,ln.LanguageName),
               AccessHelper.MakeInParam("@XMLFileName",OleDbType.VarChar,20,ln.XMLFileName),
               AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,ln.IsOpen),
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,ln.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// Copies the structure and rows of MisaZo_Product, MisaZo_SideView and MisaZo_ProComment
        /// into new tables named with the language's XMLFileName as a suffix. For example, "en"
        /// gives [MisaZo_Producten], [MisaZo_SideViewen] and [MisaZo_ProCommenten].
        /// </summary>
        public void AddCreateTable(LanguageNews ln)
        {
            // A null XMLFileName becomes an empty suffix. Any "]" is removed so the suffix cannot
            // close the bracketed table name it is placed in.
            string tableSuffix = (ln.XMLFileName ?? "").Replace("]", "");
            StringBuilder builderProduct = new StringBuilder();
            builderProduct.Append("select * into [MisaZo_Product" + tableSuffix + "] from MisaZo_Product");
            // The three copies run as separate statements with no transaction here, so if a later
            // one fails, the tables already created remain.
            AccessHelper.RunSqlExecuteNonQuery(builderProduct.ToString());
            StringBuilder builderSideView = new StringBuilder();
            builderSideView.Append("select * into [MisaZo_SideView" + tableSuffix + "] from MisaZo_SideView");
            AccessHelper.RunSqlExecuteNonQuery(builderSideView.ToString());
            StringBuilder builderProComment = new StringBuilder();
            builderProComment.Append("select * into [MisaZo_ProComment" + tableSuffix + "] from MisaZo_ProComment");
            AccessHelper.RunSqlExecuteNonQuery(builderProComment.ToString());
        }

        public DataSet GetLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            // The extra filter restricts the paged list to open languages. Its "and" prefix is how
            // SqlBuilder's filter fragments are written throughout this class.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Language",ln.ColumnList,"and IsOpen =@IsOpen",ln.PageSize,ln.PageIndex,"[AutoId]"));
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,true)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        public int DelLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            // Returns the number of deleted language rows. The per-language tables copied by
            // AddCreateTable are not dropped here.
            builder.Append("delete from MisaZo_Language where AutoId=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AutoId",OleDbType.VarChar,20,ln.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public int GetAllLanguage(string Name, string FileName)
        {
            builder = new StringBuilder();
            // Counts languages whose name matches Name or whose file name matches FileName, so one
            // count covers both uniqueness checks.
            builder.Append("select count(*) from MisaZo_Language where LanguageName=@Name or XMLFileName=@FileName");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@Name",OleDbType.VarChar,20,Name),
               AccessHelper.MakeInParam("@FileName",OleDbType.VarChar,20,FileName)
            };
            object out1 = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), prams);
            // A null first cell is reported as 0. Otherwise the boxed value is unboxed straight to
            // int.
            if (out1 != null)
            {
                return (int)out1;
            }
            else
            {
                return 0;
            }
        }
        public DataSet GetLanguage(int AutoId)
        {
            builder = new StringBuilder();
            // Only open languages match, so asking for a closed language's AutoId returns an empty
            // table rather than its row.
            builder.Append("select * from MisaZo_Language where IsOpen=true and AutoId=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        #endregion
        
        #region CheckExists

        /// <summary>
        /// Counts rows in tableName whose desColumnName equals colValue, compared as text. A result
        /// greater than 0 means the value is already present.
        /// </summary>
        public int CheckExists(string tableName, string desColumnName, string colValue)
        {
            object out1 = null;
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(*) from ");
            builder.Append(tableName);
            builder.Append(" where ");
            // Only the column name is bracketed. tableName is inserted exactly as given, so the
            // caller must pass a name that is valid in SQL.
            builder.Append("[" + desColumnName + "]");
            builder.Append(" = ");
            builder.Append("@value"); 
            OleDbParameter[] prams ={AccessHelper.MakeInParam("@value",OleDbType.VarChar,100,colValue)};
            out1 = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), prams);
            if (out1 != null)
            {
                return (int)out1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Counts rows where desColumnName equals colValue and desColumnName1 differs from
        /// colValue1. For example, ("T", "Name", "abc", "Code", "x") counts rows named "abc" other
        /// than those whose Code is "x".
        /// </summary>
        public int CheckExists(string tableName, string desColumnName, string colValue, string desColumnName1, string colValue1)
        {
            object out1 = null;
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(*) from ");
            builder.Append(tableName);
            builder.Append(" where ");
            builder.Append("[" + desColumnName + "]");
            builder.Append(" = ");
            builder.Append("@value");
            builder.Append(" and ");
            builder.Append(" [");
            builder.Append(desColumnName1);
            builder.Append("] <>");
            builder.Append("@value1");
            // Both values are bound as text, in the same order as @value and @value1 appear in the
            // SQL.
            OleDbParameter[] prams ={ AccessHelper.MakeInParam("@value", OleDbType.VarChar, 100, colValue),AccessHelper.MakeInParam("@value1", OleDbType.VarChar, 100, colValue1) };
            out1 = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), prams);
            if (out1 != null)
            {
                return (int)out1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Integer form of the single-column check. Here the column name is inserted without
        /// brackets, so the caller supplies any brackets it needs.
        /// </summary>
        public int CheckExists(string tableName, string desColumnName, int colValue)
        {
            object out1 = null;
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(*) from ");
            builder.Append(tableName);
            builder.Append(" where ");
            builder.Append(desColumnName);
            builder.Append(" = ");
            builder.Append("@value");
            // The value is bound as a 4-byte integer, matching an integer key column such as
            // AutoId.
            OleDbParameter[] prams ={AccessHelper.MakeInParam("@value",OleDbType.Integer,4,colValue)};
            out1 = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), prams);
            if (out1 != null)
            {
                return (int)out1;
            }
            else
            {
                return 0;
            }

        }


        #endregion
        
        #region Search
        /// <summary>
        /// 寻找一个含有所有数据集
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="ColumnListName">寻找列数组名</param>
        /// <param name="ColumnwhereName">查找的列数组名</param>
        /// <param name="ColumnWhereValue">查找的列值数组</param>
        public DataSet SearchDataSet(string tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue)
        {
            // A length mismatch between the name and value arrays returns null. Equal but empty
            // arrays reach ColumnwhereName[-1] below and throw IndexOutOfRangeException.
            int nameNum = ColumnwhereName.Length;
            int valueNum = ColumnWhereValue.Length;
            if (nameNum != valueNum)
            {
                return null;
            }
            else
            { 
                string where = "";
                if (nameNum > 1)
                {
                    // Each search column becomes a substring LIKE test, and the tests are joined
                    // with "or". For example, {"Title","Intro"} gives " Title like '%'+@Title+'%'
                    // or Intro like '%'+@Intro+'%'". The last column is appended after the loop
                    // without a trailing "or".
                    for (int i = 0; i < nameNum - 1; i++) where += " " + ColumnwhereName[i].ToString() + " like '%'+@" + ColumnwhereName[i].ToString() + "+'%' or";
                }
                where += " " + ColumnwhereName[nameNum - 1].ToString() + " like '%'+@" + ColumnwhereName[nameNum - 1].ToString() + "+'%'";
                int listNum = ColumnListName.Length;
                string colList = "";
                if (listNum > 0)
                {
                    // Joins the output columns with commas, for example {"AutoId","Title"} gives
                    // "AutoId,Title". An empty array leaves nothing between "select" and "from".
                    for (int i = 0; i < listNum; i++)
                        colList += (i > 0 ? "," : "") + ColumnListName[i].ToString();
                }
                StringBuilder builder = new StringBuilder();
                builder.Append("select ");
                builder.Append(colList);
                builder.Append(" from ");
                builder.Append(tableName);
                builder.Append(" where ");
                builder.Append(where);
                // The ordering is fixed on [SortingValue], so any table searched this way must
                // have that column.
                builder.Append(" Order by [SortingValue] desc");
                OleDbParameter[] prams = new OleDbParameter[nameNum];
                int j;
                for (j = 0; j < nameNum; j++)
                {
                    // One parameter per search column, in the same order as the LIKE tests. Each
                    // value is bound as text of size 20.
                    prams[j] = AccessHelper.MakeInParam("@" + ColumnwhereName[j].ToString(), OleDbType.VarChar, 20, ColumnWhereValue[j].ToString());
                }
                return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
            }
        }

        /// <summary>
        /// 查寻多个表的等值数据集
        /// </summary>
        /// <param name="rowNum">获取信息条数</param>
        /// <param name="tableName">表名</param>
        /// <param name="ColumnListName">查找信息列</param>
        /// <param name="ColumnwhereName">查寻列</param>
        /// <param name="ColumnWhereValue">查寻等值</param>
        /// <param name="sortingCol">排序列</param>
        public DataSet SearchDataSet(int rowNum, string tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue, string sortingCol)
        {
            // As in the other overload, mismatched array lengths return null and empty arrays
            // throw when the last name is read.
            int nameNum = ColumnwhereName.Length;
            int valueNum = ColumnWhereValue.Length;
            if (nameNum != valueNum)
            {
                return null;
            }
            else
            {
                string where = "";
                if (nameNum > 1)
                {
                    // Builds equality tests joined by "and". Brackets are removed only from the
                    // placeholder names, so "[Languages]" produces "[Languages] =@Languages".
                    for (int i = 0; i < nameNum - 1; i++) where += " " + ColumnwhereName[i].ToString() + " =@" + ColumnwhereName[i].ToString().Replace("[", "").Replace("]", "") + " and";
                }
                where += " " + ColumnwhereName[nameNum - 1].ToString() + " = @" + ColumnwhereName[nameNum - 1].ToString().Replace("[", "").Replace("]", "") + " ";
                int listNum = ColumnListName.Length;
                string colList = "";
                if (listNum > 0)
                {
                    // Every column is followed by a comma, and the Substring below cuts the text
                    // at the last comma. An empty array leaves no comma, LastIndexOf returns -1,
                    // and Substring throws ArgumentOutOfRangeException.
                    for (int i = 0; i < listNum; i++)  colList += ColumnListName[i].ToString()+",";
                }
                colList = colList.Substring(0,colList.LastIndexOf(','));
                StringBuilder builder = new StringBuilder();
                // Example: rowNum 5, table T, columns {"a","b"}, names {"[Languages]"} and
                // sortingCol "AutoId" give "select top 5 a,b from T where  [Languages] =
                // @Languages  Order by [AutoId] desc".
                builder.Append("select top ");
                builder.Append(rowNum.ToString());
                builder.Append(" ");
                builder.Append(colList);
                builder.Append(" from ");
                builder.Append(tableName);
                builder.Append(" where ");
                builder.Append(where);
                // A blank sortingCol leaves the rows unordered. A null sortingCol throws
                // NullReferenceException at Trim.
                if (sortingCol.Trim().Length != 0)
                {
                    builder.Append(" Order by ");
                    builder.Append("[");
                    builder.Append(sortingCol);
                    builder.Append("]");
                    builder.Append(" desc");
                }
                OleDbParameter[] prams = new OleDbParameter[nameNum];
                int j;
                for (j = 0; j < nameNum; j++)
                {
                    // The parameter names keep any brackets from the column names. This does not
                    // matter because OLE DB binds by position, and the values follow the order of
                    // the equality tests.
                    prams[j] = AccessHelper.MakeInParam("@" + ColumnwhereName[j].ToString(), OleDbType.VarChar, 20, ColumnWhereValue[j].ToString());
                }
                return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
            }
        }
        #endregion
        
        #region SmsSend

        public int AddSmsSend(SmsSendList ssl)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_SmsSendList([AccountId],[mobile],[Content],[BackInfo]) values(@AccountId,@mobile,@Content,@BackInfo)");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AccountId",OleDbType.Integer,4,ssl.AccountId),
               AccessHelper.MakeInParam("@mobile",OleDbType.VarChar,20,ssl.Mobile),
               AccessHelper.MakeInParam("@Content",OleDbType.VarChar,500,ssl.Content),
               AccessHelper.MakeInParam("@BackInfo",OleDbType.VarChar,200,ssl.BackInfo)
            };
            // The affected-row count is turned into text and back through Util.ChangeStrToInt
            // before it is returned.
            return Util.ChangeStrToInt(AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams).ToString());
        }

        public int DelSmsSend(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SmsSendList where [AutoId]=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public DataSet GetSmsSend(SmsSendList ssl)
        {
            builder = new StringBuilder();
            builder.Append(AccessHelper.SqlBuilder("MisaZo_SmsSendList",ssl.ColumnList,null,ssl.PageSize,ssl.PageIndex,"[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        public DataSet SearchSmsSend(SmsSendList ssl)
        {
            // Builds an optional filter fragment and its parameter list side by side. Each
            // criterion that is set appends one " and ..." clause to builder and one parameter to
            // array, in the same order.
            DataSet method_ret;
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            ArrayList array = new ArrayList();
            // Int32.MinValue is the value that means no account filter. Any other AccountId,
            // including 0, filters for that exact account.
            if (ssl.AccountId != Int32.MinValue)
            {
                builder.Append(" and [AccountId]=@AccountId");
                array.Add(AccessHelper.MakeInParam("@AccountId", OleDbType.Integer,4,ssl.AccountId));
            }
            // An empty string skips this criterion. Any other text is matched as a substring with
            // LIKE; the same rule applies to Mobile and BackInfo below.
            if (ssl.Content != "")
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                array.Add(AccessHelper.MakeInParam("@Content", OleDbType.VarChar,500,ssl.Content));
            }
            if (ssl.Mobile != "")
            {
                builder.Append(" and [mobile] like '%'+@mobile+'%'");
                array.Add(AccessHelper.MakeInParam("@mobile", OleDbType.VarChar,20,ssl.Mobile));
            }
            if (ssl.BackInfo != "")
            {
                builder.Append(" and [BackInfo] like '%'+@BackInfo+'%'");
                array.Add(AccessHelper.MakeInParam("@BackInfo", OleDbType.VarChar,200,ssl.BackInfo));
            }
            // DateTime.MinValue means no time filter. Otherwise rows are kept from SendTime up to,
            // but not including, one day later, so a SendTime at midnight selects that whole day.
            if (!ssl.SendTime.Equals(DateTime.MinValue))
            {
                // The lower bound is a parameter, but the upper bound embeds SendTime's default
                // ToString form inside #...# delimiters. That form follows the current culture's
                // date format.
                builder.Append(" and [SendTime]>=@SendTime and [SendTime]<dateadd(\"d\",1,#" + ssl.SendTime+"#)");
                array.Add(AccessHelper.MakeInParam("@SendTime", OleDbType.Date,8,ssl.SendTime));
            }
            // The collected clauses go to SqlBuilder as the extra filter for the paged select.
            // With no criteria set, the fragment is empty and the list is unfiltered.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_SmsSendList",ssl.ColumnList,builder.ToString(),ssl.PageSize,ssl.PageIndex,"[AutoId]"));
            // The ArrayList is converted to a typed OleDbParameter array in insertion order, which
            // matches the order of the clauses appended to builder.
            OleDbParameter[] prams = (OleDbParameter[])array.ToArray(typeof(OleDbParameter));
            method_ret = AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(),prams);
            return method_ret;
        }

        #endregion
        
        #region SmsConfig

        public int AddSmsConfig(Sms s)
        {
            builder = new StringBuilder();
            // Stores the SMS account settings, with price bound as a decimal.
            builder.Append("insert into MisaZo_SMS([Account],[password],[price],[ServiceUrl],[IsOpen]) values(@Account,@password,@price,@ServiceUrl,@IsOpen)");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@Account",OleDbType.VarChar,100,s.Account),
               AccessHelper.MakeInParam("@password",OleDbType.VarChar,100,s.Password),
               AccessHelper.MakeInParam("@price",OleDbType.Decimal,8,s.Price),
               AccessHelper.MakeInParam("@ServiceUrl",OleDbType.VarChar,200,s.ServiceUrl),
               AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,s.IsOpen)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public int EditSmsConfig(Sms s)
        {
            builder = new StringBuilder();
            // The update leaves [Account] unchanged and only replaces the password, price, service
            // address and open flag of the row matching AutoId.
            builder.Append("update MisaZo_SMS set [password]=@password,[price]=@price,[ServiceUrl]=@ServiceUrl,[IsOpen]=@IsOpen where [AutoId]=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@password",OleDbType.VarChar,100,s.Password),
               AccessHelper.MakeInParam("@price",OleDbType.Decimal,8,s.Price),
               AccessHelper.MakeInParam("@ServiceUrl",OleDbType.VarChar,200,s.ServiceUrl),
               AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,s.IsOpen),
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,s.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        public int DelSmsConfig(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SMS where [AutoId]=@AutoId");
            OleDbParameter[] prams =
            {
               AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            // Returns how many settings rows were removed, which is 0 when AutoId matches nothing.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        #endregion
    }
}
