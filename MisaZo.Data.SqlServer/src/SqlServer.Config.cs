/*
 * Stores and reads site configuration, gift products, error logs, login logs and departments in
 * SQL Server through the SqlServer partial class. Each method that touches the database builds its
 * SQL text in the instance field builder (searches also use sqlBuilder), creates parameters with
 * SqlHelper.MakeInParam, and passes both to a SqlHelper runner that returns either an affected-row
 * count or a DataSet. Listing and search methods do not write SELECT text themselves. They hand
 * SqlHelper.SqlBuilder a table name, the entity's ColumnList, PageSize and PageIndex, an optional
 * sort column and an optional string of " and ..." conditions. Search methods add a condition only
 * for properties that differ from an "unset" value (0, empty string, null or DateTime.MinValue),
 * and add its parameter at the same time. Every method reassigns the builder fields before use, so
 * no SQL text carries over between calls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    //SqlServer
    public partial class SqlServer : IDataProvider
    {
        /// <summary>
        /// 添加配置信息
        /// </summary>
        /// <returns>
        /// 受影响的行数
        /// </returns>
        public int AddConfig(Config c)
        {
               // Every column in this INSERT list needs a matching @ placeholder in the VALUES
               // part and an entry in the parameter array below, so adding a setting means editing
               // all three places. Languages is stored with the row, and EditConfig and
               // EditRegistrationAgreement later find rows by that column, so each language keeps
               // its settings in its own row.
               builder = new StringBuilder();
            builder.Append("INSERT INTO MisaZo_Config ( ");
            builder.Append("[siteName] ,[title] ,[keywords] ,[description] ,[SiteDomain] ,[Address] ,[Postcode] ,[Contact],");
            builder.Append("[OnlineChat] ,[companyName] ,[Tell] ,[Fax] ,[Email] ,");
            builder.Append("[CellPhone] ,[Logo] ,[UrlIconPicPath] ,[InnerStatisticNum] ,[OuterStatisticCode] ,[Notice] ,");
            builder.Append("[ClientCopyRight] ,[SitePollCode] ,[QQList] ,[MSNList] ,[ProNameLength] ,[CategoryNameLength] ,");
            builder.Append("[ProPageSize] ,[ProRowNum] ,[CatPageSize] ,[CatRowNum] ,[DefaultUILanguage] ,[MessageBottomCharNum] ,");
            builder.Append("[MessageFilteringWords] ,[CommentBottomCharNum] ,[CommentFilteringWords] ,[ShowingNewsNum] ,");
            builder.Append("[EqualRMBValPerPoint] ,[Languages],[NewsTitleNum],[BrandNameLength]) ");
            builder.Append("VALUES (@siteName,@title,@keywords,@description,@SiteDomain,@Address,@Postcode,@Contact,@OnlineChat,@companyName,");
            builder.Append("@Tell,@Fax,@Email,@CellPhone,@Logo,@UrlIconPicPath,@InnerStatisticNum,");
            builder.Append("@OuterStatisticCode,@Notice,@ClientCopyRight,@SitePollCode,@QQList,@MSNList,@ProNameLength,@CategoryNameLength,");
            builder.Append("@ProPageSize,@ProRowNum,@CatPageSize,@CatRowNum,@DefaultUILanguage,@MessageBottomCharNum,@MessageFilteringWords,");
            builder.Append("@CommentBottomCharNum,@CommentFilteringWords,@ShowingNewsNum,@EqualRMBValPerPoint,@Languages,@NewsTitleNum,@BrandNameLength)");

            // Each MakeInParam call gives name, SQL type, size and value. The string sizes set how
            // long each setting may be. Display counts such as page sizes, row numbers and name
            // lengths go in as SmallInt, so they must fit that type's range of -32768 to 32767.
            SqlParameter[] parameters = { 
                                          SqlHelper.MakeInParam("@SiteName",SqlDbType.VarChar,50,c.siteName),
                                          SqlHelper.MakeInParam("@Title",SqlDbType.VarChar,200,c.title),
                                          SqlHelper.MakeInParam("@KeyWords",SqlDbType.VarChar,300,c.keywords),
                                          SqlHelper.MakeInParam("@Description",SqlDbType.VarChar,300,c.description),
                                          SqlHelper.MakeInParam("@SiteDomain",SqlDbType.VarChar,100,c.SiteDomain),
                                          SqlHelper.MakeInParam("@Address",SqlDbType.VarChar,100,c.Address),
                                          SqlHelper.MakeInParam("@PostCode",SqlDbType.VarChar,10,c.Postcode),
                                          SqlHelper.MakeInParam("@Contact",SqlDbType.VarChar,20,c.Contact),
                                          SqlHelper.MakeInParam("@OnlineChat",SqlDbType.VarChar,200,c.OnlineChat),
                                          SqlHelper.MakeInParam("@companyName",SqlDbType.VarChar,50,c.companyName),
                                          SqlHelper.MakeInParam("@Tell",SqlDbType.VarChar,20,c.Tell),
                                          SqlHelper.MakeInParam("@Fax",SqlDbType.VarChar,20,c.Fax),
                                          SqlHelper.MakeInParam("@Email",SqlDbType.VarChar,20,c.Email),
                                          SqlHelper.MakeInParam("@CellPhone",SqlDbType.VarChar,20,c.CellPhone),
                                          SqlHelper.MakeInParam("@Logo",SqlDbType.VarChar,100,c.Logo),
                                          SqlHelper.MakeInParam("@UrlIconPicPath",SqlDbType.VarChar,100,c.UrlIconPicPath),
                                          SqlHelper.MakeInParam("@InnerStatisticNum",SqlDbType.VarChar,20,c.InnerStatisticNum),
                                          SqlHelper.MakeInParam("@OuterStatisticCode",SqlDbType.NText,80000,c.OuterStatisticCode),
                                          SqlHelper.MakeInParam("@Notice",SqlDbType.VarChar,100,c.Notice),
                                          SqlHelper.MakeInParam("@ClientCopyRight",SqlDbType.VarChar,50,c.ClientCopyRight),
                                          SqlHelper.MakeInParam("@SitePollCode",SqlDbType.VarChar,50,c.SitePollCode),
                                          SqlHelper.MakeInParam("@QQList",SqlDbType.VarChar,100,c.QQList),
                                          SqlHelper.MakeInParam("@MsnList",SqlDbType.VarChar,100,c.MSNList),
                                          SqlHelper.MakeInParam("@ProNameLength",SqlDbType.SmallInt,2,c.ProNameLength),
                                          SqlHelper.MakeInParam("@CategoryNamelength",SqlDbType.SmallInt,2,c.CategoryNameLength),
                                          SqlHelper.MakeInParam("@ProPageSize",SqlDbType.SmallInt,2,c.ProPageSize),
                                          SqlHelper.MakeInParam("@ProRowNum",SqlDbType.SmallInt,2,c.ProRowNum),
                                          SqlHelper.MakeInParam("@CatPageSize",SqlDbType.SmallInt,2,c.CatPageSize),
                                          SqlHelper.MakeInParam("@CatRowNum",SqlDbType.SmallInt,2,c.CatRowNum),
                                          SqlHelper.MakeInParam("@DefaultUILanguage",SqlDbType.VarChar,10,c.DefaultUILanguage),
                                          SqlHelper.MakeInParam("@MessageBottomCharNum",SqlDbType.SmallInt,2,c.MessageBottomCharNum),
                                          SqlHelper.MakeInParam("@MessageFilteringWords",SqlDbType.VarChar,100,c.MessageFilteringWords),
                                          SqlHelper.MakeInParam("@CommentBottomCharNum",SqlDbType.SmallInt,2,c.CommentBottomCharNum),
                                          SqlHelper.MakeInParam("@CommentFilteringWords",SqlDbType.VarChar,100,c.CommentFilteringWords),
                                          SqlHelper.MakeInParam("@ShowingNewsNum",SqlDbType.SmallInt,2,c.ShowingNewsNum),
                                          SqlHelper.MakeInParam("@EqualRMBValPerPoint",SqlDbType.Decimal,9,c.EqualRMBValPerPoint),
                                          SqlHelper.MakeInParam("@Languages",SqlDbType.VarChar,20,c.Languages),
                                          SqlHelper.MakeInParam("@NewsTitleNum",SqlDbType.SmallInt,2,c.NewsTitleNum),
                                          SqlHelper.MakeInParam("@BrandNameLength",SqlDbType.SmallInt,2,c.BrandNameLength)
                                      };
            // Returns the row count reported by SqlHelper, which is 1 when the single-row insert
            // succeeds.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 编辑配置信息
        /// </summary>
        /// <returns>
        /// 受影响的行数
        /// </returns>
        public int EditConfig(Config c)
        {
            // The shared builder field is replaced rather than cleared, so no text from an earlier
            // call ends up in this statement.
            builder = new System.Text.StringBuilder();
            builder.Append("update MisaZo_Config set ");
            builder.Append("[siteName]=@siteName,[title]=@title,[keywords]=@keywords,[description]=@description,");
            builder.Append("[SiteDomain]=@SiteDomain,[Address]=@Address,[Postcode]=@Postcode,[Contact]=@Contact,");
            builder.Append("[OnlineChat]=@OnlineChat,[companyName]=@companyName,[Tell]=@Tell,[Fax]=@Fax,");
            builder.Append("[Email]=@Email,");
            builder.Append("[CellPhone]=@CellPhone,[Logo]=@Logo,[UrlIconPicPath]=@UrlIconPicPath,");
            builder.Append("[InnerStatisticNum]=@InnerStatisticNum,[OuterStatisticCode]=@OuterStatisticCode,");
            builder.Append("[Notice]=@Notice,[ClientCopyRight]=@ClientCopyRight,[SitePollCode]=@SitePollCode,");
            builder.Append("[QQList]=@QQList,[MSNList]=@MSNList,[ProNameLength]=@ProNameLength,");
            builder.Append("[CategoryNameLength]=@CategoryNameLength,[ProPageSize]=@ProPageSize,");
            builder.Append("[ProRowNum]=@ProRowNum,[CatPageSize]=@CatPageSize,[CatRowNum]=@CatRowNum,");
            builder.Append("[DefaultUILanguage]=@DefaultUILanguage,[MessageBottomCharNum]=@MessageBottomCharNum,");
            builder.Append("[MessageFilteringWords]=@MessageFilteringWords,[CommentBottomCharNum]=@CommentBottomCharNum,");
            builder.Append("[CommentFilteringWords]=@CommentFilteringWords,[ShowingNewsNum]=@ShowingNewsNum,");
            // Languages is the key of this update. Every row whose Languages equals c.Languages
            // receives all the values above. If no row has that language, nothing changes and the
            // method returns 0, so a language with no settings must first be added through
            // AddConfig.
            builder.Append("[EqualRMBValPerPoint]=@EqualRMBValPerPoint,[NewsTitleNum]=@NewsTitleNum,[BrandNameLength]=@BrandNameLength where [Languages]=@Languages");

            // @Languages is bound last because it appears only in the WHERE clause and not in the
            // SET list. In this method keywords, description and Notice go as NVarChar, and Notice
            // may be up to 1000 characters, while AddConfig sends them as VarChar with Notice
            // capped at 100.
            SqlParameter[] parameters = { 
                                          SqlHelper.MakeInParam("@siteName",SqlDbType.VarChar,50,c.siteName),
                                          SqlHelper.MakeInParam("@title",SqlDbType.VarChar,200,c.title),
                                          SqlHelper.MakeInParam("@keywords",SqlDbType.NVarChar,300,c.keywords),
                                          SqlHelper.MakeInParam("@description",SqlDbType.NVarChar,300,c.description),
                                          SqlHelper.MakeInParam("@SiteDomain",SqlDbType.VarChar,100,c.SiteDomain),
                                          SqlHelper.MakeInParam("@Address",SqlDbType.VarChar,100,c.Address),
                                          SqlHelper.MakeInParam("@Postcode",SqlDbType.VarChar,10,c.Postcode),
                                          SqlHelper.MakeInParam("@Contact",SqlDbType.VarChar,20,c.Contact),
                                          SqlHelper.MakeInParam("@OnlineChat",SqlDbType.VarChar,200,c.OnlineChat),
                                          SqlHelper.MakeInParam("@companyName",SqlDbType.VarChar,50,c.companyName),
                                          SqlHelper.MakeInParam("@Tell",SqlDbType.VarChar,20,c.Tell),
                                          SqlHelper.MakeInParam("@Fax",SqlDbType.VarChar,20,c.Fax),
                                          SqlHelper.MakeInParam("@Email",SqlDbType.VarChar,20,c.Email),
                                          SqlHelper.MakeInParam("@CellPhone",SqlDbType.VarChar,20,c.CellPhone),
                                          SqlHelper.MakeInParam("@Logo",SqlDbType.VarChar,100,c.Logo),
                                          SqlHelper.MakeInParam("@UrlIconPicPath",SqlDbType.VarChar,100,c.UrlIconPicPath),
                                          SqlHelper.MakeInParam("@InnerStatisticNum",SqlDbType.VarChar,20,c.InnerStatisticNum),
                                          SqlHelper.MakeInParam("@OuterStatisticCode",SqlDbType.NText,80000,c.OuterStatisticCode),
                                          SqlHelper.MakeInParam("@Notice",SqlDbType.NVarChar,1000,c.Notice),
                                          SqlHelper.MakeInParam("@ClientCopyRight",SqlDbType.VarChar,50,c.ClientCopyRight),
                                          SqlHelper.MakeInParam("@SitePollCode",SqlDbType.VarChar,50,c.SitePollCode),
                                          SqlHelper.MakeInParam("@QQList",SqlDbType.VarChar,100,c.QQList),
                                          SqlHelper.MakeInParam("@MSNList",SqlDbType.VarChar,100,c.MSNList),
                                          SqlHelper.MakeInParam("@ProNameLength",SqlDbType.SmallInt,2,c.ProNameLength),
                                          SqlHelper.MakeInParam("@CategoryNamelength",SqlDbType.SmallInt,2,c.CategoryNameLength),
                                          SqlHelper.MakeInParam("@ProPageSize",SqlDbType.SmallInt,2,c.ProPageSize),
                                          SqlHelper.MakeInParam("@ProRowNum",SqlDbType.SmallInt,2,c.ProRowNum),
                                          SqlHelper.MakeInParam("@CatPageSize",SqlDbType.SmallInt,2,c.CatPageSize),
                                          SqlHelper.MakeInParam("@CatRowNum",SqlDbType.SmallInt,2,c.CatRowNum),
                                          SqlHelper.MakeInParam("@DefaultUILanguage",SqlDbType.VarChar,10,c.DefaultUILanguage),
                                          SqlHelper.MakeInParam("@MessageBottomCharNum",SqlDbType.SmallInt,2,c.MessageBottomCharNum),
                                          SqlHelper.MakeInParam("@MessageFilteringWords",SqlDbType.VarChar,100,c.MessageFilteringWords),
                                          SqlHelper.MakeInParam("@CommentBottomCharNum",SqlDbType.SmallInt,2,c.CommentBottomCharNum),
                                          SqlHelper.MakeInParam("@CommentFilteringWords",SqlDbType.VarChar,100,c.CommentFilteringWords),
                                          SqlHelper.MakeInParam("@ShowingNewsNum",SqlDbType.SmallInt,2,c.ShowingNewsNum),
                                          SqlHelper.MakeInParam("@EqualRMBValPerPoint",SqlDbType.Decimal,0,c.EqualRMBValPerPoint),
                                          SqlHelper.MakeInParam("@NewsTitleNum",SqlDbType.SmallInt,2,c.NewsTitleNum),
                                          SqlHelper.MakeInParam("@BrandNameLength",SqlDbType.SmallInt,2,c.BrandNameLength),
                                          SqlHelper.MakeInParam("@Languages",SqlDbType.VarChar,20,c.Languages)
                                      };

            // A result of 0 tells the caller that no configuration row exists for c.Languages. A
            // result above 1 means several rows share that language and all were overwritten.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        
        }

        /// <summary>
        ///获取商店配置信息
        /// </summary>
        /// <param name="c">商店配置实体对象</param>
        /// <returns>
        /// 包含指定列名的商店配置信息
        /// </returns>
        public DataSet GetConfig(Config c)
        {
            builder = new StringBuilder();
            // No condition and no sort column are given. The configuration table is therefore
            // shaped only by c.ColumnList and paged by c.PageSize and c.PageIndex.
            builder.Append(SqlHelper.SqlBuilder(
                "MisaZo_Config",//要搜索的表名
                c.ColumnList,
                null,
                c.PageSize,
                c.PageIndex,
                null
                ));

            // The parameterless runner fits here because the generated text contains no
            // placeholders.
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        ///删除商店配置信息
        /// </summary>
        /// <param name="c">用来删除商店配置的实体对象</param>
        /// <returns>
        /// 受影响的行数
        /// </returns>
        public int DelConfig(Config c)
        { return 0; }

        /// <summary>
        /// 修改注册协议
        /// </summary>
        /// <param name="Text">注册协议文本</param>
        /// <param name="Languages">语言环境</param>
        public int EditRegistrationAgreement(string Text, string Languages)
        {
            builder = new StringBuilder();
            // Only the RegistrationAgreement column changes. Every row with the given Languages
            // receives the same text, and the other settings in those rows are left as they were.
            builder.Append("update MisaZo_Config set RegistrationAgreement = @Text where Languages=@Languages");
            // The size of the NText parameter is taken from Text.Length, so Text must not be null.
            // A null Text throws before any SQL is sent, and an empty string gives a size of 0.
            SqlParameter[] parameters = { 
                                          SqlHelper.MakeInParam("@Text",SqlDbType.NText,Text.Length,Text),
                                          SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,Languages)
                                           };
            // Returns the number of configuration rows updated. It is 0 when no row exists for
            // Languages.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 查询赠品
        /// </summary>
        /// <param name="p">产品实体对象</param>
        /// <returns>包含指定列的产品信息</returns>
        public DataSet GetGift(Product p)
        {
            builder = new StringBuilder();
            // The gift filter is a fixed condition fragment, and results are ordered by
            // [SortingValue] and paged with p.PageSize and p.PageIndex. No other property of p
            // filters anything here; SearchGift is the variant that reads them.
            builder.Append(SqlHelper.SqlBuilder(
                "MisaZo_Product",//要搜索的表名
                p.ColumnList,
                " and [IsGift]=@IsGift",
                p.PageSize,
                p.PageIndex,
                "[SortingValue]"
                ));

            // @IsGift is always true, so only products flagged as gifts come back.
            SqlParameter[] parameters = { 
                                         SqlHelper.MakeInParam("@IsGift",SqlDbType.Bit,2,true)
                                         };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 查询赠品
        /// </summary>
        /// <param name="p">产品实体对象（属性值将作为查询条件）</param>
        /// <returns>包含指定列的产品信息</returns>
        public DataSet SearchGift(Product p)
        {
            // builder collects the condition fragment and sqlBuilder the final statement. Both
            // start empty, so conditions from a previous search are never reused.
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();

            // Each if-block below appends a fragment and its parameter together. That keeps every
            // placeholder in the text paired with exactly one bound value.
            ArrayList pms = new ArrayList();//参数容器..

            // For the numeric ids, 0 means "no filter". Any other AutoId restricts the result to
            // products with that id.
            if (p.AutoId != 0)
            {
                builder.Append(" and [AutoId]=@AutoId");
                pms.Add(SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, p.AutoId));
            }

            if (p.ProCode != "")
            {
                // The LIKE pattern is assembled inside SQL from the parameter, so the search text
                // is never pasted into the statement. For ProCode "AB" the pattern becomes '%AB%'
                // and matches every code containing AB. An empty ProCode skips this filter.
                builder.Append(" and [ProCode] like '%'+@ProCode+'%'");//模糊查询
                pms.Add(SqlHelper.MakeInParam("@ProCode", SqlDbType.NVarChar, 50, p.ProCode));
            }
            // ParentId and BrandId work like AutoId: they are compared exactly, and 0 means the
            // filter is not used.
            if (p.ParentId != 0)
            {
                builder.Append(" and [ParentId] = @ParentId");
                pms.Add(SqlHelper.MakeInParam("@ParentId", SqlDbType.Int, 4, p.ParentId));
            }
            if (p.BrandId != 0)
            {
                builder.Append(" and [BrandId] = @BrandId");
                pms.Add(SqlHelper.MakeInParam("@BrandId", SqlDbType.Int, 4, p.BrandId));
            }
            if (p.ProName != "")
            {
                builder.Append(" and [ProName] like '%'+@ProName+'%'");//模糊查询
                pms.Add(SqlHelper.MakeInParam("@ProName", SqlDbType.NVarChar, 50, p.ProName));
            }
            // Description is matched the same way as ProCode and ProName. The parameter size is
            // 50, like the other text filters in this method.
            if (p.Description != "")
            {
                builder.Append(" and [Description] like '%'+@Description+'%'");//模糊查询
                pms.Add(SqlHelper.MakeInParam("@Description", SqlDbType.NVarChar, 50, p.Description));
            }
            // A null IsPublished leaves publication state unfiltered, and true or false restricts
            // results to that flag. IsHot below follows the same rule.
            if (p.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=@IsPublished");
                pms.Add(SqlHelper.MakeInParam("@IsPublished", SqlDbType.Bit, 2, p.IsPublished));
            }
            if (p.IsHot != null)
            {
                builder.Append(" and [IsHot]=@IsHot");
                pms.Add(SqlHelper.MakeInParam("@IsHot", SqlDbType.Bit, 2, p.IsHot));
            }
            // DateTime.MinValue means no date filter. Otherwise the window runs from the given
            // value to exactly one day later. A value at midnight therefore matches that whole
            // calendar day, while a value of 15:30 matches from 15:30 that day until 15:30 the
            // next.
            if (p.AddingTime != DateTime.MinValue)
            {
                builder.Append(" and [AddingTime]>=@AddingTime and [AddingTime]<dateadd(day,1,@AddingTime)");
                // SmallDateTime keeps minutes only, so the seconds in p.AddingTime are rounded
                // before the comparison is made.
                pms.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 8, p.AddingTime));
            }

            // The gift condition is added unconditionally and last. Even when p sets no filters,
            // the condition string is never empty and non-gift products never appear.
            builder.Append(" and [IsGift]=@IsGift");
                pms.Add(SqlHelper.MakeInParam("@IsGift", SqlDbType.Bit, 2,true));


            // The assembled fragment goes to SqlHelper.SqlBuilder with ColumnList, the paging
            // values and the [SortingValue] sort, so results are ordered the same way as in
            // GetGift.
            sqlBuilder.Append(SqlHelper.SqlBuilder(
                "MisaZo_Product",//要搜索的表名
                p.ColumnList,
                builder.ToString(),
                p.PageSize,
                p.PageIndex,
                "[SortingValue]"
                ));
            // ToArray(typeof(SqlParameter)) turns the untyped ArrayList into a typed array. Every
            // element was produced by MakeInParam, so the cast holds. The runner binds parameters
            // by name, so their order does not matter.
            SqlParameter[] parameters = (SqlParameter[])pms.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }
        /// <summary>
        /// 添加错误日志
        /// </summary>
        /// <param name="el">错误日志实体对象</param>
        /// <returns>受影响的行数</returns>
        public int AddErrorLog(ErrorLog el)
        {
            builder = new StringBuilder();
            // No time column is written here, whereas AddLoginLog sends DateTime.Now for its own
            // time column.
            builder.Append("insert into MisaZo_ErrorLog([ErrorInfo],[ErrorPageUrl],[ErrorIP],[Languages]) values(@ErrorInfo,@ErrorPageUrl,@ErrorIP,@Languages)");
            // The error text goes as NText. The page URL, IP and language go as NVarChar with the
            // sizes shown.
            SqlParameter[] parameters = { 
                                      SqlHelper.MakeInParam("@ErrorInfo",SqlDbType.NText,2000,el.ErrorInfo),
                                      SqlHelper.MakeInParam("@ErrorPageUrl",SqlDbType.NVarChar,200,el.ErrorPageUrl),
                                      SqlHelper.MakeInParam("@ErrorIP",SqlDbType.NVarChar,50,el.ErrorIP),
                                      SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,el.Languages)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除错误日志
        /// </summary>
        /// <param name="AutoId">错误日志记录编号</param>
        /// <returns>受影响的行数</returns>
        public int DelErrorLog(int AutoId)
        {
            builder = new StringBuilder();
            // Removes the error-log row with the given AutoId. It returns 0 when no row has that
            // id, and repeating the call after a successful delete also returns 0.
            builder.Append("delete from MisaZo_ErrorLog where [AutoId]=@AutoId");
            SqlParameter[] parameters = { 
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取指定错误日志记录
        /// </summary>
        /// <param name="AutoId">错误日志编号</param>
        /// <returns>错误日志数据集</returns>
        public DataSet GetErrorLog(int AutoId)
        {
            builder = new StringBuilder();
            // Selects every column of the matching row. An unknown AutoId yields no rows rather
            // than an exception.
            builder.Append("Select * from MisaZo_ErrorLog where [AutoId]=@AutoId");
            SqlParameter[] parameters = { 
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// Pages through the whole error log using el.ColumnList, el.PageSize and el.PageIndex,
        /// with no filter and [AutoId] as the sort column. The overload above fetches a single
        /// record by id instead.
        /// </summary>
        public DataSet GetErrorLog(ErrorLog el)
        {
            builder = new StringBuilder();
            builder.Append(SqlHelper.SqlBuilder(
                "MisaZo_ErrorLog",//要搜索的表名
                el.ColumnList,
                null,
                el.PageSize,
                el.PageIndex,
                "[AutoId]"//按aotuid递减排序
                ));

            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// Builds a filtered, paged error-log query from whichever of ErrorInfo, OcceringTime and
        /// ErrorPageUrl are set on el. Empty strings and DateTime.MinValue count as "not set". If
        /// none are set, SqlBuilder receives an empty condition string and the parameter array has
        /// no elements.
        /// </summary>
        public DataSet SearchErrorLog(ErrorLog el)
        {
            builder = new StringBuilder();
            ArrayList pms = new ArrayList();//参数容器..
            if (el.ErrorInfo != "")
            {
                builder.Append(" and [ErrorInfo] like '%'+@ErrorInfo+'%'");//模糊查询
                pms.Add(SqlHelper.MakeInParam("@ErrorInfo", SqlDbType.NVarChar, 50, el.ErrorInfo));
            }
            // This uses the same one-day window as SearchGift. The given time is the inclusive
            // start, and dateadd adds 24 hours to make the exclusive end.
            if (el.OcceringTime != DateTime.MinValue)
            {
                builder.Append(" and [OcceringTime]>=@OcceringTime and [OcceringTime]<dateadd(day,1,@OcceringTime)");
                pms.Add(SqlHelper.MakeInParam("@OcceringTime", SqlDbType.SmallDateTime, 8, el.OcceringTime));
            }
            if (el.ErrorPageUrl != "")
            {
                // ErrorPageUrl is a substring match like ErrorInfo, but its parameter allows 200
                // characters instead of 50.
                builder.Append(" and [ErrorPageUrl] like '%'+@ErrorPageUrl+'%'");
                pms.Add(SqlHelper.MakeInParam("@ErrorPageUrl", SqlDbType.NVarChar, 200, el.ErrorPageUrl));
            }


            // The parameters are fixed into an array before the statement text is built. That is
            // fine because the SQL refers to them only by name.
            SqlParameter[] parameters = (SqlParameter[])pms.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(SqlHelper.SqlBuilder(
                "MisaZo_ErrorLog",//要搜索的表名
                el.ColumnList,
                builder.ToString(),
                el.PageSize,
                el.PageIndex,
                "[AutoId]"//按aotuid递减排序
                ));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters); 
        }

        /// <summary>
        ///添加登陆日志
        /// </summary>
        /// <param name="ll">
        /// 登陆日志实体对象
        /// </param>
        /// <returns>
        /// 受影响的行数
        /// </returns>
        public int AddLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            // The column list and the VALUES list must stay in the same order, since values are
            // matched to columns by position.
            builder.Append("insert into MisaZo_LoginLog([AccountId],[LogIp],[LogResult],[IsMember],[OccuringTime],[Remarks],[Languages])");
            builder.Append("values(@AccountId,@LogIp,@LogResult,@IsMember,@OccuringTime,@Remarks,@Languages)");
            // @OccuringTime is bound to DateTime.Now, the web server's local clock, so any
            // OccuringTime set on ll is ignored here, and SmallDateTime rounds it to the minute.
            // IsMember is sent as Int with size 1, while SearchLoginLog compares it as Bit.
            SqlParameter[] parameters = { 
                                      SqlHelper.MakeInParam("@AccountId",SqlDbType.NVarChar,50,ll.AccountId),
                                      SqlHelper.MakeInParam("@LogIp",SqlDbType.NVarChar,50,ll.LogIp),
                                      SqlHelper.MakeInParam("@LogResult",SqlDbType.NVarChar,50,ll.LogResult),
                                      SqlHelper.MakeInParam("@IsMember",SqlDbType.Int,1,ll.IsMember),
                                      SqlHelper.MakeInParam("@OccuringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                      SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,ll.Remarks),
                                      SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,ll.Languages)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        ///删除一条指定的登陆日志
        /// </summary>
        /// <param name="ll">包含自动编号属性的登陆日志实体对象AutoId</param>
        /// <returns>
        /// 受影响的行数
        /// </returns>
        public int DelLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            // Only ll.AutoId is read; no other property of ll affects which row is deleted.
            builder.Append("delete from MisaZo_LoginLog where [AutoId]=@AutoId");
            SqlParameter[] parameters = { 
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,ll.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parameters);
        }

        /// <summary>
        ///获取一条指定的登陆日志
        /// </summary>
        /// <param name="AutoId">登陆日志编号</param>
        /// <returns>包含指定字段的登陆日志数据集</returns>
        public DataSet GetLoginLog(int AutoId)
        {
            builder = new StringBuilder();
            // This is a single-record lookup by AutoId. An unknown id gives no rows.
            builder.Append("select * from MisaZo_LoginLog where [AutoId]=@AutoId");
            SqlParameter[] parameters = { 
                                      SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters); 
       
        }
        /// <summary>
        /// 获取登陆日志
        /// </summary>
        /// <param name="ll">登陆日志实体对象</param>
        /// <returns>包含指定字段的登陆日志数据集</returns>
        public DataSet GetLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            // Lists login logs page by page without any filter, using ll.ColumnList and the paging
            // values, with [AutoId] as the sort column.
            builder.Append(SqlHelper.SqlBuilder(
                "MisaZo_LoginLog",//要搜索的表名
                ll.ColumnList,
                null,
                ll.PageSize,
                ll.PageIndex,
                "[AutoId]"//按aotuid递减排序
                ));

            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 搜索登陆日志
        /// </summary>
        /// <param name="ll">登陆日志实体对象</param>
        /// <returns>包含指定字段的登陆日志数据集</returns>
        public DataSet SearchLoginLog(LoginLog ll)
        {
            builder = new StringBuilder();
            ArrayList pms = new ArrayList();//参数容器..
            // Unlike the other searches, AccountId is tested against null rather than the empty
            // string. An empty AccountId therefore still adds the condition, and '%'+''+'%'
            // becomes '%%', which matches every non-null AccountId.
            if (ll.AccountId != null)
            {
                builder.Append(" and [AccountId] like '%'+@AccountId+'%'");//模糊查询
                pms.Add(SqlHelper.MakeInParam("@AccountId", SqlDbType.NVarChar, 50, ll.AccountId));
            }
            // When OccuringTime is set, this is the same 24-hour window used for the other date
            // filters, starting at the given time.
            if (ll.OccuringTime != DateTime.MinValue) 
            { 
                builder.Append(" and [OccuringTime]>=@OccuringTime and [OccuringTime]<dateadd(day,1,@OccuringTime)");
                pms.Add(SqlHelper.MakeInParam("@OccuringTime", SqlDbType.SmallDateTime, 8, ll.OccuringTime));
            }
            // A null IsMember skips the filter. Any other value is sent as Bit and compared
            // exactly.
            if (ll.IsMember != null)
            {
                builder.Append(" and [IsMember]=@IsMember");
                pms.Add(SqlHelper.MakeInParam("@IsMember", SqlDbType.Bit, 2, ll.IsMember));
            }
            // If none of the three filters is set, the array is empty and the fragment string is
            // empty.
            SqlParameter[] parameters = (SqlParameter[])pms.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(SqlHelper.SqlBuilder(
                "MisaZo_LoginLog",//要搜索的表名
                ll.ColumnList,
                builder.ToString(),
                ll.PageSize,
                ll.PageIndex,
                "[AutoId]"//按aotuid递减排序
                ));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }

        /// <summary>
        /// 插入行政部门信息
        /// </summary>
        /// <param name="d">行政部门实体对象</param>
        /// <returns>受影响的行数</returns>
        public int AddDepartment(Department d)
        {
            builder = new StringBuilder();
            // ParentDepId, ParentIdList, RightsList and Remarks are stored as given; nothing here
            // checks that the parent department exists.
            builder.Append("insert into MisaZo_Department([DepName],[ParentDepId],[ParentIdList],[RightsList],[Remarks],[Languages]) values(@DepName,@ParentDepId,@ParentIdList,@RightsList,@Remarks,@Languages)");
            // Languages comes from MisaZoCookie.ReadMemberLanguage() rather than from a property
            // of d. The department is tagged with whatever language that call returns at insert
            // time. RightsList is sent as NText, while the other text fields are NVarChar.
            SqlParameter[] parameters = { 
                                      SqlHelper.MakeInParam("@DepName", SqlDbType.NVarChar, 50, d.DepName),
                                      SqlHelper.MakeInParam("@ParentDepId", SqlDbType.Int, 4, d.ParentDepId),
                                      SqlHelper.MakeInParam("@ParentIdList", SqlDbType.NVarChar, 200, d.ParentIdList),
                                      SqlHelper.MakeInParam("@RightsList", SqlDbType.NText, 80000, d.RightsList),
                                      SqlHelper.MakeInParam("@Remarks", SqlDbType.NVarChar, 200, d.Remarks),
                                      SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,MisaZoCookie.ReadMemberLanguage())
                                  };
            // Returns the affected row count, which is 1 when the department row is inserted.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

    }
}
