/*
 * Data-access methods for many shop tables: files, sent mail, SMS logs and platform settings,
 * shortage items, articles and article types, members, categories, products and gifts, orders,
 * coupons, help, votes and logs, plus single-row lookups by [AutoId]. Most methods write their SQL
 * into the builder field, bind values with MySqlHelper.MakeInParam or new MySqlParameter, and call
 * a MySqlHelper runner that returns a DataSet, an int or a first cell. Search methods gather
 * optional ' and ...' conditions in builder with a parameter list and wrap them through
 * MySqlHelper.SqlBuilder into sqlBuilder. GetSubCatList and DiGuiSubIdList expand a category into
 * its subtree for SearchProduct.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MySql.Data.MySqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// MySql实现中原先缺少、Access和SqlServer已有的数据方法
    /// </summary>
    public partial class MySql
    {
        /// <summary>
        /// This is a second shared buffer for search methods: builder holds the where fragment, and
        /// this field holds the paged SQL that MySqlHelper.SqlBuilder returns for it. Each user
        /// assigns a new StringBuilder before appending, so no text carries over from an earlier
        /// call.
        /// </summary>
        private StringBuilder sqlBuilder;

        /// <summary>
        /// 添加图片信息
        /// </summary>
        public int AddFile(FileInformation model)
        {
            // The insert sets FNAME, AUTHOR and FILEPATH only. The placeholder for FNAME is named
            // ?FILENAME, and binding follows that placeholder name, not the column name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MisaZo_FILEINFO(");

            strSql.Append("FNAME,AUTHOR,FILEPATH)");
            strSql.Append(" values (");
            strSql.Append("?FILENAME,?AUTHOR,?FILEPATH)");

            MySqlParameter[] param = new MySqlParameter[] 
            {
                new MySqlParameter("?FILENAME",MySqlDbType.VarChar),
                new MySqlParameter("?AUTHOR",MySqlDbType.VarChar),
                new MySqlParameter("?FILEPATH",MySqlDbType.VarChar)
             };
            // Values are assigned by array index after construction. The parameters above must
            // therefore stay in the order FILENAME, AUTHOR, FILEPATH for each value to land on its
            // placeholder.
            param[0].Value = model.FNAME;
            param[1].Value = model.AUTHOR;
            param[2].Value = model.FILEPATH;
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(strSql.ToString(), param);
        }

        /// <summary>
        /// 删除图片信息
        /// </summary>
        public int DeleteFile(int AUTOID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from  MisaZo_FILEINFO ");
            strSql.Append(" where AUTOID=?AUTOID ");
            MySqlParameter[] param = new MySqlParameter[] {
                    new MySqlParameter("?AUTOID",MySqlDbType.Int32,4)			};
            // The id is set on index 0 after the parameter is created. Only the table row is
            // deleted; nothing here touches the file stored at its path.
            param[0].Value = AUTOID;

            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(strSql.ToString(), param);
        }

        /// <summary>
        /// 得到全部图片信息
        /// </summary>
        public DataSet GetFileInfo()
        {
            // Returns every file row, newest [addingtime] first, without paging.
            return MySqlHelper.RunSqlGetDataSet("Select * from MisaZo_FILEINFO order by addingtime desc");
        }

        /// <summary>
        /// 根据ID获得文件信息
        /// </summary>
        public DataSet GetFileInfo(int AutoId)
        {
            // The parameter is built by hand as in AddFile, with its value set after construction
            // instead of through MakeInParam.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from  MisaZo_FILEINFO ");
            strSql.Append(" where AUTOID=?AUTOID ");
            MySqlParameter[] param = new MySqlParameter[] {
					new MySqlParameter("?AUTOID",MySqlDbType.Int32,4)			};
            param[0].Value = AutoId;

            return MySqlHelper.RunParamedSqlGetDataSet(strSql.ToString(), param);
        }

        /// <summary>
        /// 根据图片id得图片路径
        /// </summary>
        public string GetFilePath(int autoId)
        {
            builder = new StringBuilder();
            builder.Append("select filepath from MisaZo_FILEINFO where autoid=?autoid");
            MySqlParameter[] param = new MySqlParameter[]
            {
                MySqlHelper.MakeInParam("?autoid",MySqlDbType.Int32,4,autoId)
            };
            // A null result gives string.Empty, so a caller cannot tell a missing file row from a
            // row whose filepath is empty.
            object obj= MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),param);
                return obj == null ? string.Empty : obj.ToString();
        }

        /// <summary>
        /// 根据条件分页查询文件
        /// </summary>
        public DataSet GetFileInfo(FileInformation fi)
        {
            // There is no filter and no parameter, so the plain RunSqlGetDataSet is used. The page
            // order is by addingtime.
            return MySqlHelper.RunSqlGetDataSet(
                MySqlHelper.SqlBuilder("MisaZo_FILEINFO"
                , fi.ColumnList
                , null
                , fi.PageSize
                , fi.PageIndex
                , "addingtime"));
        }

        /// <summary>
        /// 查询邮件
        /// </summary>
        public DataSet SearchSendMail(SendMail sm)
        {
            builder = new StringBuilder();
            ArrayList al = new ArrayList();
            // A non-MinValue AddingTime matches one 24-hour window that starts at that value. A
            // value at midnight covers that whole day, while a value at 14:30 runs until 14:30 the
            // next day.
            if (!sm.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime] >=?AddingTime and [AddingTime]<date_add(?AddingTime,interval 1 day)");
                al.Add(MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.DateTime,8,sm.AddingTime));
            }
            // Title and Content use string.IsNullOrEmpty, so both null and empty skip the filter;
            // otherwise each is a substring match.
            if (!string.IsNullOrEmpty(sm.Title))
            {
                builder.Append(" and [Title] like concat('%',?Title,'%')");
                al.Add(MySqlHelper.MakeInParam("?Title",MySqlDbType.VarChar,50,sm.Title));
            }
            if (!string.IsNullOrEmpty(sm.Content))
            {
                builder.Append(" and [Content] like concat('%',?Content,'%')");
                al.Add(MySqlHelper.MakeInParam("?Content",MySqlDbType.VarChar,50,sm.Content));
            }
            sqlBuilder = new StringBuilder();
            // The three filters are independent and combine with and, so setting both Title and
            // Content finds only mails containing both texts.
            sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_SendMail", sm.ColumnList, builder.ToString(), sm.PageSize, sm.PageIndex, "[AutoId]"));
            MySqlParameter[] param = (MySqlParameter[])al.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }

        /// <summary>
        /// 获得单条邮件
        /// </summary>
        public DataSet GetSendMail(int AutoId)
        {
            // Reads one sent mail by key from the same table that SearchSendMail pages through.
            builder = new StringBuilder();
            builder.Append("Select * from MisaZo_SendMail where [AutoId]=?AutoId");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 添加短信发送日志
        /// </summary>
        /// <param name="ssl"></param>
        /// <returns>int</returns>
        public int AddSmsSend(SmsSendList ssl)
        {
            builder = new StringBuilder();
            // ssl.SendTime is not written by this insert; only AccountId, mobile, Content and
            // BackInfo come from ssl.
            builder.Append("insert into MisaZo_SmsSendList([AccountId],[mobile],[Content],[BackInfo])");
            builder.Append(" values(?AccountId,?mobile,?Content,?BackInfo)");
            MySqlParameter[] p =
            {
				MySqlHelper.MakeInParam("?AccountId",MySqlDbType.Int32,4,ssl.AccountId),
				MySqlHelper.MakeInParam("?mobile",MySqlDbType.VarChar,20,ssl.Mobile),
                MySqlHelper.MakeInParam("?Content",MySqlDbType.VarChar,500,ssl.Content),
                MySqlHelper.MakeInParam("?BackInfo",MySqlDbType.VarChar,200,ssl.BackInfo)
			};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }

        /// <summary>
        /// 删除短信发送记录
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns>int</returns>
        public int DelSmsSend(int AutoId)
        {
            // Deletes one SMS log row by key; the SMS platform settings in MisaZo_SMS are not
            // affected.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SmsSendList where [AutoId]=?AutoId");
            MySqlParameter[] p =
            {
				MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
			};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }

        /// <summary>
        /// 获取短信发送日志
        /// </summary>
        /// <param name="ssl"></param>
        /// <returns>DataSet</returns>
        public DataSet GetSmsSend(SmsSendList ssl)
        {
            builder = new StringBuilder();
            // The whole log is paged by [AutoId] with no filter, so the runner without parameters
            // is used.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_SmsSendList", ssl.ColumnList, null, ssl.PageSize, ssl.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 搜索日志信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet SearchSmsSend(SmsSendList ssl)
        {
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            ArrayList paramlist = new ArrayList();

            // AccountId uses int.MinValue as its unset value, so an AccountId of 0 still filters
            // for account 0.
            if (ssl.AccountId != int.MinValue)
            {
                builder.Append(" and [AccountId]=?AccountId");
                paramlist.Add(MySqlHelper.MakeInParam("?AccountId", MySqlDbType.Int32, 4, ssl.AccountId));
            }
            // Content, Mobile and BackInfo are each skipped only when exactly empty; each one that
            // is set becomes a substring match on its column.
            if (ssl.Content != "")
            {
                builder.Append(" and [Content] like concat('%',?Content,'%')");
                paramlist.Add(MySqlHelper.MakeInParam("?Content", MySqlDbType.VarChar, 500, ssl.Content));
            }
            if (ssl.Mobile != "")
            {
                builder.Append(" and [mobile] like concat('%',?mobile,'%')");
                paramlist.Add(MySqlHelper.MakeInParam("?mobile", MySqlDbType.VarChar, 20, ssl.Mobile));
            }
            if (ssl.BackInfo != "")
            {
                builder.Append(" and [BackInfo] like concat('%',?BackInfo,'%')");
                paramlist.Add(MySqlHelper.MakeInParam("?BackInfo", MySqlDbType.VarChar, 200, ssl.BackInfo));
            }
            // SendTime selects the 24-hour window that starts at the given value, the same window
            // SearchSendMail uses for AddingTime.
            if (!ssl.SendTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [SendTime]>=?SendTime and [SendTime]<date_add(?SendTime,interval 1 day)");
                paramlist.Add(MySqlHelper.MakeInParam("?SendTime", MySqlDbType.DateTime, 8, ssl.SendTime));
            }
            sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_SmsSendList", ssl.ColumnList, builder.ToString(), ssl.PageSize, ssl.PageIndex, "[AutoId]"));
            // The ArrayList becomes a MySqlParameter array, which is empty when every filter is
            // unset.
            MySqlParameter[] param = (MySqlParameter[])(paramlist.ToArray((typeof(MySqlParameter))));
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
            
        }

        /// <summary>
        /// Stores one SMS platform account with its password, price, service URL and open flag;
        /// AutoId is not written.
        /// </summary>
        public int AddSmsConfig(Sms s)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_SMS([Account],[password],[price],[ServiceUrl],[IsOpen])");
            builder.Append(" values(?Account,?password,?price,?ServiceUrl,?IsOpen)");
            MySqlParameter[] p =
            {
				MySqlHelper.MakeInParam("?Account",MySqlDbType.VarChar,100,s.Account),
                MySqlHelper.MakeInParam("?password",MySqlDbType.VarChar,100,s.Password),
                MySqlHelper.MakeInParam("?price",MySqlDbType.Decimal,8,s.Price),
                MySqlHelper.MakeInParam("?ServiceUrl",MySqlDbType.VarChar,200,s.ServiceUrl),
                MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,s.IsOpen)
			};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }

        /// <summary>
        /// [Account] is not in the SET list, so an edit cannot rename the account. The row is found
        /// by s.AutoId.
        /// </summary>
        public int EditSmsConfig(Sms s)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_SMS set [password]=?password,[price]=?price,");
            builder.Append("[ServiceUrl]=?ServiceUrl,[IsOpen]=?IsOpen where [AutoId]=?AutoId");
            MySqlParameter[] p =
            {
				MySqlHelper.MakeInParam("?password",MySqlDbType.VarChar,100,s.Password),
                MySqlHelper.MakeInParam("?price",MySqlDbType.Decimal,8,s.Price),
                MySqlHelper.MakeInParam("?ServiceUrl",MySqlDbType.VarChar,200,s.ServiceUrl),
                MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,s.IsOpen),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,s.AutoId)
			};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }

        public int DelSmsConfig(int AutoId)
        {
            // Deleting the open platform leaves no row with [IsOpen] true, so GetSmsConfigIsOpen
            // returns nothing until another platform is opened.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SMS where [AutoId]=?AutoId");
            MySqlParameter[] p =
            {
				MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
			};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }

        /// <summary>
        /// 数据设置-短信平台-获取已创建的平台列表
        /// </summary>
        /// <param name="s"></param>
        /// <returns>DataSet</returns>
        public DataSet GetSmsConfig(Sms s)
        {
            builder = new StringBuilder();
            // Lists platforms with no filter, paged by [AutoId].
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_SMS", s.ColumnList, null, s.PageSize, s.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 数据设置-短信平台-加载已创建的平台列表
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns>DataSet</returns>
        public DataSet GetSmsConfig(int AutoId)
        {
            // Reads one platform row by key, whether or not [IsOpen] is set.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SMS where [AutoId]=?AutoId");
            MySqlParameter[] p =
            {
				MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
			};
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), p);
        }

        /// <summary>
        /// 数据设置-短信平台-将现在配置表中平台设置为不启动
        /// </summary>
        /// <returns>int</returns>
        public int SetSmsConfigIsOpen()
        {
            builder = new StringBuilder();
            // There is no WHERE clause, so every platform row gets [IsOpen] false.
            // GetSmsConfigIsOpen then returns no rows until a platform is opened again.
            builder.Append("update MisaZo_SMS set [IsOpen]=?IsOpen");
            MySqlParameter[] p =
            {
				MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,false)
			};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), p);
        }

        /// <summary>
        /// 数据设置-短信平台-获取配置表中是启动状态的平台
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetSmsConfigIsOpen()
        {
            builder = new StringBuilder();
            // This can return several rows if more than one platform has [IsOpen] true;
            // SetSmsConfigIsOpen clears the flag on all of them.
            builder.Append("select * from MisaZo_SMS where [IsOpen]=?IsOpen");
            MySqlParameter[] p =
            {
				MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,true)
			};
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), p);
        }

        /// <summary>
        /// 数据设置-短信平台-检查创建用户是否存在
        /// </summary>
        /// <param name="Account"></param>
        /// <returns>int</returns>
        public int CheckSmsConfigAccount(string Account)
        {
            builder = new StringBuilder();
            builder.Append("select count([AutoId]) from MisaZo_SMS where [Account]=?Account");
            MySqlParameter[] p =
            {
				MySqlHelper.MakeInParam("?Account",MySqlDbType.VarChar,50,Account)
			};
            // count([AutoId]) gives 0 when the account is absent. The cell is converted through
            // ToString and Util.ConvertToInt.
            return Util.ConvertToInt(MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), p).ToString());
        }

        /// <summary>
        /// 分页检索待采购商品
        /// </summary>
        public DataSet SearchItemShortage(ItemShortage IS)
        {
            builder=new StringBuilder();
            sqlBuilder=new StringBuilder();
            ArrayList al = new ArrayList();
            // ProInNeedName is skipped only when exactly empty and is matched as a substring.
            // MemberId uses IsNullOrEmpty and must match exactly.
            if (IS.ProInNeedName != "")
            {
                builder.Append(" and [ProInNeedName] like concat('%',?ProInNeedName,'%')");
                al.Add(MySqlHelper.MakeInParam("?ProInNeedName",MySqlDbType.VarChar,100,IS.ProInNeedName));
            }
            if (!string.IsNullOrEmpty(IS.MemberId))
            {
                builder.Append(" and [MemberId]=?MemberId");
                al.Add(MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,100,IS.MemberId));
            }
            MySqlParameter[] param = (MySqlParameter[])al.ToArray(typeof(MySqlParameter));
            // Both filters are optional; with neither set, all shortage rows are paged by
            // [AutoId].
            sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_ItemShortage",IS.ColumnList,builder.ToString(),IS.PageSize,IS.PageIndex,"[AutoId]"));
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }

        /// <summary>
        /// 获得短缺待采购商品
        /// </summary>
        public DataSet GetItemShortage(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("Select * from MisaZo_ItemShortage Where [AutoId]=?AutoId");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 添加文档
        /// </summary>
        public int AddArticle(Article a)
        {
            builder = new StringBuilder();
            // Content is bound as Text with size 80000. AutoId and [AlertingTime] are not written
            // by the insert.
            builder.Append("insert into MisaZo_Article([TypeId],[Title],[Content]) values(?TypeId,?Title,?Content)");
            MySqlParameter[] param = new MySqlParameter[]
            {
                MySqlHelper.MakeInParam("?TypeId",MySqlDbType.Int32,4,a.TypeId),
                MySqlHelper.MakeInParam("?Title",MySqlDbType.VarChar,200,a.Title),
                MySqlHelper.MakeInParam("?Content",MySqlDbType.Text,80000,a.Content)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 编辑文档
        /// </summary>
        public int EditArticle(Article a)
        {
            builder = new StringBuilder();
            // [AlertingTime] is set from the server clock on each edit, so it records the latest
            // change; TypeId, Title and Content come from a.
            builder.Append("update MisaZo_Article set [TypeId]=?TypeId,[Title]=?Title,[Content]=?Content,[AlertingTime]=?AlertingTime where [AutoId]=?AutoId");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?TypeId",MySqlDbType.Int32,4,a.TypeId),
                MySqlHelper.MakeInParam("?Title",MySqlDbType.VarChar,200,a.Title),
                MySqlHelper.MakeInParam("?Content",MySqlDbType.Text,80000,a.Content),
                MySqlHelper.MakeInParam("?AlertingTime",MySqlDbType.DateTime,8,DateTime.Now),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,a.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 删除文档
        /// </summary>
        public int DelArticle(int AutoId)
        {
            // Removes only the article row; its type in MisaZo_ArticleType is left in place.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Article where [AutoId]=?AutoId");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 一条文档
        /// </summary>
        public DataSet GetArticle(int AutoId)
        {
            // Reads one article by key, including its full Content, unlike GetArticlesByTypeName,
            // which omits it.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Article where [AutoId]=?AutoId");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 根据栏目名或关键字查询分页
        /// </summary>
        public DataSet SearchArticleListByTypeName(Article a)
        {
            builder = new StringBuilder();
            ArrayList alist = new ArrayList();
            // Title is skipped only when exactly empty. a.TypeName must not be null, because
            // Equals is called on it.
            if (a.Title != "")
            {
                builder.Append(" and [Title] like concat('%',?Title,'%')");
                alist.Add(MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 50, a.Title));
            }
            if (!a.TypeName.Equals(string.Empty))
            {
                // The type is resolved by name in a scalar subquery. A name with no type makes the
                // comparison NULL, so no rows are returned, and a name held by two types makes
                // MySQL reject the subquery.
                builder.Append(" and [TypeId] =(select [autoid] from MisaZo_ArticleType  where [TypeName]=?TypeName) ");
                alist.Add(MySqlHelper.MakeInParam("?TypeName", MySqlDbType.VarChar, 200, a.TypeName));
            }
            MySqlParameter[] param = (MySqlParameter[])alist.ToArray(typeof(MySqlParameter));
            sqlBuilder = new StringBuilder();
            // Results are ordered by [AddingTime], not by [AutoId] as in GetArticle(Article).
            sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_Article", a.ColumnList, builder.ToString(), a.PageSize, a.PageIndex, "[AddingTime]"));
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }

        /// <summary>
        /// 根据栏目名获得简单文档列表
        /// </summary>
        public DataSet GetArticlesByTypeName(string typeName)
        {
            builder = new StringBuilder();
            // Uses the same name-to-id subquery as SearchArticleListByTypeName, but without paging
            // and returning only the id, title and adding time.
            builder.Append("select [autoid],[Title],[AddingTime] from MisaZo_Article where [typeid]=(select [autoid] from MisaZo_ArticleType where typename=?typename)");
            MySqlParameter[] param = new MySqlParameter[]
            {
                MySqlHelper.MakeInParam("?typename",MySqlDbType.VarChar,200,typeName)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 文档列表
        /// </summary>
        public DataSet GetArticle(Article a)
        {
            builder = new StringBuilder();
            // Returns the unfiltered article list, paged from a and ordered by [AutoId].
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_Article", a.ColumnList, null, a.PageSize, a.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据类型得到文档
        /// </summary>
        public DataSet GetArticleByTypeId(int TypeId)
        {
            builder = new StringBuilder();
            // Returns all articles of one type, unpaged and with every column.
            builder.Append("select * from MisaZo_Article where [TypeId]=?TypeId");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?TypeId",MySqlDbType.Int32,4,TypeId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 添加文档类型
        /// </summary>
        public int AddArticleType(ArticleType at)
        {
            builder = new StringBuilder();
            // IsOpen is bound from at.IsOpen; GetArticleOpenType later selects types by this flag.
            builder.Append("insert into MisaZo_ArticleType([TypeName],[IsOpen]) values(?TypeName,?IsOpen)");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?TypeName",MySqlDbType.VarChar,100,at.TypeName),
                MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,at.IsOpen)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 编辑文档类型
        /// </summary>
        public int EditArticleType(ArticleType at)
        {
            builder = new StringBuilder();
            // As in EditArticle, [AlertingTime] is refreshed from DateTime.Now on each edit.
            builder.Append("update MisaZo_ArticleType set [TypeName]=?TypeName,[IsOpen]=?IsOpen,[AlertingTime]=?AlertingTime where [AutoId]=?AutoId");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?TypeName",MySqlDbType.VarChar,100,at.TypeName),
                MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,at.IsOpen),
                MySqlHelper.MakeInParam("?AlertingTime",MySqlDbType.DateTime,8,DateTime.Now),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,at.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 删除文档类型
        /// </summary>
        public int DelArticleType(int AutoId)
        {
            builder = new StringBuilder();
            // Only the type row is deleted; articles whose [TypeId] points to it are not touched
            // here.
            builder.Append("delete from MisaZo_ArticleType where [AutoId]=?AutoId");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 获得文档类型的一条详细
        /// </summary>
        public DataSet GetArticleType(int AutoId)
        {
            // Reads one article type by key; GetArticleByTypeId uses the same id to fetch its
            // articles.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ArticleType where [AutoId]=?AutoId");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 得文档类型列表
        /// </summary>
        public DataSet GetArticleType(ArticleType at)
        {
            builder = new StringBuilder();
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_ArticleType", at.ColumnList, null, at.PageSize, at.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 按状态查询
        /// </summary>
        public DataSet GetArticleOpenType(ArticleType at)
        {
            builder = new StringBuilder();
            // The IsOpen filter is always applied, so at.IsOpen selects either open or closed
            // types, and this method cannot list both at once.
            builder.Append(" and [IsOpen]=?IsOpen");
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,at.IsOpen)
            };
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_ArticleType", at.ColumnList, builder.ToString(), at.PageSize, at.PageIndex, "[AutoId]"));
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }

        public DataSet GetThirdPartPayMode(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ThirdPartPayMode where [AutoId]=?AutoId");
            MySqlParameter[] parms = new MySqlParameter[]{
                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);

        }

        /// <summary>
        /// 得到留言分类
        /// </summary>
        public DataSet GetMessagesType(MessageType mt)
        {
            builder = new StringBuilder();
            // The fragment ' and IsOpen=?IsOpen' is always sent, so message types are listed only
            // for the open state given in mt.IsOpen.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_MessageType", mt.ColumnList, " and IsOpen=?IsOpen", mt.PageSize, mt.PageIndex, "[AutoId]"));
            MySqlParameter[] param = new MySqlParameter[] 
            {
                MySqlHelper.MakeInParam("?IsOpen", MySqlDbType.Bit, 2, mt.IsOpen)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        public int DelMemberCollectionByMemberId(MemberCollection mc)
        {
            builder = new StringBuilder();
            // Deletes every collection row of the member, not a single item. An empty MemberId
            // matches only rows stored with an empty id.
            builder.Append("Delete from MisaZo_MemberCollection where [MemberId]=?MemberId");
            MySqlParameter[] parms = new MySqlParameter[]{
                MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,mc.MemberId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 修改会员的密码
        /// </summary>
        /// <param name="UserPwd">包含有会员密码的实体</param>
        /// <param name="MemberId">更改的会员编号</param>
        /// <returns>返回受影响的行数</returns>
        public int EditMemberPwd(string UserPwd, string MemberId)
        {
            builder = new StringBuilder();
            // UserPwd is written exactly as passed; any encoding of the password has to happen
            // before this call.
            builder.Append("update MisaZo_Member set [Password]=?Password where MemberId=?MemberId");
            MySqlParameter[] parameters =
            {
                MySqlHelper.MakeInParam("?Password",MySqlDbType.VarChar,200,UserPwd),
                MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,100,MemberId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        public int EditMemberWhenShopping(Member m)
        {
            builder = new StringBuilder();
            // Updates only the contact fields used at checkout plus [AlteringTime]; the password
            // and profile fields are left as stored.
            builder.Append("update MisaZo_Member set [FullName]=?FullName,[Email]=?Email,[Telephone]=?Telephone,[Address]=?Address,");
            builder.Append("[ZipCode]=?ZipCode,[AlteringTime]=?AlteringTime ");
            builder.Append("where [MemberId]=?MemberId");
            MySqlParameter[] parms = new MySqlParameter[]{
                MySqlHelper.MakeInParam("?FullName",MySqlDbType.VarChar,50,m.FullName),
                MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,100,m.Email),
                MySqlHelper.MakeInParam("?Telephone",MySqlDbType.VarChar,20,m.Telephone),
                MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,200,m.Address),
                MySqlHelper.MakeInParam("?ZipCode",MySqlDbType.VarChar,10,m.ZipCode),
                MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.DateTime,8,DateTime.Now),
                MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// Full profile edit matched by MemberId. Unlike EditUIMember, it also writes the company
        /// fields.
        /// </summary>
        public int EditUIMemberId(Member m)
        {
            builder = new StringBuilder();
            // [Password] is in this SET list, so whatever m.Password holds replaces the stored
            // password. The caller must fill it with the current value when the password is not
            // meant to change.
            builder.Append("update MisaZo_Member set [FullName]=?FullName,[Password]=?Password,[PwdHint]=?PwdHint,[PwdHintAnswer]=?PwdHintAnswer,");
            builder.Append("[Telephone]=?Telephone,[CellPhone]=?CellPhone,[Fax]=?Fax,[Email]=?Email,[Address]=?Address,[ZipCode]=?ZipCode,[BirthDay]=?BirthDay,");
            builder.Append("[QQ]=?QQ,[Msn]=?Msn,[OtherContactMethod]=?OtherContactMethod,[CompanyName]=?CompanyName,[FirmContactMethod]=?FirmContactMethod,");
            builder.Append("[FirmIntroduction]=?FirmIntroduction,[AlteringTime]=?AlteringTime,[Introduction]=?Introduction where [MemberId]=?MemberId");
            // BirthDay goes through Util.ConvertToDateTime before binding, and AlteringTime is
            // stamped with DateTime.Now.
            MySqlParameter[] parms = new MySqlParameter[]{
                MySqlHelper.MakeInParam("?FullName",MySqlDbType.VarChar,100,m.FullName),
                MySqlHelper.MakeInParam("?Password",MySqlDbType.VarChar,200,m.Password),
                MySqlHelper.MakeInParam("?PwdHint",MySqlDbType.VarChar,200,m.PwdHint),
                MySqlHelper.MakeInParam("?PwdHintAnswer",MySqlDbType.VarChar,200,m.PwdHintAnswer),
                MySqlHelper.MakeInParam("?Telephone",MySqlDbType.VarChar,50,m.Telephone),
                MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,50,m.CellPhone),
                MySqlHelper.MakeInParam("?Fax",MySqlDbType.VarChar,50,m.Fax),
                MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,100,m.Email),
                MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,500,m.Address),
                MySqlHelper.MakeInParam("?ZipCode",MySqlDbType.VarChar,50,m.ZipCode),
                MySqlHelper.MakeInParam("?BirthDay",MySqlDbType.DateTime,8,Util.ConvertToDateTime(m.BirthDay)),
                MySqlHelper.MakeInParam("?QQ",MySqlDbType.VarChar,15,m.QQ),
                MySqlHelper.MakeInParam("?Msn",MySqlDbType.VarChar,100,m.Msn),
                MySqlHelper.MakeInParam("?OtherContactMethod",MySqlDbType.VarChar,200,m.OtherContactMethod),
                MySqlHelper.MakeInParam("?CompanyName",MySqlDbType.VarChar,100,m.CompanyName),
                MySqlHelper.MakeInParam("?FirmContactMethod",MySqlDbType.VarChar,100,m.FirmContactMethod),
                MySqlHelper.MakeInParam("?FirmIntroduction",MySqlDbType.VarChar,500,m.FirmIntroduction),
                MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.DateTime,8,DateTime.Now),
                MySqlHelper.MakeInParam("?Introduction",MySqlDbType.VarChar,500,m.Introduction),
                MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,100,m.MemberId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        public DataSet GetMember(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Member where [AutoId]=?AutoId");
            MySqlParameter[] parms = new MySqlParameter[]{
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            // Looks a member up by the numeric [AutoId], whereas the member edits above match on
            // the [MemberId] string.
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 得到某会员等级的详细
        /// </summary>
        /// <param name="AutoId">号</param>
        /// <returns>包含会员等级的数据集</returns>
        public DataSet GetMemberRank(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_MemberRank where [AutoId]=?AutoId");
            MySqlParameter[] parameters =
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 得到所有类别，不分页
        /// </summary>
        /// <returns>包含有类别的数据集</returns>
        public DataSet GetAllCategory()
        {
            // Only [autoid] and [ParentId] of every category are read, which is all GetSubCatList
            // and DiGuiSubIdList need to walk the tree.
            return MySqlHelper.RunSqlGetDataSet("select [autoid],[ParentId] from MisaZo_Category");
        }

        /// <summary>
        /// 根据产询类字段
        /// </summary>
        /// <param name="AutoId">类别标识</param>
        /// <returns>返回一个包含有一行数据的DataSet</returns>
        public DataSet GetCategoryByAutoId(int AutoId)
        {
            builder = new StringBuilder();
            // Reads every column of one category, while GetAllCategory reads only the id and
            // parent of all categories.
            builder.Append("Select * from MisaZo_Category Where [AutoId]=?AutoId");
            MySqlParameter[] parameters =
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 增加点击次数
        /// </summary>
        /// <param name="proId">产品编号</param>
        /// <returns>返回受影响的行数</returns>
        public int AddClickNum(int proId)
        {
            builder = new StringBuilder();
            // The counter is raised in SQL from its stored value; a proId with no product changes
            // no row.
            builder.Append("update MisaZo_Product set clicknum=clicknum+1 where autoid=?autoid");
            MySqlParameter[] parameters =
            {
                MySqlHelper.MakeInParam("?autoid",MySqlDbType.Int32,4,proId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取产品信息
        /// </summary>
        /// <param name="AutoId">产品编号</param>
        /// <returns>dataset产品</returns>
        public DataSet GetProduct(int AutoId)
        {
            // Reads one product with every column. It does not raise [clicknum]; only AddClickNum
            // changes that.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Product");
            builder.Append(" where [AutoId]=?AutoId");
            MySqlParameter[] prams ={ 
                                     MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                   };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 搜索产品
        /// </summary>
        /// <param name="p">产品实体对象</param>
        /// <param name="parentCatId">父栏目ID</param>
        /// <returns></returns>
        public DataSet SearchProduct(Product p, int parentCatId)
        {
            // Builds up to thirteen optional conditions, one of them the category subtree. Numeric
            // ids use 0 as unset, strings the exact empty string, flags null, and AddingTime
            // DateTime.MinValue.
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            ArrayList prams = new ArrayList();                      //参数列表
            MySqlParameter[] newprams;
            if (!p.AutoId.Equals(0))
            {
                builder.Append(" and [AutoId]=?AutoId");
                prams.Add(MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, p.AutoId));
            }
            if (p.ProCode != "")
            {
                builder.Append(" and [ProCode] like concat('%',?ProCode,'%')");
                prams.Add(MySqlHelper.MakeInParam("?ProCode", MySqlDbType.VarChar, 50, p.ProCode));
            }
            // parentCatId decides the category filter, not p.ParentId. Any negative value skips
            // it, while 0 or above limits [ParentId] to that category and all its descendants as
            // listed by GetSubCatList.
            if (parentCatId>=0)
            {
                string returntext=GetSubCatList(parentCatId); 
                    returntext="("+ returntext +")";

                    // The id list is concatenated into the SQL text instead of being bound. It
                    // holds parentCatId and [autoid] values read from MisaZo_Category. With
                    // category 3 having children 5 and 6, and 5 having child 9, the clause becomes
                    // ' and [ParentId] in (3,5,6,9)'.
                    builder.Append(" and [ParentId] in " + returntext);
            }
            if (!p.BrandId.Equals(0))
            {
                builder.Append(" and [BrandId]=?BrandId");
                prams.Add(MySqlHelper.MakeInParam("?BrandId", MySqlDbType.Int32, 4, p.BrandId));
            }
            if (p.ProName != "")
            {
                builder.Append(" and [ProName] like concat('%',?ProName,'%')");
                prams.Add(MySqlHelper.MakeInParam("?ProName", MySqlDbType.VarChar, 50, p.ProName));
            }
            if (p.Description != "")
            {
                builder.Append(" and [Description] like concat('%',?Description,'%')");
                prams.Add(MySqlHelper.MakeInParam("?Description", MySqlDbType.VarChar, 50, p.Description));
            }
            // The six flags are nullable: null leaves a flag out, while true and false each
            // filter.
            if (p.IsPublished.HasValue)
            {
                builder.Append(" and [IsPublished]=?IsPublished");
                prams.Add(MySqlHelper.MakeInParam("?IsPublished", MySqlDbType.Bit, 2, p.IsPublished));
            }
            if (p.IsGift.HasValue)
            {
                builder.Append(" and [IsGift]=?IsGift");
                prams.Add(MySqlHelper.MakeInParam("?IsGift", MySqlDbType.Bit, 2, p.IsGift));
            }
            if (p.IsHot.HasValue)
            {
                builder.Append(" and [IsHot]=?IsHot");
                prams.Add(MySqlHelper.MakeInParam("?IsHot", MySqlDbType.Bit, 2, p.IsHot));
            }
            if (p.IsRecommended.HasValue)
            {
                builder.Append(" and [IsRecommended]=?IsRecommended");
                prams.Add(MySqlHelper.MakeInParam("?IsRecommended", MySqlDbType.Bit, 2, p.IsRecommended));
            }
            if (p.IsSpecial.HasValue)
            {
                builder.Append(" and [IsSpecial]=?IsSpecial");
                prams.Add(MySqlHelper.MakeInParam("?IsSpecial", MySqlDbType.Bit, 2, p.IsSpecial));
            }
            if (p.IsNew.HasValue)
            {
                builder.Append(" and [IsNew]=?IsNew");
                prams.Add(MySqlHelper.MakeInParam("?IsNew", MySqlDbType.Bit, 2, p.IsNew));
            }
            // AddingTime matches the 24-hour window that starts at the given value.
            if (!p.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime]>=?AddingTime and [AddingTime]<date_add(?AddingTime,interval 1 day)");
                prams.Add(MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.DateTime, 8, p.AddingTime));
            }
            // A non-null IsAsc is passed to SqlBuilder as an extra bool argument equal to its
            // value; a null IsAsc uses the six-argument overload. All three calls use
            // p.SortingName as the sort column.
            if (p.IsAsc != null)
            {
                if (p.IsAsc.Equals(true))
                {

                    sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName, true));
                }
                else
                {

                    sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName, false));
                }
            }
            else
            {

                sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, p.SortingName));
            }
            // The ArrayList holds no parameter for the category clause, because those ids are
            // already in the SQL text.
            newprams = (MySqlParameter[])prams.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), newprams);
        }

        /// <summary>
        /// 查询赠品
        /// </summary>
        /// <param name="p">产品实体对象</param>
        /// <returns>包含指定列的产品信息</returns>
        public DataSet GetGift(Product p)
        {
            builder = new StringBuilder();
            // Lists gift products only, ordered by [SortingValue]; IsGift is bound as true below.
            builder.Append(MySqlHelper.SqlBuilder(
                "MisaZo_Product",//要搜索的表名
                p.ColumnList,
                " and [IsGift]=?IsGift",
                p.PageSize,
                p.PageIndex,
                "[SortingValue]"
                ));

            MySqlParameter[] parameters = { 
                                         MySqlHelper.MakeInParam("?IsGift",MySqlDbType.Bit,2,true)
                                         };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

		/// <summary>
		/// 购物时编辑订单
		/// </summary>
		/// <param name="oi">OrderInfo实体</param>
		/// <returns></returns>
		public int EditOrderWhenShopping( OrderInfo oi )
		{
			//pay mode 0为款到发货，1为货到付款
			if ( oi.PayModeId == 0 )
			{
				// The flag is written into oi itself, so the caller's entity holds the new
				// IsPayByCard value after the call.
				oi.IsPayByCard = true;
			}
			else
			{
				// Every PayModeId other than 0, not only 1, ends up here.
				oi.IsPayByCard = false;
			}

			builder=new StringBuilder();
			builder.Append("Update MisaZo_OrderInfo set [ConsigneeName]=?ConsigneeName,[Email]=?Email,");
			builder.Append("[Telephone]=?Telephone,[Address]=?Address,[ZipCode]=?ZipCode,[PayModeId]=?PayModeId,[IsPayByCard]=?IsPayByCard,");
			// [TotalCost], [DeliveryFee], [GoodsFee] and [PointsDonation] are written as supplied
			// in oi; nothing is recomputed in SQL.
			builder.Append("[ShipingModeId]=?ShipingModeId,[MemberRemarks]=?MemberRemarks,[TaiTou]=?TaiTou,[TotalCost]=?TotalCost,[PointsDonation]=?PointsDonation,[DeliveryFee]=?DeliveryFee,[GoodsFee]=?GoodsFee,[IsNeedBill]=?IsNeedBill where [OrderId]=?OrderId");
			
			MySqlParameter[] sqlParams=
			{
				MySqlHelper.MakeInParam("?ConsigneeName", MySqlDbType.VarChar, 50, oi.ConsigneeName),
				MySqlHelper.MakeInParam("?Email", MySqlDbType.VarChar, 50, oi.Email),
				MySqlHelper.MakeInParam("?Telephone", MySqlDbType.VarChar, 50, oi.Telephone),
				MySqlHelper.MakeInParam("?Address", MySqlDbType.VarChar, 200, oi.Address),
				MySqlHelper.MakeInParam("?ZipCode", MySqlDbType.VarChar, 10, oi.ZipCode),
				MySqlHelper.MakeInParam("?PayModeId", MySqlDbType.Int32, 4, oi.PayModeId),
				MySqlHelper.MakeInParam("?IsPayByCard", MySqlDbType.Bit, 2, oi.IsPayByCard),
				MySqlHelper.MakeInParam("?ShipingModeId", MySqlDbType.Int32, 4, oi.ShipingModeId),
				MySqlHelper.MakeInParam("?MemberRemarks", MySqlDbType.VarChar, 200, oi.MemberRemarks),
				MySqlHelper.MakeInParam("?TaiTou", MySqlDbType.VarChar, 200, oi.TaiTou),
				MySqlHelper.MakeInParam("?TotalCost", MySqlDbType.Decimal, 8, oi.TotalCost),
				MySqlHelper.MakeInParam("?PointsDonation", MySqlDbType.Int32, 4, oi.PointsDonation),
				MySqlHelper.MakeInParam("?DeliveryFee", MySqlDbType.Decimal, 8, oi.DeliveryFee),
				MySqlHelper.MakeInParam("?GoodsFee", MySqlDbType.Decimal, 8, oi.GoodsFee),
				MySqlHelper.MakeInParam("?IsNeedBill", MySqlDbType.Bit, 2, oi.IsNeedBill),
				MySqlHelper.MakeInParam("?OrderId",MySqlDbType.VarChar, 100, oi.OrderId)
			};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),sqlParams);
		}

		/// <summary>
		/// 当编辑订单只编辑地址的时候
		/// </summary>
		/// <param name="oi"></param>
		/// <returns></returns>
		public int EditOrderInfoWhenShoppingAddress(OrderInfo oi)
		{
			builder=new StringBuilder();
			// Updates only the delivery contact fields, [Languages] and [MemberRemarks]; pay mode,
			// shipping mode and totals stay as stored.
			builder.Append("update MisaZo_OrderInfo set [Languages]=?Languages,[Address]=?Address,[CellPhone]=?CellPhone,[ConsigneeName]=?ConsigneeName,[Telephone]=?Telephone,[Email]=?Email,[Fax]=?Fax,[ZipCode]=?ZipCode,[MemberRemarks]=?MemberRemarks where [orderid]=?OrderId");

			MySqlParameter[] sqlParams=
			{
				MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar, 20, oi.Languages),
				MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar, 100, oi.Address),
				MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar, 20, oi.CellPhone),
				MySqlHelper.MakeInParam("?ConsigneeName",MySqlDbType.VarChar, 50, oi.ConsigneeName),
				MySqlHelper.MakeInParam("?Telephone",MySqlDbType.VarChar, 20, oi.Telephone),
				MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar, 50, oi.Email),
				MySqlHelper.MakeInParam("?Fax",MySqlDbType.VarChar, 20, oi.Fax),
				MySqlHelper.MakeInParam("?ZipCode",MySqlDbType.VarChar, 10, oi.ZipCode),
				MySqlHelper.MakeInParam("?MemberRemarks",MySqlDbType.VarChar, 200, oi.MemberRemarks),
				MySqlHelper.MakeInParam("?OrderId",MySqlDbType.VarChar, 100,oi.OrderId)

			};

			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),sqlParams);
		}

		/// <summary>
		/// 应用优惠券修改订单
		/// </summary>
		/// <param name="relatingCoupons"></param>
		/// <param name="couponMoneyValue"></param>
		/// <param name="orderNo"></param>
		/// <returns></returns>
		public int EditOrderWhenCoupon( string relatingCoupons,decimal couponMoneyValue, string orderNo )
		{
			builder = new StringBuilder();
			// All three changes happen in one statement from the stored values. For TotalCost 100,
			// CouponSum 0, RelatingCoupons 'C1' and coupon code 'C2' worth 20, the row becomes
			// TotalCost 80, CouponSum 20 and RelatingCoupons 'C1,C2'. A second call with the same
			// values subtracts another 20. An empty list becomes ',C2', and a NULL list stays NULL
			// because CONCAT returns NULL.
			builder.Append( "update MisaZo_OrderInfo set RelatingCoupons=concat(RelatingCoupons,',',?relatingcoupons),TotalCost=TotalCost-?CouponSum,CouponSum=CouponSum+?CouponSum where orderid=?orderid" );

			MySqlParameter[] sqlParams =
				{
					MySqlHelper.MakeInParam("?relatingcoupons",MySqlDbType.VarChar, 50, relatingCoupons ),
					MySqlHelper.MakeInParam("?CouponSum",MySqlDbType.Decimal, 8, couponMoneyValue ),
					MySqlHelper.MakeInParam("?orderid",MySqlDbType.VarChar, 50, orderNo )
				};
												
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
		}

		/// <summary>
		/// 获取一个订单
		/// </summary>
		/// <param name="AutoId">订单的AutoId</param>
		/// <returns>返回一个包含所有查询出的订单记录的结果集</returns>
		public DataSet GetOrderInfo( int AutoId )
		{
			// Looks the order up by the numeric [AutoId], while EditOrderWhenShopping and the
			// other order edits above key on the [OrderId] string.
			builder = new StringBuilder();
			builder.Append( "select * from MisaZo_OrderInfo where [AutoId]=?AutoId" );

			MySqlParameter[] sqlParams =
				{
					MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
				};
												
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sqlParams);
		}

        /// <summary>
        /// Get orderstatus's infomation by AutoId
        /// </summary>
        /// <param name="AutoId">Order status id</param>
        /// <returns>DataSet</returns>
        public DataSet GetOrderStatus(int AutoId)
        {
            // Reads one status definition from MisaZo_OrderStatus, a table separate from the
            // orders themselves.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_OrderStatus where [AutoId]=?AutoId");
            MySqlParameter[] commandParameters = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), commandParameters);
        }

        /// <summary>
        /// Search orderdetail
        /// </summary>
        /// <param name="od"></param>
        /// <returns></returns>
        public DataSet SearchOrderDetail(OrderDetails od)
        {
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            // int.MinValue means no order filter; any other value, 0 included, limits rows to that
            // [OrderAutoId].
            if (od.OrderAutoId!=int.MinValue)
            {
                builder.Append(" and [OrderAutoId]=?OrderAutoId");
                list.Add(MySqlHelper.MakeInParam("?OrderAutoId",MySqlDbType.Int32,4,od.OrderAutoId));
            }
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_OrderDetails", od.ColumnList, builder.ToString(), od.PageSize, od.PageIndex, "[AutoId]"));
            MySqlParameter[] commandParameters = (MySqlParameter[])list.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), commandParameters);
        }

        public DataSet GetOrderProList(string orderId)
        {
            builder=new StringBuilder();
            // Joins each order line to its product to get the name, and finds the order's [autoid]
            // through a scalar subquery on orderid. The OrderId must therefore belong to at most
            // one order, and an unknown OrderId yields no rows.
            builder.Append("select MisaZo_Product.proname,MisaZo_OrderDetails.UnitPrice,MisaZo_OrderDetails.itemnum,MisaZo_OrderDetails.finalsum from MisaZo_Product,MisaZo_OrderDetails where MisaZo_Product.autoid=MisaZo_OrderDetails.proid and MisaZo_OrderDetails.orderautoid=(select autoid from MisaZo_OrderInfo where orderid=?orderid)");
            MySqlParameter[] commandParameters ={MySqlHelper.MakeInParam("?orderid",MySqlDbType.VarChar,50,orderId)};
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), commandParameters);
        }

        /// <summary>
        /// Get friendlink's info by AutoId
        /// </summary>
        /// <param name="AutoId">Friend link id</param>
        /// <returns>DataSet</returns>
        public DataSet GetFriendLink(int AutoId)
        {
            builder = new StringBuilder();
            // Reads one friend link whatever its [LinkType] or [LinkStatus], unlike
            // GetImageFriendLink, which skips links where either is 0.
            builder.Append("select * from MisaZo_FriendLink where [AutoId]=?AutoId");
            MySqlParameter[] commandParameters ={MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)};
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), commandParameters);
        }

        /// <summary>
        /// 获取图标形式的LINK显示
        /// </summary>
        /// <param name="fl">FriendLink sql clause info</param>
        /// <returns>DataSet</returns>
        public DataSet GetImageFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // Only links with non-zero [LinkType] and [LinkStatus] are listed, ordered by
            // [SortingValue], with no parameters.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_FriendLink", fl.ColumnList, "and [LinkType]<>0 and [LinkStatus]<>0", fl.PageSize, fl.PageIndex, "[SortingValue]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据AutoId获取品牌信息
        /// </summary>
        /// <param name="AutoId">AutoId值</param>
        public DataSet GetBrand(int AutoId)
        {
            builder = new StringBuilder();
            // Reads one brand row by [AutoId]; SearchProduct and SearchGift filter products by the
            // same id through [BrandId].
            builder.Append("select * from MisaZo_Brand where [AutoId]=?AutoId");

            MySqlParameter[] para ={
                                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                 };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 根据AutoId获取规格信息
        /// </summary>
        /// <param name="AutoId">AutoId值</param>
        public DataSet GetProUnit(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ProUnit where [AutoId]=?AutoId");

            MySqlParameter[] para ={
                                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                 };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 根据AutoId获取帮助类型信息
        /// </summary>
        /// <param name="AutoId">AutoId值</param>
        public DataSet GetHelpType(int AutoId)
        {
            builder = new StringBuilder();
            // Reads one help type by key; its items are fetched separately by
            // GetHelpItemsByTypeId, using the same id as [TypeId].
            builder.Append("select * from MisaZo_HelpType where [AutoId]=?AutoId");

            MySqlParameter[] para ={
                                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                 };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 获取所有的帮助列表，在对应帮助分类下显示相应的帮助条目,(数据表结构为：TypeName(帮助类型),TypeId(帮助类型编号)，ItemID(条目编号),Title(条目标题))
        /// </summary>
        public DataSet GetAllHelpItems()
        {
            builder = new StringBuilder();
            // This is an inner join, so a help type with no items does not appear, yet typenum
            // counts every row of MisaZo_HelpType and is repeated on each returned row. With three
            // types of which one is empty, the rows carry typenum 3 but only two distinct typeid
            // values.
            builder.Append("select (select count(autoid) from MisaZo_HelpType) as typenum, MisaZo_HelpType.TypeName,MisaZo_HelpType.AutoId as typeid,MisaZo_HelpItems.autoid as itemid,MisaZo_HelpItems.title from MisaZo_HelpType,MisaZo_HelpItems where MisaZo_HelpItems.typeid=MisaZo_HelpType.autoid ");
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据AutoId查询条目信息
        /// </summary>
        /// <param name="AutoId">条目编号</param>
        /// <returns>返回该编号关联的对象</returns>
        public DataSet GetHelpItems(int AutoId)
        {
            builder = new StringBuilder();
            // Reads one help item by key; the itemid column of GetAllHelpItems holds the value to
            // pass here.
            builder.Append("select * from MisaZo_HelpItems where [AutoId]=?AutoId");

            MySqlParameter[] para ={
                                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                 };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 根据typeid查询条目信息
        /// </summary>
        /// <param name="TypeId">类型编号</param>
        public DataSet GetHelpItemsByTypeId(int TypeId)
        {
            builder = new StringBuilder();
            // Returns all items of one help type, unpaged.
            builder.Append("select * from MisaZo_HelpItems where [TypeId]=?typeId");
            MySqlParameter[] para ={
                                 MySqlHelper.MakeInParam("?typeId",MySqlDbType.Int32,4,TypeId)
                                 };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 根据AutoId获取活动信息
        /// </summary>
        /// <param name="AutoId">AutoId值</param>
        public DataSet GetActivity(int AutoId)
        {
            builder = new StringBuilder();
            // Reads one activity by [AutoId] with every column; no open or language condition is
            // added.
            builder.Append("select * from MisaZo_Activity where [AutoId]=?AutoId");

            MySqlParameter[] para ={
                                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                 };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 查询赠品
        /// </summary>
        /// <param name="p">产品实体对象（属性值将作为查询条件）</param>
        /// <returns>包含指定列的产品信息</returns>
        public DataSet SearchGift(Product p)
        {
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();

            ArrayList pms = new ArrayList();//参数容器..

            if (p.AutoId != 0)
            {
                builder.Append(" and [AutoId]=?AutoId");
                pms.Add(MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, p.AutoId));
            }

            if (p.ProCode != "")
            {
                builder.Append(" and [ProCode] like concat('%',?ProCode,'%')");//模糊查询
                pms.Add(MySqlHelper.MakeInParam("?ProCode", MySqlDbType.VarChar, 50, p.ProCode));
            }
            // [ParentId] matches p.ParentId exactly, with 0 as unset. Subcategories are not
            // included, unlike the parentCatId filter of SearchProduct.
            if (p.ParentId != 0)
            {
                builder.Append(" and [ParentId] = ?ParentId");
                pms.Add(MySqlHelper.MakeInParam("?ParentId", MySqlDbType.Int32, 4, p.ParentId));
            }
            if (p.BrandId != 0)
            {
                builder.Append(" and [BrandId] = ?BrandId");
                pms.Add(MySqlHelper.MakeInParam("?BrandId", MySqlDbType.Int32, 4, p.BrandId));
            }
            if (p.ProName != "")
            {
                builder.Append(" and [ProName] like concat('%',?ProName,'%')");//模糊查询
                pms.Add(MySqlHelper.MakeInParam("?ProName", MySqlDbType.VarChar, 50, p.ProName));
            }
            if (p.Description != "")
            {
                builder.Append(" and [Description] like concat('%',?Description,'%')");//模糊查询
                pms.Add(MySqlHelper.MakeInParam("?Description", MySqlDbType.VarChar, 50, p.Description));
            }
            // Only IsPublished and IsHot act as flag filters here; p.IsGift and the other flags on
            // p do not change the query.
            if (p.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=?IsPublished");
                pms.Add(MySqlHelper.MakeInParam("?IsPublished", MySqlDbType.Bit, 2, p.IsPublished));
            }
            if (p.IsHot != null)
            {
                builder.Append(" and [IsHot]=?IsHot");
                pms.Add(MySqlHelper.MakeInParam("?IsHot", MySqlDbType.Bit, 2, p.IsHot));
            }
            if (p.AddingTime != DateTime.MinValue)
            {
                builder.Append(" and [AddingTime]>=?AddingTime and [AddingTime]<date_add(?AddingTime,interval 1 day)");
                pms.Add(MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.DateTime, 8, p.AddingTime));
            }

            // The gift condition is appended unconditionally and bound to true, so every result is
            // a gift whatever p holds.
            builder.Append(" and [IsGift]=?IsGift");
                pms.Add(MySqlHelper.MakeInParam("?IsGift", MySqlDbType.Bit, 2,true));


            sqlBuilder.Append(MySqlHelper.SqlBuilder(
                "MisaZo_Product",//要搜索的表名
                p.ColumnList,
                builder.ToString(),
                p.PageSize,
                p.PageIndex,
                "[SortingValue]"
                ));
            MySqlParameter[] parameters = (MySqlParameter[])pms.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }

        /// <summary>
        /// 通过Id索引地址
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetAddressListByAutoId(int AutoId)
        {
            builder = new StringBuilder();
            // Reads one address by [AutoId] alone; SearchAddressList can add the MemberId
            // condition when the owner matters.
            builder.Append("Select * from MisaZo_AddressList where [AutoId]=?AutoId");
            MySqlParameter[] prams ={
                                      MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 添加错误日志
        /// </summary>
        /// <param name="el">错误日志实体对象</param>
        /// <returns>受影响的行数</returns>
        public int AddErrorLog(ErrorLog el)
        {
            builder = new StringBuilder();
            // [ErrorInfo] is bound as Text. The time of the error is not written by this insert.
            builder.Append("insert into MisaZo_ErrorLog([ErrorInfo],[ErrorPageUrl],[ErrorIP],[Languages]) values(?ErrorInfo,?ErrorPageUrl,?ErrorIP,?Languages)");
            MySqlParameter[] parameters = { 
                                      MySqlHelper.MakeInParam("?ErrorInfo",MySqlDbType.Text,2000,el.ErrorInfo),
                                      MySqlHelper.MakeInParam("?ErrorPageUrl",MySqlDbType.VarChar,200,el.ErrorPageUrl),
                                      MySqlHelper.MakeInParam("?ErrorIP",MySqlDbType.VarChar,50,el.ErrorIP),
                                      MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,el.Languages)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除错误日志
        /// </summary>
        /// <param name="AutoId">错误日志记录编号</param>
        /// <returns>受影响的行数</returns>
        public int DelErrorLog(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_ErrorLog where [AutoId]=?AutoId");
            MySqlParameter[] parameters = { 
                                      MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取指定错误日志记录
        /// </summary>
        /// <param name="AutoId">错误日志编号</param>
        /// <returns>错误日志数据集</returns>
        public DataSet GetErrorLog(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("Select * from MisaZo_ErrorLog where [AutoId]=?AutoId");
            MySqlParameter[] parameters = { 
                                      MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        public DataSet GetErrorLog(ErrorLog el)
        {
            builder = new StringBuilder();
            builder.Append(MySqlHelper.SqlBuilder(
                "MisaZo_ErrorLog",//要搜索的表名
                el.ColumnList,
                null,
                el.PageSize,
                el.PageIndex,
                "[AutoId]"//按aotuid递减排序
                ));

            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        public DataSet SearchErrorLog(ErrorLog el)
        {
            builder = new StringBuilder();
            ArrayList pms = new ArrayList();//参数容器..
            // ErrorInfo and ErrorPageUrl are substring filters, each skipped only when exactly
            // empty.
            if (el.ErrorInfo != "")
            {
                builder.Append(" and [ErrorInfo] like concat('%',?ErrorInfo,'%')");//模糊查询
                pms.Add(MySqlHelper.MakeInParam("?ErrorInfo", MySqlDbType.VarChar, 50, el.ErrorInfo));
            }
            // A non-MinValue OcceringTime matches the 24-hour window that starts at that value.
            if (el.OcceringTime != DateTime.MinValue)
            {
                builder.Append(" and [OcceringTime]>=?OcceringTime and [OcceringTime]<date_add(?OcceringTime,interval 1 day)");
                pms.Add(MySqlHelper.MakeInParam("?OcceringTime", MySqlDbType.DateTime, 8, el.OcceringTime));
            }
            if (el.ErrorPageUrl != "")
            {
                builder.Append(" and [ErrorPageUrl] like concat('%',?ErrorPageUrl,'%')");
                pms.Add(MySqlHelper.MakeInParam("?ErrorPageUrl", MySqlDbType.VarChar, 200, el.ErrorPageUrl));
            }


            MySqlParameter[] parameters = (MySqlParameter[])pms.ToArray(typeof(MySqlParameter));
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(MySqlHelper.SqlBuilder(
                "MisaZo_ErrorLog",//要搜索的表名
                el.ColumnList,
                builder.ToString(),
                el.PageSize,
                el.PageIndex,
                "[AutoId]"//按aotuid递减排序
                ));
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters); 
        }

        /// <summary>
        ///获取一条指定的登陆日志
        /// </summary>
        /// <param name="AutoId">登陆日志编号</param>
        /// <returns>包含指定字段的登陆日志数据集</returns>
        public DataSet GetLoginLog(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_LoginLog where [AutoId]=?AutoId");
            MySqlParameter[] parameters = { 
                                      MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters); 
       
        }

        /// <summary>
        /// 根据操作标识列来返回相应的操作日志
        /// </summary>
        /// <param name="AutoId">操作日志表的标识列</param>
        public DataSet GetOperationLog(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_OperationLog where [AutoId]=?AutoId");

            MySqlParameter[] param =
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 根据部门的ID获取相应的部门数据
        /// </summary>
        /// <param name="AutoId">部门的标识列</param>
        public DataSet GetDepartment(int AutoId)
        {
            builder = new StringBuilder();
            // Returns every column of the department row, while GetDepartmentParentIdList reads
            // only [ParentIdList] from the same row.
            builder.Append("select * from MisaZo_Department where [AutoId]=?AutoId");
            MySqlParameter[] param =
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 查询单个管理员的信息
        /// </summary>
        /// <param name="AutoId">管理员标识列的值</param>
        public DataSet GetOperator(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Operator where [AutoId]=?AutoId");

            MySqlParameter[] param =
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 获取新闻的内容
        /// </summary>
        public DataSet GetNews(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_News where [AutoId]=?AutoId");
            MySqlParameter[] param =
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }

        /// <summary>
        /// 得到邮件模板信息
        /// </summary>
        public DataSet GetEmailTemplate(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_EmailTemplate where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 根据ThemeId查询投票选项数据列表
        /// </summary>
        public DataSet GetVoteItemByThemeId(VoteItem vi)
        {
            builder = new StringBuilder();
            // The fragment is always added, so only items of vi.ThemeId are paged; a ThemeId of 0
            // returns whatever items are stored with theme 0.
            builder.Append("and [ThemeId]=?ThemeId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?ThemeId", MySqlDbType.Int32, 4, vi.ThemeId) };
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_VoteItem", vi.ColumnList, builder.ToString(), vi.PageSize, vi.PageIndex, "[AutoId]"));
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);

        }

        /// <summary>
        /// 得到开放主题的id
        /// </summary>
        public int GetVoteOpenThemeId()
        {
            builder = new StringBuilder();
            builder.Append("select [AutoId] from MisaZo_VoteTheme where [ThemeOpen]=?ThemeOpen");
            MySqlParameter[] para = 
            {
                MySqlHelper.MakeInParam("?ThemeOpen",MySqlDbType.Bit,2,true)
            };
            object themeId = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            // 0 stands for no open theme. When several themes are open, the id comes from
            // whichever row is read first, since the query has no ORDER BY.
            return themeId == null ? 0 : Util.ChangeStrToInt(themeId.ToString());
        }

        /// <summary>
        /// 得到开放主题
        /// </summary>
        public DataSet GetVoteOpenTheme()
        {
            builder = new StringBuilder();
            builder.Append("select MisaZo_VoteTheme.[ThemeContent] as  themecontent,MisaZo_VoteTheme.[ThemeOpen] as themeopen,");
            builder.Append("MisaZo_VoteItem.[AutoId] as autoid,MisaZo_VoteItem.[ThemeId] as themeid,MisaZo_VoteItem.[ItemContent] as itemcontent,");
            builder.Append("MisaZo_VoteItem.[VotingNum] as votingnum,MisaZo_VoteItem.[SortingValue] as sortingvalue from MisaZo_VoteTheme,MisaZo_VoteItem ");
            // Joins each open theme in the operator's current language, read through MisaZoCookie,
            // to its items. Theme columns repeat on every item row, and all columns are aliased in
            // lower case.
            builder.Append("where MisaZo_VoteTheme.[Languages]=?Languages and MisaZo_VoteTheme.[ThemeOpen]=?ThemeOpne and MisaZo_VoteTheme.[AutoId]=MisaZo_VoteItem.[ThemeId]");
            MySqlParameter[] para = {
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,MisaZoCookie.ReadOperatorCurrLanguage()),
                MySqlHelper.MakeInParam("?ThemeOpne",MySqlDbType.Bit,2,true)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 得到投票主题信息
        /// </summary>
        public DataSet GetVoteTheme(int AutoId)
        {
            builder = new StringBuilder();
            // Reads one theme by key whether or not it is open, unlike GetVoteOpenTheme and
            // GetVoteOpenThemeId.
            builder.Append("select * from MisaZo_VoteTheme where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 得到支付方式信息
        /// </summary>
        public DataSet GetPaymentMode(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_PaymentMode where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public DataSet GetIPAccessConfig(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_IPAccessConfig where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 获取广告信息
        /// </summary>
        /// <param name="AutoId">广告自动Id</param>
        /// <returns>DataSet</returns>
        public DataSet GetAdvertisement(int AutoId)
        {
            builder = new StringBuilder();
            // The [Languages] condition uses the operator's current language from MisaZoCookie, so
            // an AutoId stored under another language returns no rows.
            builder.Append("select * from MisaZo_Advertisement where [Languages]=?Languages and [AutoId]=?AutoId");
            MySqlParameter[] para = { 
                                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,MisaZoCookie.ReadOperatorCurrLanguage()),
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 根据广告标题获取广告信息
        /// </summary>
        /// <param name="catName">广告标题</param>
        public DataSet GetTopAdvertisementByCatName(string catName)
        {
            builder = new StringBuilder();
            // Picks the single open advertisement for this catname with the highest
            // [sortingvalue]; if none matches, the result is empty.
            builder.Append("select * from MisaZo_Advertisement where isopen=1 and catname=?catname order by [sortingvalue] desc limit 1");
            MySqlParameter[] para = { 
                                    MySqlHelper.MakeInParam("?catname",MySqlDbType.VarChar,50,catName)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 获取消费记录信息 
        /// </summary>
        /// <param name="AutoId">自动Id</param>
        public DataSet GetConsumeRecord(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ConsumeRecord where [AutoId]=?AutoId");
            MySqlParameter[] para = { 
                                   MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 获取优惠劵信息
        /// </summary>
        /// <param name="AutoId">自动Id</param>
        public DataSet GetCoupon(int AutoId)
        {
            builder = new StringBuilder();
            // Reads the coupon row including its [Balance], the column EditCouponBalance
            // overwrites.
            builder.Append("select * from MisaZo_Coupon where [AutoId]=?AutoId");
            MySqlParameter[] para = {
                                      MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 添加优惠劵记录
        /// </summary>
        /// <param name="cl">优惠劵记录实体</param>
        /// <returns></returns>
        public int AddCouponLog(CouponLog cl)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_CouponLog([CouponId],[OrderId],[MemberId],[ConsumeSum],[AddingTime])");
            // AddingTime is stamped from DateTime.Now, not taken from cl.
            builder.Append("values(?CouponId,?OrderId,?MemberId,?ConsumeSum,?AddingTime)");
            MySqlParameter[] para = {
                                      MySqlHelper.MakeInParam("?CouponId",MySqlDbType.Int32,4,cl.CouponId),
                                      MySqlHelper.MakeInParam("?OrderId",MySqlDbType.VarChar,50,cl.OrderId),
                                      MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,cl.MemberId),
                                      MySqlHelper.MakeInParam("?ConsumeSum",MySqlDbType.Decimal,8,cl.ConsumeSum),
                                      MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.DateTime,8,DateTime.Now)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 删除优惠劵日志
        /// </summary>
        /// <param name="cl">优惠劵记录实体</param>
        public int DelCouponLog(CouponLog cl)
        {
            builder = new StringBuilder();
            // Only cl.AutoId is used; the other fields of cl are not read.
            builder.Append("delete from MisaZo_CouponLog where [AutoId]=?AutoId");

            MySqlParameter[] para = {
                                      MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,cl.AutoId)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 获取优惠劵记录
        /// </summary>
        /// <param name="cl">优惠劵记录实体</param>
        /// <returns></returns>
        public DataSet GetCouponLog(CouponLog cl)
        {
            builder = new StringBuilder();
            // Returns the unfiltered coupon log, paged and ordered by [AutoId]; SearchCouponLog
            // adds optional conditions to the same query shape.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_CouponLog", cl.ColumnList, null, cl.PageSize, cl.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        public DataSet SearchCouponLog(CouponLog cl)
        {
            List<MySqlParameter> ListP = new List<MySqlParameter>();
            builder = new StringBuilder();
            // AutoId and CouponId use 0 as unset. ConsumeSum uses decimal.MinValue, so a sum of 0
            // can still be searched. OrderId and MemberId use IsNullOrEmpty, and every condition
            // here is an exact match.
            if (cl.AutoId != 0)
            {
                builder.Append(" and [AutoId]=?AutoId");
                ListP.Add(MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, cl.AutoId));
            }
            if (cl.ConsumeSum != decimal.MinValue)
            {
                builder.Append(" and [ConsumeSum]=?ConsumeSum");
                ListP.Add(MySqlHelper.MakeInParam("?ConsumeSum", MySqlDbType.Decimal, 8, cl.ConsumeSum));
            }
            if (cl.AddingTime != DateTime.MinValue)
            {
                // Unlike the day windows in SearchErrorLog and SearchProduct, this matches only
                // rows whose [AddingTime] equals the value exactly.
                builder.Append(" and [AddingTime]=?AddingTime");
                ListP.Add(MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.DateTime, 8, cl.AddingTime));
            }
            if (cl.CouponId != 0)
            {
                builder.Append(" and [CouponId]=?CouponId");
                ListP.Add(MySqlHelper.MakeInParam("?CouponId", MySqlDbType.Int32, 4, cl.CouponId));
            }
            if (!string.IsNullOrEmpty(cl.OrderId))
            {
                builder.Append(" and [OrderId]=?OrderId");
                ListP.Add(MySqlHelper.MakeInParam("?OrderId", MySqlDbType.VarChar, 50, cl.OrderId));
            }
            if (!string.IsNullOrEmpty(cl.MemberId))
            {
                builder.Append(" and [MemberId]=?MemberId");
                ListP.Add(MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, cl.MemberId));
            }
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(MySqlHelper.SqlBuilder("MisaZo_CouponLog", cl.ColumnList, builder.ToString(), cl.PageSize, cl.PageIndex, "[AutoId]"));
            // A generic List gives the typed array directly, without the ArrayList cast used in
            // the other search methods.
            MySqlParameter[] paramsList = ListP.ToArray();
            return MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), paramsList);
        }

        /// <summary>
        /// 更改优惠劵余额
        /// </summary>
        /// <param name="c">更改实体</param>
        public int EditCouponBalance(Coupon c)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_Coupon Set ");
            // Sets the balance to c.Balance outright; any deduction for a purchase must be worked
            // out before the call.
            builder.Append("[Balance]=?Balance");
            builder.Append(" where [AutoId]=?AutoId");
            MySqlParameter[] para = {
                                      MySqlHelper.MakeInParam("?Balance",MySqlDbType.Decimal,8,c.Balance),
                                      MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,c.AutoId)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        public DataSet GetCurrency(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Currency where [AutoId]=?AutoId");
            MySqlParameter[] sqlParams = {
                                           MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId)
                                       };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sqlParams);
        }

        public string GetDeliveryAreaName(int autoId)
        {
            builder = new StringBuilder();
            builder.Append("select [areaname] from MisaZo_DeliveryArea where autoid=?autoid");
            // The parameter is created directly and its value set afterwards, instead of through
            // MakeInParam.
            MySqlParameter[] sqlParams = {
                                           new MySqlParameter("?autoid",MySqlDbType.Int32,4)
                                       };
            sqlParams[0].Value = autoId;
            object _areaName = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), sqlParams);
            // A missing area gives the literal 未知 ('unknown') rather than an empty string.
            return _areaName == null ? "未知" : _areaName.ToString();
        }

        public DataSet GetDeliveryArea(int AutoId,bool? ShowStatus)
        {
             builder = new StringBuilder();
             List<MySqlParameter> ListP = new List<MySqlParameter>();
             // 'where 1=1' lets each optional condition start with ' and '. AutoId 0 means all
             // areas and a null ShowStatus means any status, so (0, null) returns every row and
             // (0, true) only the shown ones.
             builder.Append("select * from MisaZo_DeliveryArea where 1=1");
             if (AutoId != 0)
             {
                 builder.Append(" and [AutoId]=?AutoId");
                 ListP.Add(MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId));
             }
             if (ShowStatus != null)
             {
                 builder.Append(" and [ShowStatus] = ?ShowStatus");
                 ListP.Add(MySqlHelper.MakeInParam("?ShowStatus", MySqlDbType.Bit, 2, ShowStatus));
             }
             MySqlParameter[] paramsList = ListP.ToArray();
             return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), paramsList);
        }

        public DataSet GetDeliveryMode(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_DeliveryMode where [AutoId]=?AutoId");
            MySqlParameter[] sqlParams = {
                                           MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId)
                                       };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sqlParams);
        }

        /// <summary>
        /// 根据主键查询入账记录
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetPayRecord(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_PayRecord where [AutoId]=?AutoId");
            MySqlParameter[] Paras = {
                MySqlHelper.MakeInParam("?AutoId",         MySqlDbType.Int32,         4,      AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), Paras);
        }

        /// <summary>
        /// 回复评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public int ReplyProComment(ProComment pc)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("update MisaZo_ProComment set");
            builder.Append(" [ShieldReason]=?ShieldReason,[ReplyingContent]=?ReplyingContent,[ReplierName]=?ReplierName,");
            builder.Append("[IsShielded]=?IsShielded,[IsChecked]=?IsChecked,[IsReplied]=?IsReplied");
            builder.Append(" where [AutoId]=?AutoId");
            // IsReplied is bound to true whatever pc.IsReplied holds, so replying always marks the
            // comment as replied. ShieldReason, IsShielded and IsChecked are also rewritten from
            // pc.
            MySqlParameter[] parameters = { 
                MySqlHelper.MakeInParam("?ShieldReason", MySqlDbType.VarChar, 100, pc.ShieldReason),
                MySqlHelper.MakeInParam("?ReplyingContent", MySqlDbType.VarChar, 1500, pc.ReplyingContent),
                MySqlHelper.MakeInParam("?ReplierName", MySqlDbType.VarChar, 50, pc.ReplierName),           
                MySqlHelper.MakeInParam("?IsShielded", MySqlDbType.Bit, 2, pc.IsShielded),
                MySqlHelper.MakeInParam("?IsChecked", MySqlDbType.Bit, 2, pc.IsChecked),
                MySqlHelper.MakeInParam("?IsReplied", MySqlDbType.Bit, 2, true),
                MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, pc.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 会员评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public int AddMemberProComment(ProComment pc)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("insert into MisaZo_ProComment");
            // [AddingTime], which GetProCommentbyProId orders by, is not supplied by this insert.
            builder.Append("([ProId],[Title],[Content],[MemberId],[IsChecked],[IsReplied],[Ip]) ");
            builder.Append("values(?ProId,?Title,?Content,?MemberId,?IsChecked,?IsReplied,?Ip)");
            MySqlParameter[] parameters = { 
                MySqlHelper.MakeInParam("?ProId", MySqlDbType.Int32, 4, pc.ProId),
                MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 50, pc.Title),
                MySqlHelper.MakeInParam("?Content", MySqlDbType.VarChar, 1500, pc.Content),
                MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, pc.MemberId),
                MySqlHelper.MakeInParam("?IsChecked", MySqlDbType.Bit, 2, pc.IsChecked),
                MySqlHelper.MakeInParam("?IsReplied", MySqlDbType.Bit, 2, pc.IsReplied),                
                MySqlHelper.MakeInParam("?Ip", MySqlDbType.VarChar, 20, pc.Ip) 
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取一个评论
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetProComment(int AutoId)
        {
            builder = new System.Text.StringBuilder();
            // Reads one comment by key, with the reply fields that ReplyProComment sets.
            builder.Append("select * from MisaZo_ProComment where [AutoId]=?AutoId");
            MySqlParameter[] parameters = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取商品评论
        /// </summary>
        /// <param name="proId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetProCommentbyProId(int proId)
        {
            builder = new System.Text.StringBuilder();
            // Comments are returned newest first by [AddingTime]. Every comment of the product
            // comes back, including shielded or unchecked ones.
            builder.Append("Select * from MisaZo_ProComment where [ProId]=?proId order by [AddingTime] desc");
            MySqlParameter[] parameters = { MySqlHelper.MakeInParam("?proId", MySqlDbType.Int32, 4, proId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取一条促销信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetPromotionMessage(int AutoId)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("select * from MisaZo_PromotionMessage where [AutoId]=?AutoId");
            MySqlParameter[] parameters = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 根据唯一标识获取单个在线留言信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetMessage(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Message where [AutoId]=?AutoId");
            MySqlParameter[] parms = { 
                                            MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) 
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 根据词条Id查询回复信息
        /// </summary>
        /// <param name="QuestionId"></param>
        /// <returns></returns>
        public DataSet GetReplyByQuestionId(int QuestionId)
        {
            builder = new StringBuilder();
            // Returns every reply to the question, with no ORDER BY.
            builder.Append("select * from MisaZo_Reply where [QuestionId]=?QuestionId");
            MySqlParameter[] parms = { 
                                            MySqlHelper.MakeInParam("?QuestionId", MySqlDbType.Int32, 4, QuestionId) 
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取单个订阅邮箱信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetSubScriptionInfo(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SubscriptionInfo where [AutoId]=?AutoId");
            MySqlParameter[] parms = {
                                            MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 根据唯一标识获取供应商信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetSupplier(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Supplier where [AutoId]=?AutoId");
            MySqlParameter[] parms = { 
                                            MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) 
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 通过主键获取指定对象的信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetEmailConfig(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("Select * from  MisaZo_EmailConfig where [AutoId]=?AutoId");
            MySqlParameter[] prams ={
		                              MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId)};
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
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
            builder.Append("Select * From MisaZo_NavItems where [AutoId]=?AutoId");
            MySqlParameter[] prams =
            {
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,0,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 按AutoId查询一条
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetNavType(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("Select * From  MisaZo_NavType Where [AutoId]=?AutoId");
            MySqlParameter[] prams ={
                                      MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,0,AutoId)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 通过语言配置主键查询
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetLanguage(int AutoId)
        {
            builder=new StringBuilder();
            // IsOpen=1 is part of the lookup, so a closed language returns an empty result even
            // for a valid AutoId.
            builder.Append("select * from MisaZo_Language where IsOpen=1 and AutoId=?AutoId");
            MySqlParameter[] prams ={
                                      MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),prams);
        }

        /// <summary>
        /// 搜索Address列表
        /// </summary>
        /// <param name="al"></param>
        /// <returns></returns>
        public DataSet SearchAddressList(AddressList al)
        {
            builder = new StringBuilder();
            ArrayList prams = new ArrayList();
            // MemberId uses IsNullOrEmpty and AutoId uses 0 as unset. Both are exact matches, so
            // with neither set all addresses are paged.
            if (!string.IsNullOrEmpty(al.MemberId))
            {
                builder.Append(" and MemberId=?MemberId");
                prams.Add(
                    MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, al.MemberId));
            }
            if (al.AutoId != 0)
            {
                builder.Append(" and AutoId=?AutoId");
                prams.Add(
                    MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, al.AutoId));
            }
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(
                MySqlHelper.SqlBuilder("MisaZo_AddressList", al.ColumnList, builder.ToString(), al.PageSize, al.PageIndex, "[AutoId]")
                );
            MySqlParameter[] par = (MySqlParameter[])prams.ToArray(typeof(MySqlParameter));

            return
                MySqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(),par);
        }

        /// <summary>
        /// 得到某栏目及其所有子栏目的编号列表，如"3,5,6,9"
        /// </summary>
        public string GetSubCatList(int parentId)
        {
            // The list starts with parentId itself and a trailing comma, so the category is
            // included even when it has no children.
            StringBuilder strreturn = new StringBuilder();
            strreturn.Append(parentId.ToString() + ",");
            using (DataSet ds = GetAllCategory())
            {
                // When Util.CheckDataSet rejects the data set, only the starting id remains, and
                // the result is just parentId, for example '3'.
                if (Util.CheckDataSet(ds))
                {
                    // One read of all categories serves the whole recursion; DiGuiSubIdList
                    // filters that in-memory table instead of querying again at each level.
                    strreturn.Append(DiGuiSubIdList(parentId, ds, strreturn.ToString()));
                }
            }
            // Drops the last character, the trailing comma, so '3,5,6,9,' becomes '3,5,6,9'.
            return strreturn.ToString().Substring(0, strreturn.Length - 1);
        }

        /// <summary>
        /// 递归帮助类
        /// </summary>
        public string DiGuiSubIdList(int parentId, DataSet ds, string existingidlist)
        {
            StringBuilder subNodesIdList = new StringBuilder();
            // DataTable.Select with 'ParentId=n' finds the direct children in the table that
            // GetAllCategory filled.
            DataRow[] subNodes = ds.Tables[0].Select("ParentId=" + parentId.ToString());
            // All direct children are listed before any of their subtrees. For 3 with children 5
            // and 6, and 9 under 5, the call returns '5,6,9,'.
            for (int row = 0; row < subNodes.Length; row++)
            {
                subNodesIdList.Append(subNodes[row]["autoid"].ToString());
                subNodesIdList.Append(",");
            }
            for (int row = 0; row < subNodes.Length; row++)
            {
                // Each child's subtree is appended after the full list of direct children. Every
                // id is followed by a comma, which GetSubCatList trims once at the end.
                subNodesIdList.Append(DiGuiSubIdList(Util.ChangeStrToInt(subNodes[row]["autoid"].ToString()), ds, subNodesIdList.ToString()));
            }
            return subNodesIdList.ToString();
        }
    }
}
