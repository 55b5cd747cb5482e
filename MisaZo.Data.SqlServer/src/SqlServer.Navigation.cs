/*
 * Reads and writes the site's email settings, address book entries, navigation types and items,
 * and language settings in SQL Server tables, plus a few generic count and query helpers. Each
 * member method assigns a fresh StringBuilder to the shared builder field and builds its statement
 * there. It then hands the text and its SqlParameter array to a SqlHelper method that either
 * returns a DataSet, an affected-row count or a single cell. Paged list methods pass an entity's
 * ColumnList, PageSize and PageIndex to SqlHelper.SqlBuilder with "[AutoId]" as the ordering key.
 * Open flags (IsOpen) filter which email configs and languages the read methods return.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// Summary description for SqlServer.
    /// </summary>
    public partial class SqlServer : IDataProvider
    {
        #region EmailConfig
        /// <summary>
        /// 获取状态致开启的当前站点
        /// </summary>
        /// <returns></returns>
        public DataSet GetOpenEmailConfig()
        {
            // The builder field is replaced rather than cleared, so no text from an earlier call
            // on this instance can end up in this statement.
            builder = new StringBuilder();
            // IsOpen is compared with the literal 1, so the DataSet holds every row currently
            // flagged open; with no open row it is empty, not null.
            builder.Append("Select * from misazo_emailconfig where [IsOpen]=1");
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 修改当前站点的状态和信息
        /// </summary>
        /// <param name="ec"></param>
        /// <returns></returns>
        public int EditEmailConfig(EmailConfig ec)
        {
            builder = new StringBuilder();
            builder.Append("UPDATE MisaZo_EmailConfig set ");
            // Every listed column is overwritten, so a null or empty property on ec replaces the
            // stored value rather than keeping it.
            builder.Append("[Email] = @Email,[Pwd] = @Pwd,[EmailCarbonCopy] = @EmailCarbonCopy,");
            builder.Append("[SmtpServer] = @SmtpServer,[PopServer] = @PopServer,");
            builder.Append("[AlteringTime] = @AlteringTime,[IsOpen]=@IsOpen,[Languages]=@Languages WHERE [AutoId]=@AutoId");

            // The parameter names must match the placeholders in the SET and WHERE text exactly.
            // AlteringTime takes DateTime.Now from the application's clock; as SmallDateTime it is
            // stored to the minute only.
            SqlParameter[] prams ={ 
	                                   SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 100, ec.Email),
	                                   SqlHelper.MakeInParam("@Pwd", SqlDbType.NVarChar, 100,ec.Pwd ),
	                                   SqlHelper.MakeInParam("@EmailCarbonCopy", SqlDbType.NText,80000, ec.EmailCarbonCopy ),
	                                   SqlHelper.MakeInParam("@SmtpServer", SqlDbType.NVarChar, 50, ec.SmtpServer),
	                                   SqlHelper.MakeInParam("@PopServer", SqlDbType.NVarChar, 50, ec.PopServer),
                                       SqlHelper.MakeInParam("@AlteringTime", SqlDbType.SmallDateTime,8,DateTime.Now),
                                       SqlHelper.MakeInParam("@IsOpen", SqlDbType.Bit, 2, ec.IsOpen),
                                        SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,ec.Languages),
		                               SqlHelper.MakeInParam("@AutoId", SqlDbType.Int,4, ec.AutoId)};
            // The result is the number of rows matched by AutoId: 1 for an existing row, 0 when no
            // row has that id.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 删除对应的邮件信息
        /// </summary>
        /// <param name="ec"></param>
        /// <returns></returns>
        public int DelEmailConfig(EmailConfig ec)
        {
            builder = new StringBuilder();
            // Only ec.AutoId is read; the other properties of ec play no part in which row is
            // deleted.
            builder.Append("Delete from  MisaZo_EmailConfig where [AutoId]=@AutoId");
            SqlParameter[] prams ={ 
		                               SqlHelper.MakeInParam("@AutoId", SqlDbType.Int,4, ec.AutoId)};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 通过主键获取指定对象的信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetEmailConfig(int AutoId)
        {
            builder = new StringBuilder();
            // The table's key means at most one row comes back; an unknown id gives a DataSet
            // whose table has no rows.
            builder.Append("Select * from  MisaZo_EmailConfig where [AutoId]=@AutoId");
            SqlParameter[] prams ={
		                              SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId)};
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 获取所有邮件配置信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetEmailConfig(EmailConfig ec)
        {
            // No condition is passed (null), so the page covers the whole table; PageSize and
            // PageIndex pick which slice, ordered by AutoId.
            return SqlHelper.RunSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_EmailConfig", ec.ColumnList,null, ec.PageSize, ec.PageIndex,"[AutoId]"));
        }

        /// <summary>
        /// 搜索邮箱
        /// </summary>
        /// <param name="ec"></param>
        /// <returns></returns>
        public DataSet SearchEmailConfig(EmailConfig ec)
        {
            return null;
        }
        /// <summary>
        /// 重置所有站点开启状态
        /// </summary>
        /// <param name="ec"></param>
        /// <returns></returns>
        public int ResetOpenStatus(EmailConfig ec)
        {
            builder = new StringBuilder();
            // Every row except the one with ec.AutoId gets IsOpen=0; the row itself is left
            // unchanged. Run after EditEmailConfig has set IsOpen=1 on that row, it leaves exactly
            // one open config, which GetOpenEmailConfig then returns.
            builder.Append("Update misazo_Emailconfig set [IsOpen]=0 where [AutoId]<>@AutoId");
            SqlParameter[] prams ={ 
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,ec.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }
        /// <summary>
        /// 获取站点行数
        /// </summary>
        /// <returns></returns>
        public int GetAllConfigRows()
        {
            builder = new StringBuilder();
            builder.Append("Select count(*) from misazo_emailconfig");
            // count(*) comes back as a SQL int, so the boxed value unboxes directly to int.
            object obj=SqlHelper.RunSqlGetFirstCellValue(builder.ToString());
            // A null first cell is mapped to 0; otherwise the count is returned, e.g. 3 rows give
            // 3.
            return obj == null ? 0 : (int)obj;
        }
        #endregion

        #region Common

        #region 通用查询
        /// <summary>
        /// 通用查询
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="colsToQuery">列名</param>
        /// <param name="colToQueryBy">条件列名</param>
        /// <param name="terms">关系条件，比如"<" "="等</param>
        /// <param name="valToQueryBy">字段查询值</param>
        /// <param name="orderTerms">排序，比如：Order by Time desc</param>
        /// <returns>检索后的数据集</returns>
        public static DataSet GeneralQuery(string tableName, string colsToQuery, string colToQueryBy,string terms, object valToQueryBy, object orderTerms)
        {
            // Being static, this method uses a local builder and does not touch the instance's
            // builder field.
            StringBuilder builder = new StringBuilder();
            builder.Append("select  ");
            builder.Append(colsToQuery);
            builder.Append(" from ");
            builder.Append(tableName);
            builder.Append(" ");
            // tableName, colsToQuery, colToQueryBy and terms go into the SQL as raw text; only the
            // compared value travels as a parameter. Example: ("T", "*", "Id", "=", 3, "order by
            // Id") gives "select  * from T  where Id = @value order by Id".
            builder.Append(" where ");
            builder.Append(colToQueryBy);
            builder.Append(" ");
            builder.Append(terms);
            builder.Append(" ");
            builder.Append("@value");
            builder.Append(" ");
            // With orderTerms null no ORDER BY is appended and row order is left to the server.
            if (orderTerms != null)
            {
                builder.Append(orderTerms);
            }
            // This SqlParameter constructor infers the SQL type from the runtime type of
            // valToQueryBy, so an int value becomes an Int parameter and a string an NVarChar one.
            SqlParameter[] prams ={
                                      new SqlParameter("@value", valToQueryBy)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }
        #endregion

        #endregion

        #region AddressList
        /// <summary>
        /// 添加一条Address信息
        /// </summary>
        /// <param name="al"></param>
        /// <returns></returns>
        public int AddList(AddressList al)
        {
            builder = new StringBuilder();
            // AlteringTime is not in the column list, so a new address gets only AddingTime;
            // EditList fills in AlteringTime later.
            builder.Append("insert into MisaZo_AddressList([MemberId],[DeliveryAreaId],[Consignee],[ZipCode],[CellPhone],[Fax],[Tel],[Address],[Email],[AddingTime],[Remarks]) values(@MemberId,@DeliveryAreaId,@Consignee,@ZipCode,@CellPhone,@Fax,@Tel,@Address,@Email,@AddingTime,@Remarks)");


            // Parameter order follows the VALUES list for readability only; SqlClient binds by
            // name.
            SqlParameter[] prams ={SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, al.MemberId),
                                   SqlHelper.MakeInParam("@DeliveryAreaId", SqlDbType.Int, 4, al.DeliveryAreaId),
                                   SqlHelper.MakeInParam("@Consignee", SqlDbType.NVarChar, 50, al.Consignee),
                                   SqlHelper.MakeInParam("@ZipCode", SqlDbType.NVarChar, 50, al.ZipCode),
                                   SqlHelper.MakeInParam("@CellPhone", SqlDbType.NVarChar, 50, al.CellPhone),
                                   SqlHelper.MakeInParam("@Fax", SqlDbType.NVarChar, 50, al.Fax),
                                   SqlHelper.MakeInParam("@Tel", SqlDbType.NVarChar, 50, al.Tel),
                                   SqlHelper.MakeInParam("@Address", SqlDbType.NVarChar, 50, al.Address),
                                   SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 100, al.Email),
                                   SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 8, DateTime.Now),
                                   SqlHelper.MakeInParam("@Remarks", SqlDbType.NVarChar, 200, al.Remarks)};

            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 修改一条Address信息
        /// </summary>
        /// <param name="al"></param>
        /// <returns></returns>
        public int EditList(AddressList al)
        {
            builder = new StringBuilder();
            // The WHERE clause requires both AutoId and MemberId, so a row is updated only when it
            // belongs to the given member; a mismatched pair updates 0 rows.
            builder.Append("update MisaZo_AddressList set [DeliveryAreaId]=@DeliveryAreaId,[Consignee]=@Consignee,[ZipCode]=@ZipCode,[CellPhone]=@CellPhone");
            // MemberId and AddingTime are not in the SET list, so editing never moves an address
            // to another member or changes its creation time.
            builder.Append(",[Fax]=@Fax,[Tel]=@Tel,[Address]=@Address,[Email]=@Email,[AlteringTime]=@AlteringTime,[Remarks]=@Remarks where [AutoId]=@AutoId and [MemberId]=@MemberId");

            SqlParameter[] prams ={
                                   SqlHelper.MakeInParam("@DeliveryAreaId", SqlDbType.Int, 4,al.DeliveryAreaId),
                                   SqlHelper.MakeInParam("@Consignee", SqlDbType.NVarChar, 50, al.Consignee),
                                   SqlHelper.MakeInParam("@ZipCode", SqlDbType.NVarChar, 50, al.ZipCode),
                                   SqlHelper.MakeInParam("@CellPhone", SqlDbType.NVarChar, 50, al.CellPhone),
                                   SqlHelper.MakeInParam("@Fax", SqlDbType.NVarChar, 50, al.Fax),
                                   SqlHelper.MakeInParam("@Tel", SqlDbType.NVarChar, 50, al.Tel),
                                   SqlHelper.MakeInParam("@Address", SqlDbType.NVarChar, 50, al.Address),
                                   SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 50, al.Email),
                                   SqlHelper.MakeInParam("@AlteringTime", SqlDbType.SmallDateTime, 8, DateTime.Now),
                                   SqlHelper.MakeInParam("@Remarks", SqlDbType.NVarChar, 200, al.Remarks),
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,al.AutoId),
                                   SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, al.MemberId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);

        }

        /// <summary>
        /// 通过Id获取另外几项
        /// </summary>
        /// <param name="al"></param>
        /// <returns></returns>
        public DataSet GetAddressList(AddressList al)
        {
            builder = new StringBuilder();
            // Returns every address for the member, unpaged and in no stated order; an unknown
            // MemberId gives an empty table.
            builder.Append("select * from MisaZo_AddressList where [MemberId]=@MemberId");

            SqlParameter[] prams ={
                                      SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, al.MemberId)
                                  };

            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);

        }
        /// <summary>
        /// 搜索Address列表
        /// </summary>
        /// <param name="al"></param>
        /// <returns></returns>
        public DataSet SearchAddressList(AddressList al)
        {
            // builder collects only WHERE fragments here; the full statement is assembled in the
            // separate sqlBuilder field further down.
            builder = new StringBuilder();
            // The ArrayList grows in step with the fragments, so the parameter list always holds
            // exactly the placeholders that were appended.
            ArrayList prams = new ArrayList();
            // Null or empty MemberId adds no filter, so the search is not limited to a member.
            if (!string.IsNullOrEmpty(al.MemberId))
            {
                builder.Append(" and MemberId=@MemberId");
                prams.Add(
                    SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, al.MemberId));
            }
            // AutoId 0 means "no id filter". With MemberId "m1" and AutoId 0 the condition is "
            // and MemberId=@MemberId" with one parameter; with both unset it is empty and the page
            // covers all rows.
            if (al.AutoId != 0)
            {
                builder.Append(" and AutoId=@AutoId");
                prams.Add(
                    SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, al.AutoId));
            }
            // Each fragment starts with " and ", the form this code passes as SqlBuilder's
            // condition text together with the columns, page size, page index and "[AutoId]" order
            // key.
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(
                SqlHelper.SqlBuilder("MisaZo_AddressList", al.ColumnList, builder.ToString(), al.PageSize, al.PageIndex, "[AutoId]")
                );
            // ToArray with the element type yields a typed SqlParameter[]; with no filters it is
            // an empty array.
            SqlParameter[] par = (SqlParameter[])prams.ToArray(typeof(SqlParameter));

            return
                SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(),par);
        }

        /// <summary>
        /// 通过Id索引地址
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetAddressListByAutoId(int AutoId)
        {
            builder = new StringBuilder();
            // Unlike GetAddressList this looks up by row key alone, without checking the member.
            builder.Append("Select * from MisaZo_AddressList where [AutoId]=@AutoId");
            SqlParameter[] prams ={
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 删除一条地址
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public int DelAddressList(int AutoId)
        {
            builder = new StringBuilder();
            // Deletes by row key only; the member owning the address is not checked, and the
            // return is 0 when the id does not exist.
            builder.Append("delete from MisaZo_AddressList where [AutoId]=@AutoId");
            SqlParameter[] prams =
            {
                                    SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 获取指定姓名的地址
        /// </summary>
        /// <param name="al"></param>
        /// <returns></returns>
        public DataSet GetComposedAddressList(AddressList al)
        {
            builder = new StringBuilder();
            // Each row pairs an address AutoId with a label built as Consignee + '(' + AreaName +
            // ')', e.g. consignee "A" in area "B" gives "A(B)". Only addresses whose
            // DeliveryAreaId matches a DeliveryArea row appear. Under SQL Server's default null
            // handling a NULL Consignee or AreaName makes the label NULL.
            builder.Append("Select distinct (MisaZo_AddressList.[Consignee]+'('+MisaZo_DeliveryArea.[AreaName]+')') as NameAddress,MisaZo_AddressList.[AutoId] from MisaZo_AddressList,MisaZo_DeliveryArea where MisaZo_AddressList.[DeliveryAreaId]=MisaZo_DeliveryArea.[AutoId] and MisaZo_AddressList.[MemberId]=@MemberId and exists(select [memberid] from misazo_addresslist where [memberid]=@Memberid)");
            // Both entries carry the same MemberId value.
            SqlParameter[] prams ={
                                      SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,al.MemberId),
                                      SqlHelper.MakeInParam("@MembeiId",SqlDbType.NVarChar,50,al.MemberId)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }
        #endregion

        #region NavItems
        /// <summary>
        /// 添加NavItems信息
        /// </summary>
        /// <param name="ni"></param>
        /// <returns></returns>
        public int AddNavItems(NavItems ni)
        {
            //设置SQL语句
            builder = new StringBuilder();
            // AutoId is not listed, so the table assigns it; AlteringTime is left for EditNavItems
            // to set.
            builder.Append("Insert Into MisaZo_NavItems([AddingTime],[Content],[IsPublished],[Languages],[navID])");
            builder.Append("values");
            builder.Append("(@AddingTime,@Content,@IsPublished,@Languages,@navID)");

            // A size of 0 is passed for fixed-size types (SmallDateTime, Bit, Int), where the type
            // itself fixes the length.
            SqlParameter[] prams ={
                                   SqlHelper.MakeInParam("@AddingTime",                              SqlDbType.SmallDateTime,0,DateTime.Now),
                                   SqlHelper.MakeInParam("@Content",SqlDbType.NText,80000,ni.Content),
                                   SqlHelper.MakeInParam("@IsPublished", SqlDbType.Bit, 0, ni.IsPublished),
                                   SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, ni.Languages),
                                   SqlHelper.MakeInParam("@navId", SqlDbType.Int, 0, ni.navID)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 修改NavItems
        /// </summary>
        /// <param name="ni"></param>
        /// <returns></returns>
        public int EditNavItems(NavItems ni)
        {
            //修改语句
            builder = new StringBuilder();
            // All editable columns are rewritten, including navID, so an item can be moved under
            // another nav type; AddingTime is kept.
            builder.Append("Update MisaZo_NavItems Set [AlteringTime]=@AlteringTime,[Content]=@Content,[IsPublished]=@IsPublished,[Languages]=@Languages,[navID]=@navId where [AutoId]=@AutoId");
            SqlParameter[] prms ={
                                   SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,0,DateTime.Now),
                                   SqlHelper.MakeInParam("@Content",SqlDbType.NText,80000,ni.Content),
                                   SqlHelper.MakeInParam("@IsPublished",SqlDbType.Bit,0,ni.IsPublished),
                                   SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,ni.Languages),
                                   SqlHelper.MakeInParam("@navId",SqlDbType.Int,0,ni.navID),
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,0,ni.Autoid)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prms);
        }

        /// <summary>
        /// 删除NavItems
        /// </summary>
        /// <param name="ni"></param>
        /// <returns></returns>
        public int DelNavItems(NavItems ni)
        {
            //删除语句
            builder=new StringBuilder();
            // Returns 1 when the row existed and 0 otherwise.
            builder.Append("Delete From MisaZo_NavItems where [AutoId]=@AutoId");
            SqlParameter[] prams ={
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,0,ni.Autoid)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),prams);
        }

        /// <summary>
        /// 获取NavItems
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetNavItems(int AutoId)
        {
            //查找语句
            builder = new StringBuilder();
            // Matches on the key, so at most one row is returned.
            builder.Append("Select * From MisaZo_NavItems where [AutoId]=@AutoId");
            SqlParameter[] prams =
            {
                                    SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,0,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 获取NavItems列表
        /// </summary>
        /// <param name="ni"></param>
        /// <returns></returns>
        public DataSet GetNavItems(NavItems ni)
        {
            //查找语句
            builder = new StringBuilder();
            // The builder holds only SqlBuilder's output, with no condition, so this is an
            // unfiltered page ordered by AutoId.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_NavItems",ni.ColumnList,null,ni.PageSize,ni.PageIndex,"[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 搜索NavItems
        /// </summary>
        /// <param name="ni"></param>
        /// <returns></returns>
        public DataSet SearchNavItems(NavItems ni)
        {
            return null;
        }
        #endregion

        #region NavTypeNews
        /// <summary>
        /// 添加导航类型
        /// </summary>
        /// <param name="nt"></param>
        /// <returns></returns>
        public int AddNavType(NavType nt)
        {
            builder = new StringBuilder();
            // AutoId is not listed, so the table assigns it; SortingValue is stored as given.
            builder.Append("Insert Into MisaZo_NavType([IsPublished],[Languages],[NavName],[SortingValue],[UrlToNav],[IsInner],[Content])");
            builder.Append("values");
            builder.Append("(@IsPublished,@Languages,@NavName,@SortingValue,@UrlToNav,@IsInner,@Content)");

            // Content must not be null, because its Length sizes the parameter before the query
            // runs; a 3-character Content gives a parameter size of 3.
            SqlParameter[] prams ={
                                   SqlHelper.MakeInParam("@IsPublished",SqlDbType.Bit,0,nt.IsPublished),
                                   SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,nt.Languages),
                                   SqlHelper.MakeInParam("@NavName",SqlDbType.NVarChar,100,nt.NavName),
                                   SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,0,nt.SortingValue),
                                   SqlHelper.MakeInParam("@UrlToNav",SqlDbType.NVarChar,100,nt.UrlToNav),
                                    SqlHelper.MakeInParam("@IsInner",SqlDbType.Bit,2,nt.IsInner),
                                   SqlHelper.MakeInParam("@Content",SqlDbType.Text,nt.Content.Length,nt.Content)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 修改导航类型
        /// </summary>
        /// <param name="nt"></param>
        /// <returns></returns>
        public int EditNavType(NavType nt)
        {
            builder = new StringBuilder();
            // Every column except AutoId is overwritten, with the same null rule for Content as in
            // AddNavType.
            builder.Append("Update MisaZo_NavType Set [IsPublished]=@IsPublished,[Languages]=@Languages,[NavName]=@NavName,[SortingValue]=@SortingValue,[UrlToNav]=@UrlToNav,[IsInner]=@IsInner,[Content]=@Content where [AutoId]=@AutoId");
            SqlParameter[] prams ={
                                   SqlHelper.MakeInParam("@IsPublished",SqlDbType.Bit,0,nt.IsPublished),
                                   SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,nt.Languages),
                                   SqlHelper.MakeInParam("@NavName",SqlDbType.NVarChar,100,nt.NavName),
                                   SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,0,nt.SortingValue),
                                   SqlHelper.MakeInParam("@UrlToNav",SqlDbType.NVarChar,100,nt.UrlToNav),
                                    SqlHelper.MakeInParam("@IsInner",SqlDbType.Bit,2,nt.IsInner),
                                   SqlHelper.MakeInParam("@Content",SqlDbType.Text,nt.Content.Length,nt.Content),
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,0,nt.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 删除导航
        /// </summary>
        /// <param name="nt"></param>
        /// <returns></returns>
        public int DelNavType(NavType nt)
        {
            builder = new StringBuilder();
            // Deletes only the nav type row; no statement here touches MisaZo_NavItems rows that
            // refer to it through navID.
            builder.Append("Delete From  MisaZo_NavType where [AutoId]=@AutoId");
            SqlParameter[] prams ={
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,0,nt.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),prams);
        }

        public DataSet GetNavType(NavType nt)
        {
            //设置查询语句
            builder = new StringBuilder();
            // Same paging call as GetNavItems, with no condition and AutoId as the order key.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_NavType", nt.ColumnList, null,
                nt.PageSize, nt.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());

        }

        /// <summary>
        /// 按AutoId查询一条
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetNavType(int AutoId)
        {
            builder = new StringBuilder();
            // Returns the row whatever its IsPublished value.
            builder.Append("Select * From  MisaZo_NavType Where [AutoId]=@AutoId");
            SqlParameter[] prams ={
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,0,AutoId)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 搜索所有导航信息
        /// </summary>
        /// <param name="nt"></param>
        /// <returns></returns>
        public DataSet SearchNavType(NavType nt)
        {
            return new DataSet();
        }
        #endregion

        #region MisaZo_LanguageNews

        /// <summary>
        /// 按语言配置添加
        /// </summary>
        /// <param name="ln"></param>
        /// <returns></returns>
        public int AddLanguage(LanguageNews ln)
        {
            builder =new StringBuilder();
            // AutoId is left to the table; LanguageName and XMLFileName are each sized to 20
            // characters.
            builder.Append("insert into MisaZo_Language([LanguageName],[XMLFileName],[IsOpen]) values(@LanguageName,@XMLFileName,@IsOpen)");
            SqlParameter[] prams ={
                                   SqlHelper.MakeInParam("@LanguageName",SqlDbType.NVarChar,20,ln.LanguageName),
                                   SqlHelper.MakeInParam("@XMLFileName",SqlDbType.NVarChar,20,ln.XMLFileName),
                                   SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,ln.IsOpen)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 按配置信息修改
        /// </summary>
        /// <param name="ln"></param>
        /// <returns></returns>
        public int EditLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            // Rewrites name, file name and open flag by AutoId; 0 is returned when no row has that
            // id.
            builder.Append("update MisaZo_Language set [LanguageName]=@LanguageName,[XMLFileName]=@XMLFileName,[IsOpen]=@IsOpen where [AutoId]=@AutoId");
            SqlParameter[] prams ={
                                   SqlHelper.MakeInParam("@LanguageName",SqlDbType.NVarChar,20,ln.LanguageName),
                                   SqlHelper.MakeInParam("@XMLFileName",SqlDbType.NVarChar,20,ln.XMLFileName),
                                   SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,ln.IsOpen),
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,ln.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 添加数据库表
        /// </summary>
        public void AddCreateTable(LanguageNews ln)
        {
           // A null XMLFileName becomes an empty suffix. Each "]" is doubled so the name stays
           // inside the square-bracket identifier: "en" gives [MisaZo_Producten], and "a]b" gives
           // [MisaZo_Producta]]b], which SQL Server reads as MisaZo_Producta]b.
           string suffix = (ln.XMLFileName ?? string.Empty).Replace("]", "]]");
           // SELECT INTO creates the target table from the source's columns and copies all its
           // rows. It raises an error if that table already exists.
           string createSQL="select * into [MisaZo_Product"+suffix+"] from MisaZo_Product";
           // The three copies run as separate calls in this order. If a later one fails, the
           // tables already created remain.
           int i = SqlHelper.RunSqlExecuteNonQuery(createSQL);
           // The same suffix rule applies to the SideView copy.
           string createSQL1 = "select * into [MisaZo_SideView" + suffix + "] from MisaZo_SideView";
           int j = SqlHelper.RunSqlExecuteNonQuery(createSQL1);
           // The same suffix rule applies to the ProComment copy.
           string createSQL2 = "select * into [MisaZo_ProComment" + suffix + "] from MisaZo_ProComment";
           int k = SqlHelper.RunSqlExecuteNonQuery(createSQL2);
            
        }    

        /// <summary>
        /// 搜索所有语言配置
        /// </summary>
        /// <param name="ln"></param>
        /// <returns></returns>
        public DataSet GetLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            // The condition text plus the @IsOpen parameter set to true limit the page to open
            // languages; closed ones never appear in this list.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Language",ln.ColumnList,"and IsOpen =@IsOpen", ln.PageSize, ln.PageIndex, "[AutoId]"));     
            // The value is the constant true, so nothing on ln affects the filter.
            SqlParameter[] prams ={
                                      SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,true)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(),prams);
        }

        /// <summary>
        /// 删除配置
        /// </summary>
        /// <param name="ln"></param>
        /// <returns></returns>
        public int DelLanguage(LanguageNews ln)
        {
            builder = new StringBuilder();
            // AutoId is matched against a parameter declared as NVarChar of length 20, holding
            // ln.AutoId.
            builder.Append("delete from MisaZo_Language where AutoId=@AutoId");
            SqlParameter[] prams ={
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.NVarChar,20,ln.AutoId),
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 通过配置名称和XMl文件名搜索相应的配置
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public int GetAllLanguage(string Name, string FileName)
        {
            builder=new StringBuilder();
            // The OR means a row counts if either its name or its file name matches. E.g. Name "X"
            // and FileName "y" count a row named "X" and another using "y" as 2; 0 means neither
            // value is in use.
            builder.Append("select count(*) from MisaZo_Language where LanguageName=@Name or XMLFileName=@FileName");
            SqlParameter[] prams ={
                                      SqlHelper.MakeInParam("@Name",SqlDbType.NVarChar,20,Name),
                                      SqlHelper.MakeInParam("@FileName",SqlDbType.NVarChar,20,FileName)
                                  };
            // count(*) yields a SQL int, so the first cell unboxes to int.
            object obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), prams);
            // A null cell is returned as 0; otherwise the count itself.
            return obj==null?0:(int)obj;  
                                             
        }

        /// <summary>
        /// 通过语言配置主键查询
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetLanguage(int AutoId)
        {
            builder=new StringBuilder();
            // IsOpen=1 is part of the filter, so a closed language gives an empty table even when
            // the AutoId exists.
            builder.Append("select * from MisaZo_Language where IsOpen=1 and AutoId=@AutoId");
            SqlParameter[] prams ={
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(),prams);
        }
        #endregion

        #region CheckExists 检查是否存在
        /// <summary>
        /// 检查是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="desColumnName"></param>
        /// <param name="colValue"></param>
        /// <returns></returns>
        public int CheckExists(string tableName, string desColumnName, string colValue)
        {
           // Like GeneralQuery, this method builds its SQL in a local builder, so the instance's
           // builder field is untouched.
           object obj=null;
            StringBuilder builder=new StringBuilder();
            // tableName is placed into the SQL as given, without brackets.
            builder.Append("select count(*) from ");
            builder.Append(tableName);
            builder.Append(" where ");
            // The column name is wrapped in square brackets; the value itself goes in as an
            // NVarChar(100) parameter. Example: ("T", "Name", "x") gives "select count(*) from T
            // where [Name] = @value".
            builder.Append("["+desColumnName+"]");
            builder.Append(" = ");
            builder.Append("@value");
            SqlParameter[] prams={
                                    SqlHelper.MakeInParam("@value",SqlDbType.NVarChar,100,colValue)
                                 };
            // The result counts the rows holding colValue in that column, so 0 means the value is
            // not present.
            obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), prams);
            // A null first cell maps to 0.
            return obj== null ? 0 : (int)obj;
        }

        public int CheckExists(string tableName,string desColumnName,string colValue,string desColumnName1,string colValue1)
        {
            object obj = null;
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(*) from ");
            builder.Append(tableName);
            builder.Append(" where ");
            // The first column name is bracketed here, and the second is bracketed by the appends
            // that follow; the table name is again inserted without brackets.
            builder.Append("[" + desColumnName + "]");
            builder.Append(" = ");
            builder.Append("@value");
            // Both conditions must hold, so rows are counted only when the first matches and the
            // second differs.
            builder.Append(" and ");
            builder.Append(" [");
            builder.Append(desColumnName1);
            builder.Append("] <>");
            builder.Append("@value1");
            SqlParameter[] prams ={
                                    SqlHelper.MakeInParam("@value",SqlDbType.NVarChar,100,colValue),
                                    SqlHelper.MakeInParam("@value1",SqlDbType.NVarChar,100,colValue1)
                                 };
            // Both values are bound as NVarChar(100), and the count comes back as the first cell,
            // with null mapped to 0.
            obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), prams);
            return obj == null ? 0 : (int)obj;
        }
        #endregion
    }
}
