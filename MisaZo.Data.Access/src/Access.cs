/*
 * Implements the Access (OLE DB) side of IDataProvider for uploaded files, random category and
 * product picks, sent messages, articles and article types, message themes, shortage registrations
 * and third-party payment modes. Each method builds one SQL statement, pairs it with an
 * OleDbParameter array and hands both to a static AccessHelper method, which returns either an
 * affected-row count or a DataSet. Paged lists go through AccessHelper.SqlBuilder, which takes a
 * table, a column list, an optional extra condition, a page size, a page index and a sort column.
 * The search methods build that extra condition one clause at a time and add each clause's
 * parameter in the same order. OLE DB binds parameters by position, not by name, so each array's
 * order must follow the order of the placeholders in its SQL text.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 数据访问
    /// </summary>
    public partial class Access : IDataProvider
    {
        /// <summary>
        /// Scratch buffer for statement text. Each method that uses it first assigns a new
        /// StringBuilder, so text from an earlier call is never appended to.
        /// </summary>
        private StringBuilder builder = new StringBuilder();
        private StringBuilder sql = new StringBuilder();
        /// <summary>
        /// In the search and filtered-list methods this holds the final paged query, while builder
        /// holds only the extra condition passed into SqlBuilder. It is also replaced with a new
        /// instance before use.
        /// </summary>
        private StringBuilder sqlBuilder = new StringBuilder();
        private AccessHelper helper = new AccessHelper();
        private string catidString = string.Empty;
        #region 构造函数
        public Access()
        {
        }
        #endregion
        #region 文件上传管理
        /// <summary>
        /// Add a new record in the DataBase for FileManager
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddFile(FileInformation model)
        {
            // Columns and values are listed in the same order. OLE DB pairs @FILENAME with FNAME
            // by position, so the parameter array below must keep this order. The helper's
            // affected-row count is returned as it is.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MisaZo_FILEINFO(");
            strSql.Append("FNAME,AUTHOR,FILEPATH)");
            strSql.Append(" values (");
            strSql.Append("@FILENAME,@AUTHOR,@FILEPATH)");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@FILENAME",OleDbType.VarChar),
                    new OleDbParameter("@AUTHOR", OleDbType.VarChar),
                    new OleDbParameter("@FILEPATH",OleDbType.VarChar)};
            // The entity member is FNAME while the placeholder is @FILENAME. The names need not
            // agree, because binding is positional.
            parameters[0].Value = model.FNAME;
            parameters[1].Value = model.AUTHOR;
            parameters[2].Value = model.FILEPATH;

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Delete the record by the primarykey from the DataBase
        /// </summary>
        /// <param name="AUTOID"></param>
        /// <returns></returns>
        public int DeleteFile(int AUTOID)
        {
            StringBuilder strSql = new StringBuilder();
            // An AUTOID that matches no row deletes nothing, and the count passed back is then 0.
            strSql.Append("delete from  MisaZo_FILEINFO ");
            strSql.Append(" where AUTOID=@AUTOID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@AUTOID", OleDbType.Integer,4)			};
            parameters[0].Value = AUTOID;

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Get all the records from the DataBase
        /// </summary>
        /// <returns></returns>
        public DataSet GetFileInfo()
        {
            // Unpaged. It returns every file row, newest addingtime first.
            return AccessHelper.RunSqlGetDataSet("Select * from MisaZo_FILEINFO order by addingtime desc");

        }
        public DataSet GetFileInfo(FileInformation fi)
        {
            // Paged variant. It passes null as the extra condition, so the page is taken from the
            // whole table sorted by addingtime. The entity supplies the column list, page size and
            // page index.
            return AccessHelper.RunSqlGetDataSet(AccessHelper.SqlBuilder("misazo_fileinfo", fi.ColumnList, null, fi.PageSize, fi.PageIndex, "addingtime"));
        }

        /// <summary>
        /// Get the records by the primarykey from the DataBase
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetFileInfo(int AutoId)
        {
            StringBuilder strSql = new StringBuilder();
            // AUTOID is compared for equality, so the DataSet holds the matching rows, and an
            // unknown id gives an empty table.
            strSql.Append("select * from  MisaZo_FILEINFO ");
            strSql.Append(" where AUTOID=@AUTOID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@AUTOID", OleDbType.Integer,4)			};
            parameters[0].Value = AutoId;
            return AccessHelper.RunParamedSqlGetDataSet(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获得文件路径
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public string GetFilePath(int autoId)
        {
            builder = new StringBuilder();
            builder.Append("select filepath from MisaZo_FILEINFO where autoid=@autoid");
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@autoid", OleDbType.Integer, 4, autoId)
            };
            // Only the first cell of the result is used. Any further rows or columns are ignored.
            object o = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), param);
            // No row gives null, and the method returns an empty string. A row whose filepath is
            // DBNull gives DBNull.ToString(), which is also an empty string, so callers cannot
            // tell the two cases apart.
            if (o != null)
                return o.ToString();
            return string.Empty;
        }
        #endregion
        #region 推荐产品
        /// <summary>
        /// 随即获得产品分类
        /// </summary>
        /// <returns></returns>
        public DataSet GetRandCategory()
        {
            // This local builder hides the field of the same name, so the shared buffer is not
            // touched here.
            StringBuilder builder = new StringBuilder();
            // Jet's Rnd, called with AutoId for each row, gives every row a sort key, and TOP 3
            // keeps the first three. A table with fewer than three categories returns fewer rows.
            builder.Append("select top 3 * from MisaZo_Category order by rnd(AutoId)");
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 根据产品分类随即获得一个商品
        /// </summary>
        /// <returns></returns>
        public DataSet GetRandProduct(int CateId)
        {
            StringBuilder builder = new StringBuilder();
            // Uses the same random ordering, limited to products whose ParentId equals CateId. A
            // category with no products returns an empty table.
            builder.Append("select top 1 * from MisaZo_Product where ParentId=@ParentId order by rnd(AutoId)");
            OleDbParameter[] oParameters =
            {
                AccessHelper.MakeInParam("@ParentId",OleDbType.Integer,4,CateId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), oParameters);
        }
        #endregion
        #region 发送信息管理
        /// <summary>
        /// 增加短信发送信息
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        public int AddSendMail(SendMail sm)
        {
            builder = new StringBuilder();
            // Content is bound as LongVarChar with size 80000 so that long bodies fit. AddingTime
            // comes from DateTime.Now, not from sm, and the other five values come from sm.
            builder.Append("INSERT INTO [MisaZo_SendMail] ( [Sender] ,[Receiver] ,[Title] ,[Content],[AddingTime],[Languages])");
            builder.Append(" VALUES (@Sender,@Receiver,@Title,@Content,@AddingTime,@Languages)");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@Sender",OleDbType.VarChar,100,sm.Sender),
                AccessHelper.MakeInParam("@Receiver",OleDbType.VarChar,100,sm.Receiver),
                AccessHelper.MakeInParam("@Title",OleDbType.VarChar,100,sm.Title),
                AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,80000,sm.Content),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,sm.Languages)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        public DataSet GetSendMail(SendMail sm)
        {
            builder = new StringBuilder();
            // One page of sent messages ordered by [AutoId], with no filter, because the extra
            // condition is null.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_SendMail", sm.ColumnList, null, sm.PageSize, sm.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 获取发送信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetSendMail(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("Select * from misazo_sendmail where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }
        /// <summary>
        /// 构造搜索语句
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        public DataSet SearchSendMail(SendMail sm)
        {
            // Each criterion that is set appends an " and ..." clause to builder and adds its
            // parameter to list in the same step, so positional binding stays aligned. With no
            // criteria set, builder stays empty and the list gives a zero-length parameter array.
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            // DateTime.MinValue means no date filter. Otherwise the same value feeds both
            // placeholders, selecting rows from AddingTime up to, but not including, one day
            // later. A value at midnight selects that whole calendar day. A value at 15:00 selects
            // 15:00 up to 15:00 on the next day.
            if (!sm.AddingTime.Equals(DateTime.MinValue))
            {
                // Two placeholders carry the same value because positional binding uses one
                // parameter per marker, so a name cannot be reused.
                builder.Append(" and [AddingTime] >=@AddingTime and [AddingTime]<DateAdd(\"d\",1,@AddingTimeEnd)");
                list.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, sm.AddingTime));
                list.Add(AccessHelper.MakeInParam("@AddingTimeEnd", OleDbType.Date, 8, sm.AddingTime));
            }
            // An empty Title skips the filter. The % wildcards are joined to the value inside the
            // SQL, so the caller passes the bare text. A null Title is not equal to "" and would
            // still add the clause.
            if (sm.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                list.Add(AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 50, sm.Title));
            }
            if (sm.Content != "")
            {
                // Uses the same wildcard pattern as the title and is added after it, so the
                // Content parameter must stay last in list.
                builder.Append(" and [Content] like '%'+@Content+'%'");
                list.Add(AccessHelper.MakeInParam("@Content", OleDbType.VarChar, 50, sm.Content));
            }
            sqlBuilder = new StringBuilder();
            // The filter text from builder goes into the paged query that SqlBuilder produces. The
            // parameters are passed next to that full query in the order the clauses were added.
            sqlBuilder.Append(AccessHelper.SqlBuilder("misazo_sendmail", sm.ColumnList, builder.ToString(), sm.PageSize, sm.PageIndex, "[AutoId]"));
            // ArrayList.ToArray(Type) returns an array of that element type. The cast holds
            // because only OleDbParameter items were added.
            OleDbParameter[] param = (OleDbParameter[])list.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);

        }
        /// <summary>
        /// 删除发送短信信息
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        public int DelSendMail(SendMail sm)
        {
            builder = new StringBuilder();
            // Only sm.AutoId is used. An id that is not found affects 0 rows.
            builder.Append("Delete from misazo_sendmail where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,sm.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        #endregion
        #region  资讯信息管理
        /// <summary>
        /// 增加文章
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public int AddArticle(Article a)
        {
            builder = new StringBuilder();
            // Only TypeId, Title and Content are written. Any other columns receive whatever
            // values the table itself supplies.
            builder.Append("insert into MisaZo_Article([TypeId],[Title],[Content]) values(@TypeId,@Title,@Content)");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@TypeId",OleDbType.Integer,4,a.TypeId),
                AccessHelper.MakeInParam("@Title",OleDbType.VarChar,200,a.Title),
                AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,80000,a.Content)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 编辑文章
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public int EditArticle(Article a)
        {
            builder = new StringBuilder();
            // AlertingTime is reset to the current time on each edit. The parameter order follows
            // the SET list first and then the WHERE key. An unknown AutoId updates nothing and
            // returns 0.
            builder.Append("update MisaZo_Article set [TypeId]=@TypeId,[Title]=@Title,[Content]=@Content,[AlertingTime]=@AlertingTime where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@TypeId",OleDbType.Integer,4,a.TypeId),
                AccessHelper.MakeInParam("@Title",OleDbType.VarChar,200,a.Title),
                AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,80000,a.Content),
                AccessHelper.MakeInParam("@AlertingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,a.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 删除文章
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public int DelArticle(int AutoId)
        {
            builder = new StringBuilder();
            // Deletes the article row by key and does not look at any other table.
            builder.Append("delete from MisaZo_Article where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 获得文章
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetArticle(int AutoId)
        {
            builder = new StringBuilder();
            // Returns all columns of the article with this key. An unknown id gives an empty
            // table.
            builder.Append("select * from MisaZo_Article where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }
        /// <summary>
        /// 根据类别名显示资讯
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public DataSet SearchArticleListByTypeName(Article a)
        {
            // Builds its filter the same way as SearchSendMail. Title comes first and TypeName
            // second, in both the text and the list, and the two orders must stay matched.
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            if (a.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                list.Add(AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 50, a.Title));
            }
            // TypeName is checked with Equals against string.Empty. A null TypeName would throw
            // here instead of skipping the clause.
            if (!a.TypeName.Equals(string.Empty))
            {
                // The "=" subquery expects one autoid per TypeName. If no type has that name,
                // nothing matches and the page comes back empty.
                builder.Append(" and [TypeId] =(select [autoid] from misazo_articletype  where [TypeName]=@TypeName) ");
                list.Add(AccessHelper.MakeInParam("@TypeName", OleDbType.VarChar, 200, a.TypeName));
            }
            OleDbParameter[] param = (OleDbParameter[])list.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            // Results are paged and sorted by [AddingTime], unlike the unfiltered GetArticle list,
            // which sorts by [AutoId].
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Article", a.ColumnList, builder.ToString(), a.PageSize, a.PageIndex, "[AddingTime]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }
        public DataSet GetArticlesByTypeName(string typeName)
        {
            builder = new StringBuilder();
            // Unpaged, with only three columns and no ORDER BY, so the row order is whatever the
            // database returns. The subquery finds the type by name, as in
            // SearchArticleListByTypeName.
            builder.Append("select [autoid],[Title],[AddingTime] from misazo_article where [typeid]=(select [autoid] from misazo_articletype where typename=@typename)");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@typename",OleDbType.VarChar,200,typeName)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }
        /// <summary>
        /// 根据类别代码显示资讯
        /// </summary>
        /// <param name="TypeId"></param>
        /// <returns></returns>
        public DataSet GetArticleByTypeId(int TypeId)
        {
            builder = new StringBuilder();
            // Returns every column of every article with the given type id, unpaged.
            builder.Append("select * from MisaZo_Article where [TypeId]=@TypeId");
            OleDbParameter[] oParameters =
            {
                AccessHelper.MakeInParam("@TypeId",OleDbType.Integer,4,TypeId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), oParameters);
        }
        /// <summary>
        /// 获得文章
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public DataSet GetArticle(Article a)
        {
            builder = new StringBuilder();
            // One page of all articles ordered by [AutoId], with no condition.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Article", a.ColumnList, null, a.PageSize, a.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion
        #region 文章类别管理
        /// <summary>
        /// 增加文章类别
        /// </summary>
        /// <param name="at"></param>
        /// <returns></returns>
        public int AddArticleType(ArticleType at)
        {
            builder = new StringBuilder();
            // IsOpen is bound as OleDbType.Boolean from the entity's flag.
            builder.Append("insert into MisaZo_ArticleType([TypeName],[IsOpen]) values(@TypeName,@IsOpen)");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@TypeName",OleDbType.VarChar,100,at.TypeName),
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,at.IsOpen)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 编辑文章类别
        /// </summary>
        /// <param name="at"></param>
        /// <returns></returns>
        public int EditArticleType(ArticleType at)
        {
            builder = new StringBuilder();
            // The parameter order follows the SET list (TypeName, IsOpen, AlertingTime) and then
            // the WHERE key AutoId. AlertingTime is always the current time.
            builder.Append("update MisaZo_ArticleType set [TypeName]=@TypeName,[IsOpen]=@IsOpen,[AlertingTime]=@AlertingTime where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@TypeName",OleDbType.VarChar,100,at.TypeName),
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,at.IsOpen),
                AccessHelper.MakeInParam("@AlertingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,at.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 删除文章类别
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public int DelArticleType(int AutoId)
        {
            builder = new StringBuilder();
            // Deletes only the type row. The statement does nothing to articles that carry this
            // TypeId.
            builder.Append("delete from MisaZo_ArticleType where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 获得文章类别
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetArticleType(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ArticleType where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }
        /// <summary>
        /// 获得文章类别
        /// </summary>
        /// <param name="at"></param>
        /// <returns></returns>
        public DataSet GetArticleType(ArticleType at)
        {
            builder = new StringBuilder();
            // One page of all article types ordered by [AutoId], with no filter.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_ArticleType", at.ColumnList, null, at.PageSize, at.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 获得已开放的文章类别
        /// </summary>
        /// <param name="at"></param>
        /// <returns></returns>
        public DataSet GetArticleOpenType(ArticleType at)
        {
            builder = new StringBuilder();
            // Filters on at.IsOpen exactly as given, so passing false returns the closed types.
            // The single placeholder in the fragment matches the single parameter.
            builder.Append(" and [IsOpen]=@IsOpen");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,at.IsOpen)
            };
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_ArticleType", at.ColumnList, builder.ToString(), at.PageSize, at.PageIndex, "[AutoId]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }
        #endregion
        #region 留言主题管理
        /// <summary>
        /// 增加留言主题
        /// </summary>
        /// <param name="mt"></param>
        /// <returns></returns>
        public int AddMessagesType(MessageType mt)
        {
            builder = new StringBuilder();
            // Languages is read from MisaZoCookie.ReadMemberLanguage rather than from mt, so the
            // row is tagged with whatever language that call returns. AddingTime is the current
            // time.
            builder.Append("insert into MisaZo_MessageType([ThemeName],[AddingTime],[IsOpen],[Languages]) values(@ThemeName,@AddingTime,@IsOpen,@Languages)");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@ThemeName",OleDbType.VarChar,50,mt.ThemeName),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,mt.IsOpen),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,MisaZoCookie.ReadMemberLanguage())
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 编辑留言主题
        /// </summary>
        /// <param name="mt"></param>
        /// <returns></returns>
        public int EditMessagesType(MessageType mt)
        {
            builder = new StringBuilder();
            // The update is limited to rows whose Languages equals the value ReadMemberLanguage
            // returns. A theme stored under another language is left unchanged and the count is 0.
            // Parameters follow the three SET values, then AutoId, then Languages.
            builder.Append("update MisaZo_MessageType set [ThemeName]=@ThemeName,[AlteringTime]=@AlteringTime,[IsOpen]=@IsOpen where [AutoId]=@AutoId and [Languages]=@Languages");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@ThemeName",OleDbType.VarChar,50,mt.ThemeName),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,mt.IsOpen),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,mt.AutoId),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,MisaZoCookie.ReadMemberLanguage())
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 获得留言主题
        /// </summary>
        /// <param name="mt"></param>
        /// <returns></returns>
        public DataSet GetMessagesType(MessageType mt)
        {
            builder = new StringBuilder();
            // The condition is written as a literal instead of being built up, and its one
            // placeholder takes the IsOpen parameter below.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_MessageType", mt.ColumnList, " and [IsOpen]=@IsOpen", mt.PageSize, mt.PageIndex, "[AutoId]"));
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,mt.IsOpen)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }
        /// <summary>
        /// 获得留言主题
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetMessagesType(int AutoId)
        {
            builder = new StringBuilder();
            // Selects by key only, with no language condition.
            builder.Append("select * from MisaZo_MessageType where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }
        /// <summary>
        /// 删除留言主题
        /// </summary>
        /// <param name="mt"></param>
        /// <returns></returns>
        public int DelMessagesType(MessageType mt)
        {
            builder = new StringBuilder();
            // Deletes by AutoId alone. Unlike EditMessagesType, there is no Languages condition
            // here.
            builder.Append("delete from MisaZo_MessageType where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,mt.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        #endregion
        #region 缺货登记
        public int AddItemShortage(ItemShortage IS)
        {
            // Inserts a shortage registration. The six parameters follow the six listed columns in
            // order. NeedNum is bound as Decimal, MemberId is stored as text, and AddingTime is
            // the current time.
            builder = new StringBuilder();
            builder.Append("INSERT INTO MisaZo_ItemShortage ( ");
            builder.Append("[ProInNeedName] ,[ProPic] ,[NeedNum] ,[AddingTime] ,[Remarks],[MemberId] )");
            builder.Append(" VALUES (@ProInNeedName,@ProPic,@NeedNum,@AddingTime,@Remarks,@MemberId)");
            OleDbParameter[] param =
            {
                AccessHelper.MakeInParam("@ProInNeedName",OleDbType.VarChar,50,IS.ProInNeedName),
                AccessHelper.MakeInParam("@ProPic",OleDbType.VarChar,100,IS.ProPic),
                AccessHelper.MakeInParam("@NeedNum",OleDbType.Decimal,9,IS.NeedNum),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,IS.Remarks),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,IS.MemberId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);

        }
        /// <summary>
        /// 删除缺货登记信息
        /// </summary>
        /// <param name="IS"></param>
        /// <returns></returns>
        public int DelItemShortage(ItemShortage IS)
        {
            builder = new StringBuilder();
            // Only IS.AutoId is used to pick the row.
            builder.Append("Delete from MisaZo_ItemShortage where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,IS.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 获取会员的缺货登记信息
        /// </summary>
        /// <param name="MemberId"></param>
        /// <returns></returns>
        public DataSet GetItemShortage(int AutoId)
        {
            builder = new StringBuilder();
            // Looks up one registration by AutoId, not by member, so the result holds the rows
            // with that key.
            builder.Append("Select * from MisaZo_ItemShortage Where [AutoId]=@AutoId");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }
        /// <summary>
        /// 获取缺活记录
        /// </summary>
        /// <param name="IS"></param>
        /// <returns></returns>
        public DataSet GetItemShortage(ItemShortage IS)
        {
            builder = new StringBuilder();
            // The unfiltered page is sorted by [SortingValue], whereas SearchItemShortage sorts by
            // [AutoId].
            builder.Append(AccessHelper.SqlBuilder("MisaZo_ItemShortage", IS.ColumnList, null, IS.PageSize, IS.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 搜索缺货登记
        /// </summary>
        /// <param name="IS"></param>
        /// <returns></returns>
        public DataSet SearchItemShortage(ItemShortage IS)
        {
            // Both buffers are replaced before use, so neither carries text from an earlier call.
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            ArrayList list = new ArrayList();
            // An empty ProInNeedName skips this clause. Otherwise a wildcard match is added, and
            // its parameter goes first in list.
            if (IS.ProInNeedName != "")
            {
                builder.Append(" and [ProInNeedName] like '%'+@ProInNeedName+'%'");
                list.Add(AccessHelper.MakeInParam("@ProInNeedName", OleDbType.VarChar, 100, IS.ProInNeedName));
            }
            // MemberId is also matched with % wildcards, so a partial id can match several
            // members' rows.
            if (IS.MemberId != "")
            {
                builder.Append(" and [MemberId] like '%'+@MemberId+'%'");
                list.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 100, IS.MemberId));
            }
            OleDbParameter[] param = (OleDbParameter[])list.ToArray(typeof(OleDbParameter));
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_ItemShortage", IS.ColumnList, builder.ToString(), IS.PageSize, IS.PageIndex, "[AutoId]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }
        #endregion
        #region 第三方支付方式
        public int AddThirdPartPayMode(ThirdPartPayMode tppm)
        {
            // Inserts a payment mode with eight columns. The parameter array follows the column
            // order, with AddingTime from DateTime.Now and the remaining values from tppm.
            builder = new StringBuilder();
            builder.Append("INSERT INTO MisaZo_ThirdPartPayMode ");
            builder.Append("([PayModeName] ,[RelatingInfo] ,");
            builder.Append("[LogoPath] ,[SmallLogoPath],[AddingTime],");
            builder.Append("[BackRemarks] ,[Languages] ,[IsOpen] ) ");
            builder.Append("VALUES(@PayModeName,@RelatingInfo,@LogoPath,@SmallLogoPath,@AddingTime,@BackRemarks,@Languages,IsOpen)");
            OleDbParameter[] param = 
            {
                AccessHelper.MakeInParam("@PayModeName",OleDbType.VarChar,50,tppm.PayModeName),
                AccessHelper.MakeInParam("@RelatingInfo",OleDbType.LongVarChar,500,tppm.RelatingInfo),
                AccessHelper.MakeInParam("@LogoPath",OleDbType.VarChar,100,tppm.LogoPath),
                AccessHelper.MakeInParam("@SmallLogoPath",OleDbType.VarChar,100,tppm.SmallLogoPath),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,tppm.BackRemarks),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,tppm.Languages),
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,tppm.IsOpen)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        #endregion
    }
}
