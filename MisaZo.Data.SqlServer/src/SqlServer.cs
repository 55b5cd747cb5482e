/*
 * Stores and reads shop data in SQL Server: file records, random category and product picks, sent
 * mail, articles and their types, message types, item shortages and third-party payment modes.
 * Each method builds SQL text, passes its values as SqlParameter objects and hands both to a
 * SqlHelper runner. Inserts, updates and deletes return the affected row count, most reads return
 * a DataSet, and two reads return one cell as a string. Paged lists get their query text from
 * SqlHelper.SqlBuilder, which takes a table, a column list, an optional condition, the page size,
 * the page index and a sort column. The text buffers builder and sqlBuilder are class members, and
 * each method replaces them with a new StringBuilder before appending, so no call reads text left
 * by an earlier one.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    /// <summary>
    /// MicrosoftSql数据库操作
    /// </summary>
    public partial class SqlServer : IDataProvider
    {
        #region 文件信息(misazo_fileinfo)

        /// <summary>
        /// 添加图片信息
        /// </summary>
        public int AddFile(Entity.FileInformation model)
        {
            // The insert is built in pieces, and the column list and the placeholder list must
            // stay in the same order: FNAME pairs with @FILENAME, AUTHOR with @AUTHOR and FILEPATH
            // with @FILEPATH.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MisaZo_FILEINFO(");

            // AddingTime is not written here, yet GetFileInfo() and the paged GetFileInfo both
            // sort by that column.
            strSql.Append("FNAME,AUTHOR,FILEPATH)");
            strSql.Append(" values (");
            strSql.Append("@FILENAME,@AUTHOR,@FILEPATH)");

            // These parameters are made with no size, so SqlClient takes the length of each
            // NVarChar value from the string that is assigned below.
            SqlParameter[] param = new SqlParameter[] 
            {
                new SqlParameter("@FILENAME",SqlDbType.NVarChar),
                new SqlParameter("@AUTHOR",SqlDbType.NVarChar),
                new SqlParameter("@FILEPATH",SqlDbType.NVarChar)
             };
            // Values are set by index, so this order must match the order of the array above: 0 is
            // the file name, 1 the author and 2 the path.
            param[0].Value = model.FNAME;
            param[1].Value = model.AUTHOR;
            param[2].Value = model.FILEPATH;
            // Returns the number of rows inserted, which is 1 when the insert succeeds.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(strSql.ToString(), param);
        }

        /// <summary>
        /// 删除图片信息
        /// </summary>
        public int DeleteFile(int AUTOID)
        {
            // Deletes by the key only, so a missing AUTOID deletes nothing and the method returns
            // 0.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from  MisaZo_FILEINFO ");
            strSql.Append(" where AUTOID=@AUTOID ");
            SqlParameter[] param = new SqlParameter[] {
                    new SqlParameter("@AUTOID",SqlDbType.Int,4)			};
            // The id is sent as an Int parameter, not written into the SQL text.
            param[0].Value = AUTOID;

            return SqlHelper.RunParamedSqlReturnAffectedRowNum(strSql.ToString(), param);
        }

        /// <summary>
        /// 得到全部图片信息
        /// </summary>
        public DataSet GetFileInfo()
        {
            // Returns every file row, newest AddingTime first, with no paging, so the size of the
            // result grows with the table.
            return SqlHelper.RunSqlGetDataSet("Select * from MisaZo_FILEINFO order by addingtime desc");
        }

        /// <summary>
        /// 根据条件分页查询文件
        /// </summary>
        public DataSet GetFileInfo(FileInformation fi)
        {
            // Passes null as the condition, so the page covers all files; the columns, page size
            // and page index come from the entity, and the sort is by addingtime.
            return SqlHelper.RunSqlGetDataSet(
                SqlHelper.SqlBuilder("misazo_fileinfo"
                , fi.ColumnList
                , null
                , fi.PageSize
                , fi.PageIndex
                , "addingtime"));
        }

        /// <summary>
        /// 根据ID获得文件信息
        /// </summary>
        public DataSet GetFileInfo(int AutoId)
        {
            // Because AUTOID is the match key, the result holds at most one row, or an empty table
            // when the id is unknown.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from  MisaZo_FILEINFO ");
            strSql.Append(" where AUTOID=@AUTOID ");
            SqlParameter[] param = new SqlParameter[] {
					new SqlParameter("@AUTOID",SqlDbType.Int,4)			};
            param[0].Value = AutoId;

            // Unlike the unfiltered list above, this goes through the parameterised runner so that
            // @AUTOID is bound.
            return SqlHelper.RunParamedSqlGetDataSet(strSql.ToString(), param);
        }

        /// <summary>
        /// 根据图片id得图片路径
        /// </summary>
        public string GetFilePath(int autoId)
        {
            // Reads one column of one row; the first cell of the result is the path.
            builder = new StringBuilder();
            builder.Append("select filepath from MisaZo_FILEINFO where autoid=@autoid");
            SqlParameter[] param = new SqlParameter[]
            {
                SqlHelper.MakeInParam("@autoid",SqlDbType.Int,4,autoId)
            };
            // When the helper returns null, for example when no file has this id, the caller gets
            // string.Empty instead of null.
            object obj= SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),param);
                return obj == null ? string.Empty : obj.ToString();
        }

        #endregion

        #region 随机查询商品
        /// <summary>
        /// 获得随机的三个商品大类
        /// </summary>
        public DataSet GetRandCategory()
        {
            StringBuilder strSql = new StringBuilder();
            // ORDER BY NewId() gives every row a fresh GUID on each run, so a different set of
            // three can come back each call; with fewer than three categories, all of them are
            // returned.
            strSql.Append("select top 3 * from MisaZo_Category order by NewId()");
            return SqlHelper.RunSqlGetDataSet(strSql.ToString());
        }
        /// <summary>
        /// 根据商品类别随机获得一个商品的详细
        /// </summary>
        public DataSet GetRandProduct(int CateId)
        {
            StringBuilder strSql = new StringBuilder();
            // Picks one random product whose ParentId equals the category id; a category with no
            // products gives an empty table.
            strSql.Append("select top 1 * from MisaZo_Product where ParentId=@ParentId order by NewId()");
            SqlParameter[] param = new SqlParameter[]
            {
                SqlHelper.MakeInParam("@ParentId",SqlDbType.Int,4,CateId)
            };
            // The category id is sent as an Int input parameter made by MakeInParam.
            return SqlHelper.RunParamedSqlGetDataSet(strSql.ToString(), param);
        }
        #endregion

        #region 邮件

        /// <summary>
        /// 添加邮件
        /// </summary>
        public int AddSendMail(SendMail sm)
        {
            builder = new StringBuilder();
            // Column order here must match the VALUES list on the next line, since SQL pairs them
            // by position.
            builder.Append("INSERT INTO [MisaZo_SendMail] ( [Sender] ,[Receiver] ,[Title] ,[Content],[AddingTime],[Languages])");
            builder.Append(" VALUES (@Sender,@Receiver,@Title,@Content,@AddingTime,@Languages)");
            // AddingTime is taken from the application clock at call time, not from the entity,
            // and SmallDateTime keeps it only to the minute.
            SqlParameter[] param = new SqlParameter[]
            {
                SqlHelper.MakeInParam("@Sender",SqlDbType.NVarChar,100,sm.Sender),
                SqlHelper.MakeInParam("@Receiver",SqlDbType.NVarChar,100,sm.Receiver),
                SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,100,sm.Title),
                SqlHelper.MakeInParam("@Content",SqlDbType.NText,80000,sm.Content),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,sm.Languages)
            };
            // Returns the affected row count, 1 for a stored mail.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 分页获得邮件列表
        /// </summary>
        public DataSet GetSendMail(SendMail sm)
        {
            builder = new StringBuilder();
            // No condition is given, so all mails are paged, sorted by AutoId.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_SendMail", sm.ColumnList, null, sm.PageSize, sm.PageIndex, "AutoId"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 获得单条邮件
        /// </summary>
        public DataSet GetSendMail(int AutoId)
        {
            builder = new StringBuilder();
            // Square brackets quote the column name; the single id gives at most one row.
            builder.Append("Select * from misazo_sendmail where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 查询邮件
        /// </summary>
        public DataSet SearchSendMail(SendMail sm)
        {
            // builder holds only the extra WHERE fragments here, each starting with " and ", and
            // al holds their parameters in the same order they are added.
            builder = new StringBuilder();
            ArrayList al = new ArrayList();
            // DateTime.MinValue means no date was chosen, so that filter is skipped.
            if (!sm.AddingTime.Equals(DateTime.MinValue))
            {
                // The window runs from the given value up to one day later. A date at midnight D
                // matches every mail from D 00:00 up to, but not including, D+1 00:00, so it
                // covers that whole day.
                builder.Append(" and [AddingTime] >=@AddingTime and [AddingTime]<dateadd(day,1,@AddingTime)");
                al.Add(SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,8,sm.AddingTime));
            }
            // Null and empty titles both skip this filter.
            if (!string.IsNullOrEmpty(sm.Title))
            {
                // The pattern '%'+@Title+'%' is joined inside SQL, so a title "abc" matches any
                // title that contains abc, while the text itself stays in a parameter.
                builder.Append(" and [Title] like '%'+@Title+'%'");
                al.Add(SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,50,sm.Title));
            }
            // Content is matched by substring in the same way, and only when a value is given.
            if (!string.IsNullOrEmpty(sm.Content))
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                al.Add(SqlHelper.MakeInParam("@Content",SqlDbType.NVarChar,50,sm.Content));
            }
            // A second buffer holds the full paged query, since builder still holds the condition
            // that is passed into it.
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(SqlHelper.SqlBuilder("misazo_sendmail", sm.ColumnList, builder.ToString(), sm.PageSize, sm.PageIndex, "[AutoId]"));
            // ArrayList.ToArray(typeof(SqlParameter)) returns a typed array that the cast accepts;
            // with no filters set it is empty and the full list is paged.
            SqlParameter[] param = (SqlParameter[])al.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }

        /// <summary>
        /// 删除邮件
        /// </summary>
        public int DelSendMail(SendMail sm)
        {
            builder = new StringBuilder();
            // Only sm.AutoId is read from the entity; every other field is ignored.
            builder.Append("Delete from misazo_sendmail where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[]
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,sm.AutoId)
            };
            // Returns 0 when no mail has that id.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        #endregion

        #region 文档(MisaZo_Article)

        /// <summary>
        /// 添加文档
        /// </summary>
        public int AddArticle(Article a)
        {
            builder = new StringBuilder();
            // AddingTime is not written by this insert, while EditArticle sets AlertingTime on
            // each update.
            builder.Append("insert into MisaZo_Article([TypeId],[Title],[Content]) values(@TypeId,@Title,@Content)");
            SqlParameter[] param = new SqlParameter[]
            {
                SqlHelper.MakeInParam("@TypeId",SqlDbType.Int,4,a.TypeId),
                SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,200,a.Title),
                SqlHelper.MakeInParam("@Content",SqlDbType.NText,80000,a.Content)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 编辑文档
        /// </summary>
        public int EditArticle(Article a)
        {
            builder = new StringBuilder();
            // Each update stamps AlertingTime with the current time and rewrites TypeId, Title and
            // Content, so fields left empty on the entity overwrite the stored values.
            builder.Append("update MisaZo_Article set [TypeId]=@TypeId,[Title]=@Title,[Content]=@Content,[AlertingTime]=@AlertingTime where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@TypeId",SqlDbType.Int,4,a.TypeId),
                SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,200,a.Title),
                SqlHelper.MakeInParam("@Content",SqlDbType.NText,80000,a.Content),
                SqlHelper.MakeInParam("@AlertingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,a.AutoId)
            };
            // Returns 0 when AutoId matches no article, so the caller can tell an unknown id from
            // a saved one.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 删除文档
        /// </summary>
        public int DelArticle(int AutoId)
        {
            builder = new StringBuilder();
            // Deletes one article by key and returns the number of rows removed.
            builder.Append("delete from MisaZo_Article where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 一条文档
        /// </summary>
        public DataSet GetArticle(int AutoId)
        {
            builder = new StringBuilder();
            // Returns one article, or an empty table for an unknown id.
            builder.Append("select * from MisaZo_Article where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }


        /// <summary>
        /// 根据类型得到文档
        /// </summary>
        public DataSet GetArticleByTypeId(int TypeId)
        {
            builder = new StringBuilder();
            // Returns every article of the type with no paging and no fixed order.
            builder.Append("select * from MisaZo_Article where [TypeId]=@TypeId");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@TypeId",SqlDbType.Int,4,TypeId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 文档列表
        /// </summary>
        public DataSet GetArticle(Article a)
        {
            builder = new StringBuilder();
            // Pages over all articles, sorted by [AutoId], using the columns and page settings the
            // entity carries.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Article", a.ColumnList, null, a.PageSize, a.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据栏目名或关键字查询分页
        /// </summary>
        public DataSet SearchArticleListByTypeName(Article a)
        {
            // Builds an optional condition from the title and the type name, adding each fragment
            // together with its parameter.
            builder = new StringBuilder();
            ArrayList alist = new ArrayList();
            // Only an empty string skips the title filter; any other value, null included, adds
            // it.
            if (a.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                alist.Add(SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 50, a.Title));
            }
            // TypeName must not be null, since Equals is called on it.
            if (!a.TypeName.Equals(string.Empty))
            {
                // The subquery turns the type name into its autoid. A name with no type gives NULL
                // and so matches no article; a name shared by several types makes SQL Server raise
                // an error, because = needs a single value.
                builder.Append(" and [TypeId] =(select [autoid] from misazo_articletype  where [TypeName]=@TypeName) ");
                alist.Add(SqlHelper.MakeInParam("@TypeName", SqlDbType.NVarChar, 200, a.TypeName));
            }
            // The parameter array can be empty when both filters are skipped, in which case the
            // whole article list is paged.
            SqlParameter[] param = (SqlParameter[])alist.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            // Unlike GetArticle(Article), this search sorts by [AddingTime].
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Article", a.ColumnList, builder.ToString(), a.PageSize, a.PageIndex, "[AddingTime]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }

        /// <summary>
        /// 根据栏目名获得简单文档列表
        /// </summary>
        public DataSet GetArticlesByTypeName(string typeName)
        {
            builder = new StringBuilder();
            // Returns only id, title and time for the articles of the named type, unpaged; the
            // same subquery rule applies, so an unknown name gives no rows and a name shared by
            // several types makes the query fail.
            builder.Append("select [autoid],[Title],[AddingTime] from misazo_article where [typeid]=(select [autoid] from misazo_articletype where typename=@typename)");
            SqlParameter[] param = new SqlParameter[]
            {
                SqlHelper.MakeInParam("@typename",SqlDbType.NVarChar,200,typeName)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        #endregion

        #region 文档类型(misazo_articletype)
        /// <summary>
        /// 添加文档类型
        /// </summary>
        public int AddArticleType(ArticleType at)
        {
            builder = new StringBuilder();
            // AddingTime is not set by this insert; only the name and the open flag are stored.
            builder.Append("insert into MisaZo_ArticleType([TypeName],[IsOpen]) values(@TypeName,@IsOpen)");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@TypeName",SqlDbType.NVarChar,100,at.TypeName),
                SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,at.IsOpen)
            };
            // Returns the number of types inserted.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 编辑文档类型
        /// </summary>
        public int EditArticleType(ArticleType at)
        {
            builder = new StringBuilder();
            // Sets AlertingTime to the current time on each edit and matches on AutoId alone.
            builder.Append("update MisaZo_ArticleType set [TypeName]=@TypeName,[IsOpen]=@IsOpen,[AlertingTime]=@AlertingTime where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@TypeName",SqlDbType.NVarChar,100,at.TypeName),
                SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,at.IsOpen),
                SqlHelper.MakeInParam("@AlertingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,at.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 删除文档类型
        /// </summary>
        public int DelArticleType(int AutoId)
        {
            builder = new StringBuilder();
            // Removes the type row only; the articles that point to it through TypeId are not
            // touched by this statement.
            builder.Append("delete from MisaZo_ArticleType where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 获得文档类型的一条详细
        /// </summary>
        public DataSet GetArticleType(int AutoId)
        {
            builder = new StringBuilder();
            // Returns at most one row for the given key.
            builder.Append("select * from MisaZo_ArticleType where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 得文档类型列表
        /// </summary>
        public DataSet GetArticleType(ArticleType at)
        {
            builder = new StringBuilder();
            // Pages over all article types, open or not, sorted by [AutoId].
            builder.Append(SqlHelper.SqlBuilder("MisaZo_ArticleType", at.ColumnList, null, at.PageSize, at.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 按状态查询
        /// </summary>
        public DataSet GetArticleOpenType(ArticleType at)
        {
            builder = new StringBuilder();
            // This is a fixed condition, so the page holds only types whose IsOpen equals the flag
            // on the entity.
            builder.Append(" and [IsOpen]=@IsOpen");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,at.IsOpen)
            };
            sqlBuilder = new StringBuilder();
            // The fragment and its single parameter are passed together, and @IsOpen is bound
            // inside the text that SqlBuilder builds.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_ArticleType", at.ColumnList, builder.ToString(), at.PageSize, at.PageIndex, "[AutoId]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }
        #endregion

        #region 留言分类管理(MisaZo_MessageType)

        /// <summary>
        /// 添加留言分类
        /// </summary>
        public int AddMessagesType(MessageType mt)
        {
            builder = new StringBuilder();
            // The language is read from the member's cookie, not from the entity, so a new type is
            // stored under the language of the current visitor.
            builder.Append("insert into MisaZo_MessageType([ThemeName],[AddingTime],[IsOpen],[Languages]) values(@ThemeName,@AddingTime,@IsOpen,@Languages)");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@ThemeName",SqlDbType.NVarChar,50,mt.ThemeName),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,mt.IsOpen),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,MisaZoCookie.ReadMemberLanguage())
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }


        /// <summary>
        /// 编辑留言分类
        /// </summary>
        public int EditMessagesType(MessageType mt)
        {
            builder = new StringBuilder();
            // The WHERE also needs the cookie language to match, so editing a type saved under
            // another language changes nothing and returns 0.
            builder.Append("update MisaZo_MessageType set [ThemeName]=@ThemeName,[AlteringTime]=@AlteringTime,[IsOpen]=@IsOpen where [AutoId]=@AutoId and [Languages]=@Languages");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@ThemeName",SqlDbType.NVarChar,50,mt.ThemeName),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,mt.IsOpen),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,mt.AutoId),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,MisaZoCookie.ReadMemberLanguage())
            };
            // Returns the affected row count, 0 when the id and the language do not both match.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }


        /// <summary>
        /// 得到留言分类
        /// </summary>
        public DataSet GetMessagesType(MessageType mt)
        {
            builder = new StringBuilder();
            // IsOpen is always part of the filter, so one call lists either open or closed types,
            // never both.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_MessageType", mt.ColumnList, " and IsOpen=@IsOpen", mt.PageSize, mt.PageIndex, "[AutoId]"));
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@IsOpen", SqlDbType.Bit, 2, mt.IsOpen)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 根据分类ID获得一条明细
        /// </summary>
        public DataSet GetMessagesType(int AutoId)
        {
            builder = new StringBuilder();
            // Looks up one type by key with no language check, unlike the edit above.
            builder.Append("select * from MisaZo_MessageType where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 删除留言分类
        /// </summary>
        public int DelMessagesType(MessageType mt)
        {
            builder = new StringBuilder();
            // Deletes by key only, with no language check, and returns the rows removed.
            builder.Append("delete from MisaZo_MessageType where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[]
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,mt.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        #endregion

        #region 商品短缺管理(MisaZo_ItemShortage)
        /// <summary>
        /// 添加商品短缺信息
        /// </summary>
        public int AddItemShortage(ItemShortage IS)
        {
            // The column list is split over two appends and must keep the order of the VALUES
            // placeholders.
            builder = new StringBuilder();
            builder.Append("INSERT INTO MisaZo_ItemShortage ( ");
            builder.Append("[ProInNeedName] ,[ProPic] ,[NeedNum] ,[AddingTime] ,[Remarks],[MemberId] )");
            builder.Append(" VALUES (@ProInNeedName,@ProPic,@NeedNum,@AddingTime,@Remarks,@MemberId)");
            // AddingTime uses the current time, and NeedNum is sent as a Decimal parameter.
            SqlParameter[] param = new SqlParameter[]
            {
                SqlHelper.MakeInParam("@ProInNeedName",SqlDbType.NVarChar,50,IS.ProInNeedName),
                SqlHelper.MakeInParam("@ProPic",SqlDbType.NVarChar,100,IS.ProPic),
                SqlHelper.MakeInParam("@NeedNum",SqlDbType.Decimal,9,IS.NeedNum),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,IS.Remarks),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,IS.MemberId)
            };
            // Returns 1 when the shortage record is stored.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }


        /// <summary>
        /// 删除短缺商品
        /// </summary>
        public int DelItemShortage(ItemShortage IS)
        {
            builder = new StringBuilder();
            // Only IS.AutoId is used to pick the row to delete.
            builder.Append("Delete from MisaZo_ItemShortage where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[]
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,IS.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }


        /// <summary>
        /// 获得短缺待采购商品
        /// </summary>
        public DataSet GetItemShortage(int AutoId)
        {
            builder = new StringBuilder();
            // Returns one shortage record, or an empty table for an unknown id.
            builder.Append("Select * from MisaZo_ItemShortage Where [AutoId]=@AutoId");
            SqlParameter[] param = new SqlParameter[] 
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }


        /// <summary>
        /// 分页获得待采购商品列表
        /// </summary>
        public DataSet GetItemShortage(ItemShortage IS)
        {
            builder = new StringBuilder();
            // The sort column comes from IS.SortingName, while the other lists in this class use a
            // fixed column.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_ItemShortage", IS.ColumnList, null, IS.PageSize, IS.PageIndex, IS.SortingName));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }


        /// <summary>
        /// 分页检索待采购商品
        /// </summary>
        public DataSet SearchItemShortage(ItemShortage IS)
        {
            // Both buffers start empty; builder gets the conditions and sqlBuilder the final paged
            // query.
            builder=new StringBuilder();
            sqlBuilder=new StringBuilder();
            ArrayList al = new ArrayList();
            // Only an empty string skips the name filter, while the member filter below also skips
            // null.
            if (IS.ProInNeedName != "")
            {
                // Matches any name that contains the given text.
                builder.Append(" and [ProInNeedName] like '%'+@ProInNeedName+'%'");
                al.Add(SqlHelper.MakeInParam("@ProInNeedName",SqlDbType.NVarChar,100,IS.ProInNeedName));
            }
            if (!string.IsNullOrEmpty(IS.MemberId))
            {
                // The member filter is an exact match, so a search for one member lists only that
                // member's requests.
                builder.Append(" and [MemberId]=@MemberId");
                al.Add(SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,100,IS.MemberId));
            }
            // The parameters follow the order the fragments were added; with neither filter set,
            // the array is empty and all shortages are paged.
            SqlParameter[] param = (SqlParameter[])al.ToArray(typeof(SqlParameter));
            // Search results sort by [AutoId], not by the entity's SortingName.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_ItemShortage",IS.ColumnList,builder.ToString(),IS.PageSize,IS.PageIndex,"[AutoId]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }
        #endregion

        #region 第三方支付方式


        /// <summary>
        /// 添加第三方支付方式
        /// </summary>
        public int AddThirdPartPayMode(ThirdPartPayMode tppm)
        {
            // The insert spreads its column list over several appends; the VALUES order on the
            // last append must match it.
            builder = new StringBuilder();
            builder.Append("INSERT INTO MisaZo_ThirdPartPayMode ");
            builder.Append("([PayModeName] ,[RelatingInfo] ,");
            builder.Append("[LogoPath] ,[SmallLogoPath],[AddingTime],");
            builder.Append("[BackRemarks] ,[Languages] ,[IsOpen] ) ");
            builder.Append("VALUES(@PayModeName,@RelatingInfo,@LogoPath,@SmallLogoPath,@AddingTime,@BackRemarks,@Languages,@IsOpen)");
            // AddingTime is set from the application clock, and the other seven values come from
            // the entity.
            SqlParameter[] param = new SqlParameter[]
            {
                SqlHelper.MakeInParam("@PayModeName",SqlDbType.NVarChar,50,tppm.PayModeName),
                SqlHelper.MakeInParam("@RelatingInfo",SqlDbType.NText,500,tppm.RelatingInfo),
                SqlHelper.MakeInParam("@LogoPath",SqlDbType.NVarChar,100,tppm.LogoPath),
                SqlHelper.MakeInParam("@SmallLogoPath",SqlDbType.NVarChar,100,tppm.SmallLogoPath),
                 SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                 SqlHelper.MakeInParam("@BackRemarks",SqlDbType.NVarChar,200,tppm.BackRemarks),
                 SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,tppm.Languages),
                 SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,tppm.IsOpen)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 根据支付方式名称得到根据支付方式的相关信息
        /// </summary>
        public string GetThirdPayModeDetails(string modeName)
        {
            // Looks up a payment mode by its exact name and reads only RelatingInfo.
            builder = new StringBuilder();
            builder.Append("Select [RelatingInfo] from MisaZo_ThirdPartPayMode where [PayModeName]=@modeName");
            SqlParameter[] param = new SqlParameter[]
            {
                    SqlHelper.MakeInParam("@modeName",SqlDbType.NVarChar,50,modeName)
            };
            // When the helper returns null, for example when no mode has that name, an empty
            // string is returned.
            object obj=SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),param);
            return obj==null?"":obj.ToString();
        }
        #endregion
    }
}
