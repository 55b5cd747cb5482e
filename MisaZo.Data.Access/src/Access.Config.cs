/*
 * Reads and writes help items, promotional activities, per-language site configuration and gift
 * products in an Access database over OLE DB. Each method builds its SQL text in the builder
 * field, and also in sqlBuilder for paged searches. It pairs that text with OleDbParameter objects
 * from AccessHelper.MakeInParam and hands both to an AccessHelper runner, which returns a DataSet,
 * a first cell value or an affected-row count. Paged lists pass a table, column list, optional
 * condition fragment, page size, page index and sort column to AccessHelper.SqlBuilder. Search
 * methods add a condition only for criteria that differ from their "unset" value.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Entity;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace MisaZo.Data
{
    public partial class Access:IDataProvider
    {
        #region 帮助信息
        /// <summary>
        /// 取得帮助信息列表
        /// <param name="hi">帮助信息实体类</param>
        /// </summary>
        public DataSet GetHelpItems(HelpItems hi)
        {
            // builder collects only the extra condition text here, and sqlBuilder receives the
            // finished paged statement. Both fields are replaced with fresh instances at the start
            // of the call, so text appended by an earlier method never reaches this query.
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            // Conditions and parameters are added together. OLE DB binds parameters by position,
            // not by name, so the order of pArray must match the order in which the placeholders
            // appear in the final SQL.
            System.Collections.ArrayList pArray = new System.Collections.ArrayList();
            // A typeID of 0 means no type filter, so help items of every type are listed. Any
            // other value restricts the page to that type.
            if (hi.typeID != 0)
            {
                builder.Append(" and [typeId]=@typeId");
                pArray.Add(AccessHelper.MakeInParam("@typeId", OleDbType.Integer, 4, hi.typeID));
            }

            // Each fragment starts with " and ", so SqlBuilder receives either an empty string or
            // a chain of extra conditions. Rows come back paged by PageSize and PageIndex and
            // ordered on [AutoId].
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_HelpItems", hi.ColumnList, builder.ToString(), hi.PageSize, hi.PageIndex, "[AutoId]"));
            // An empty list converts to a zero-length array, which is what the runner receives
            // when no filter applies.
            OleDbParameter[] parameters = (OleDbParameter[])pArray.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }
        /// <summary>
        /// 获取帮助类型名
        /// </summary>
        /// <param name="typeId">帮助分类编号</param>
        /// <returns>帮助类型名</returns>
        public string GetTypeName(int typeId)
        {
            builder = new StringBuilder();
            builder.Append("select [typename] from MisaZo_HelpType where [autoid]= @autoid");
            OleDbParameter[] parameters = new OleDbParameter[] {
				AccessHelper.MakeInParam("@autoid",OleDbType.Integer,4,typeId)};
            // Only the first cell is read. A null result becomes string.Empty below, so callers
            // get an empty name rather than null.
            object typeName = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            if (typeName != null)
            {
                return typeName.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 搜索帮助信息
        /// <param name="hi">帮助信息实体类</param>
        /// </summary>
        public DataSet SearchHelpItems(HelpItems hi)
        {
            return null;
        }
        #endregion

        #region 促销活动

        /// <summary>
        /// 添加促销活动
        /// </summary>
        /// <param name="a">促销活动实体类</param>
        /// <returns>是否成功</returns>
        public int AddActivity(Activity a)
        {
            builder = new StringBuilder();
            // Languages is written on insert but is absent from EditActivity's SET list, so an
            // activity keeps the language it was created with. The method returns the affected-row
            // count, so 1 means the row was inserted.
            builder.Append("insert into MisaZo_Activity([Content],[StartTime],[EndTime],[Remarks],[BottomConsumeCost],[Languages],[Title])" +
				"values(@Content,@StartTime,@EndTime,@Remarks,@BottomConsumeCost,@Languages,@Title)");
            OleDbParameter[] parameters = new OleDbParameter[]{
				  AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,80000,a.Content),
				  AccessHelper.MakeInParam("@StartTime",OleDbType.Date,4,a.StartTime),
				  AccessHelper.MakeInParam("@EndTime",OleDbType.Date,4,a.EndTime),
				  AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,a.Remarks),
				  AccessHelper.MakeInParam("@BottomConsumeCost",OleDbType.Currency,8,a.BottomConsumeCost),
                  AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,a.Languages),
                  AccessHelper.MakeInParam("@Title",OleDbType.VarChar,100,a.Title)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(
                builder.ToString(), parameters);
        }

        /// <summary>
        /// 修改促销活动
        /// </summary>
        /// <param name="a">促销活动实体类</param>
        /// <returns>是否成功</returns>
        public int EditActivity(Activity a)
        {
            builder = new StringBuilder();
			// Rows are matched only by [AutoId], so a return of 0 means no activity had that id.
			// Every listed column is overwritten, so callers must pass the full entity, not just
			// the fields that changed.
			builder.Append("update MisaZo_Activity Set [Content]=@Content,[StartTime]=@StartTime,[EndTime]=@EndTime,[Remarks]=@Remarks," +
                "[BottomConsumeCost]=@BottomConsumeCost,[Title]=@Title where [AutoId]=@AutoId");
            // @AutoId is last because its placeholder is last in the statement. With positional
            // binding, moving it would bind the id to a SET column and the WHERE clause to Title.
            OleDbParameter[] parameters = new OleDbParameter[]{
				  AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,0,a.Content),
				  AccessHelper.MakeInParam("@StartTime",OleDbType.Date,0,a.StartTime),
				  AccessHelper.MakeInParam("@EndTime",OleDbType.Date,0,a.EndTime),
				  AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,a.Remarks),
				  AccessHelper.MakeInParam("@BottomConsumeCost",OleDbType.Currency,0,a.BottomConsumeCost),
                    AccessHelper.MakeInParam("@Title",OleDbType.VarChar,100,a.Title),
                    AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,a.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(
                builder.ToString(), parameters);
        }
        /// <summary>
        /// 删除促销活动
        /// </summary>
        /// <param name="a">促销活动实体类</param>
        /// <returns>是否成功</returns>
        public int DelActivity(Activity a)
        {
            builder = new StringBuilder();
            // Only AutoId is read from the entity. The count of deleted rows is returned, so 0
            // means nothing matched.
            builder.Append("delete from MisaZo_Activity where [AutoId]=@AutoId");
            OleDbParameter[] parameters = new OleDbParameter[]{
                  AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,
                        a.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(
                builder.ToString(),
                parameters);
        }

        /// <summary>
        /// 获取单条促销活动信息
        /// </summary>
        /// <param name="AutoId">促销活动编号</param>
        /// <returns>促销活动信息</returns>
        public DataSet GetActivity(int AutoId)
        {
            builder = new StringBuilder();
			// Overload keyed by a plain id that returns every column of the matching row, unlike
			// the paged overload below, which takes the entity and its ColumnList.
			builder.Append("select * from MisaZo_Activity where [AutoId]=@AutoId");
            OleDbParameter[] parameters = new OleDbParameter[] {
				AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 取得促销活动信息
        /// </summary>
        /// <param name="a">促销活动实体类</param>
        /// <returns>促销活动集</returns>
        public DataSet GetActivity(Activity a)
        {
            builder = new StringBuilder();
			// The condition is null, so this pages through all activities ordered on [AutoId]. No
			// placeholders exist, so the parameterless runner is used.
			builder.Append(AccessHelper.SqlBuilder("MisaZo_Activity", a.ColumnList, null, a.PageSize, a.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 获取有效的促销一条数据
        /// </summary>
        public DataSet GetAvailableActivity(Activity a)
        {
            builder = new StringBuilder();
            // Filters only on [Languages] and returns at most one row through top 1. StartTime and
            // EndTime are not part of the condition.
            builder.Append("Select top 1 * From MisaZo_Activity Where [Languages]=@Languages");
            OleDbParameter[] parameters = new OleDbParameter[] {
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,a.Languages)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 搜索促销活动信息
        /// </summary>
        /// <param name="a">促销活动实体类</param>
        /// <returns>记录集</returns>
        public DataSet SearchActivity(Activity a)
        {
            builder = new StringBuilder();
            System.Collections.ArrayList pArray = new System.Collections.ArrayList();
            // An empty Title means no title filter. Otherwise the '%' wildcards are joined in SQL
            // around the parameter, so the parameter carries the raw text and matches it anywhere
            // in [Title].
            if (a.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                pArray.Add(AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 50, a.Title));
            }
            // DateTime.MinValue marks an unset start time. The window is StartTime up to but not
            // including StartTime plus one day. For example, a value at midnight of some day D
            // matches activities starting from D 00:00 through D 23:59:59, but not one starting at
            // the next midnight.
            if (!a.StartTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [StartTime] >=@StartTime and [StartTime]<dateadd(\"d\",1,@StartTimeNext)");
                pArray.Add(AccessHelper.MakeInParam("@StartTime", OleDbType.Date, 8, a.StartTime));
                // The same value is bound twice because each placeholder occurrence takes its own
                // positional parameter. Dropping @StartTimeNext would shift every later parameter
                // by one slot.
                pArray.Add(AccessHelper.MakeInParam("@StartTimeNext", OleDbType.Date, 8, a.StartTime));
            }
            if (!a.EndTime.Equals(DateTime.MinValue))
            {
                // This mirrors the start filter: the window is after EndTime minus one day, up to
                // and including EndTime. A midnight value therefore matches activities ending in
                // the 24 hours up to that instant, including exactly at it.
                builder.Append(" and [EndTime] <=@EndTime and [EndTime]>dateadd(\"d\",-1,@EndTimePrev)");
                pArray.Add(AccessHelper.MakeInParam("@EndTime", OleDbType.Date, 8, a.EndTime));
                // As with the start window, @EndTime and @EndTimePrev carry the same value, one
                // for each placeholder, in the order they appear in the fragment.
                pArray.Add(AccessHelper.MakeInParam("@EndTimePrev", OleDbType.Date, 8, a.EndTime));
            }
            // -0.01M is the sentinel for no cost filter. Any other value, including 0, must equal
            // [BottomConsumeCost] exactly.
            if (a.BottomConsumeCost != -0.01M)
            {
                builder.Append(" and [BottomConsumeCost] =@BottomConsumeCost");
                pArray.Add(AccessHelper.MakeInParam("@BottomConsumeCost", OleDbType.Decimal, 4, a.BottomConsumeCost));
            }
            // The parameter array is built from pArray in insertion order, which matches the order
            // of the condition fragments appended above.
            OleDbParameter[] parameters = (OleDbParameter[])pArray.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            // Unlike the other paged queries in this class, search results are ordered on
            // [SortingName].
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Activity", a.ColumnList, builder.ToString(), a.PageSize, a.PageIndex, "[SortingName]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }
        #endregion

        #region ipShop系统配置
        /// <summary>
        /// 添加ipShop系统配置
        /// </summary>
        /// <param name="c">ipshop系统配置实体类</param>
        /// <returns>是否成功</returns>
        public int AddConfig(Config c)
        {
            // Inserts one configuration row carrying the Languages value, alongside all display,
            // contact and layout settings. RegistrationAgreement is not in this column list and is
            // set only through EditRegistrationAgreement.
            builder = new StringBuilder();
            builder.Append("INSERT INTO MisaZo_Config ( ");
            builder.Append("[siteName] ,[title] ,[keywords] ,[description] ,[SiteDomain] ,[Address] ,[Postcode] ,[Contact],");
            builder.Append("[OnlineChat] ,[companyName] ,[Tell] ,[Fax] ,[Email] ,");
            builder.Append("[CellPhone] ,[Logo] ,[UrlIconPicPath] ,[InnerStatisticNum] ,[OuterStatisticCode] ,[Notice] ,");
            builder.Append("[ClientCopyRight] ,[SitePollCode] ,[QQList] ,[MSNList] ,[ProNameLength] ,[CategoryNameLength] ,");
            builder.Append("[ProPageSize] ,[ProRowNum] ,[CatPageSize] ,[CatRowNum] ,[DefaultUILanguage] ,[MessageBottomCharNum] ,");
            builder.Append("[MessageFilteringWords] ,[CommentBottomCharNum] ,[CommentFilteringWords] ,[ShowingNewsNum] ,");
            builder.Append("[EqualRMBValPerPoint] ,[Languages],[NewsTitleNum],[BrandNameLength] ) ");
            builder.Append("VALUES (@siteName,@title,@keywords,@description,@SiteDomain,@Address,@Postcode,@Contact,@OnlineChat,@companyName,");
            builder.Append("@Tell,@Fax,@Email,@CellPhone,@Logo,@UrlIconPicPath,@InnerStatisticNum,");
            builder.Append("@OuterStatisticCode,@Notice,@ClientCopyRight,@SitePollCode,@QQList,@MSNList,@ProNameLength,@CategoryNameLength,");
            builder.Append("@ProPageSize,@ProRowNum,@CatPageSize,@CatRowNum,@DefaultUILanguage,@MessageBottomCharNum,@MessageFilteringWords,");
            builder.Append("@CommentBottomCharNum,@CommentFilteringWords,@ShowingNewsNum,@EqualRMBValPerPoint,@Languages,@NewsTitleNum,@BrandNameLength)");
            // Sized for exactly 39 placeholders. Indices 0–38 follow the INSERT column order, so
            // any added column needs a new slot at the matching position. The letter case of names
            // such as @SiteName or @MsnList has no effect under positional binding.
            OleDbParameter[] parameters = new OleDbParameter[39];
            parameters[0] = AccessHelper.MakeInParam("@SiteName", OleDbType.VarChar, 50, c.siteName);
            parameters[1] = AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 200, c.title);
            parameters[2] = AccessHelper.MakeInParam("@KeyWords", OleDbType.VarChar, 300, c.keywords);
            parameters[3] = AccessHelper.MakeInParam("@Description", OleDbType.VarChar, 300, c.description);
            parameters[4] = AccessHelper.MakeInParam("@SiteDomain", OleDbType.VarChar, 100, c.SiteDomain);
            parameters[5] = AccessHelper.MakeInParam("@Address", OleDbType.VarChar, 100, c.Address);
            parameters[6] = AccessHelper.MakeInParam("@PostCode", OleDbType.VarChar, 10, c.Postcode);
            parameters[7] = AccessHelper.MakeInParam("@Contact", OleDbType.VarChar, 20, c.Contact);
            parameters[8] = AccessHelper.MakeInParam("@OnlineChat", OleDbType.VarChar, 200, c.OnlineChat);
            parameters[9] = AccessHelper.MakeInParam("@companyName", OleDbType.VarChar, 50, c.companyName);
            parameters[10] = AccessHelper.MakeInParam("@Tell", OleDbType.VarChar, 20, c.Tell);
            parameters[11] = AccessHelper.MakeInParam("@Fax", OleDbType.VarChar, 20, c.Fax);
            parameters[12] = AccessHelper.MakeInParam("@Email", OleDbType.VarChar, 20, c.Email);
            parameters[13] = AccessHelper.MakeInParam("@CellPhone", OleDbType.VarChar, 20, c.CellPhone);
            parameters[14] = AccessHelper.MakeInParam("@Logo", OleDbType.VarChar, 100, c.Logo);
            parameters[15] = AccessHelper.MakeInParam("@UrlIconPicPath", OleDbType.VarChar, 100, c.UrlIconPicPath);
            parameters[16] = AccessHelper.MakeInParam("@InnerStatisticNum", OleDbType.VarChar, 20, c.InnerStatisticNum);
            // OuterStatisticCode is bound as LongVarChar, while the other text settings in this
            // insert use VarChar with the lengths shown.
            parameters[17] = AccessHelper.MakeInParam("@OuterStatisticCode", OleDbType.LongVarChar, 80000, c.OuterStatisticCode);
            parameters[18] = AccessHelper.MakeInParam("@Notice", OleDbType.VarChar, 100, c.Notice);
            parameters[19] = AccessHelper.MakeInParam("@ClientCopyRight", OleDbType.VarChar, 50, c.ClientCopyRight);
            parameters[20] = AccessHelper.MakeInParam("@SitePollCode", OleDbType.VarChar, 50, c.SitePollCode);
            parameters[21] = AccessHelper.MakeInParam("@QQList", OleDbType.VarChar, 100, c.QQList);
            parameters[22] = AccessHelper.MakeInParam("@MsnList", OleDbType.VarChar, 100, c.MSNList);
            // The numeric layout and length settings from here on are bound as OleDbType.SmallInt,
            // a 16-bit integer type.
            parameters[23] = AccessHelper.MakeInParam("@ProNameLength", OleDbType.SmallInt, 2, c.ProNameLength);
            parameters[24] = AccessHelper.MakeInParam("@CategoryNamelength", OleDbType.SmallInt, 2, c.CategoryNameLength);
            parameters[25] = AccessHelper.MakeInParam("@ProPageSize", OleDbType.SmallInt, 2, c.ProPageSize);
            parameters[26] = AccessHelper.MakeInParam("@ProRowNum", OleDbType.SmallInt, 2, c.ProRowNum);
            parameters[27] = AccessHelper.MakeInParam("@CatPageSize", OleDbType.SmallInt, 2, c.CatPageSize);
            parameters[28] = AccessHelper.MakeInParam("@CatRowNum", OleDbType.SmallInt, 2, c.CatRowNum);
            parameters[29] = AccessHelper.MakeInParam("@DefaultUILanguage", OleDbType.VarChar, 10, c.DefaultUILanguage);
            parameters[30] = AccessHelper.MakeInParam("@MessageBottomCharNum", OleDbType.SmallInt, 2, c.MessageBottomCharNum);
            parameters[31] = AccessHelper.MakeInParam("@MessageFilteringWords", OleDbType.VarChar, 100, c.MessageFilteringWords);
            parameters[32] = AccessHelper.MakeInParam("@CommentBottomCharNum", OleDbType.SmallInt, 2, c.CommentBottomCharNum);
            parameters[33] = AccessHelper.MakeInParam("@CommentFilteringWords", OleDbType.VarChar, 100, c.CommentFilteringWords);
            parameters[34] = AccessHelper.MakeInParam("@ShowingNewsNum", OleDbType.SmallInt, 2, c.ShowingNewsNum);
            // The points-to-money ratio is the only Decimal setting. It is bound with size 9 here
            // and size 0 in EditConfig.
            parameters[35] = AccessHelper.MakeInParam("@EqualRMBValPerPoint", OleDbType.Decimal, 9, c.EqualRMBValPerPoint);
            parameters[36] = AccessHelper.MakeInParam("@Languages", OleDbType.VarChar, 20, c.Languages);
            parameters[37] = AccessHelper.MakeInParam("@NewsTitleNum", OleDbType.SmallInt, 2, c.NewsTitleNum);
            parameters[38] = AccessHelper.MakeInParam("@BrandNameLength", OleDbType.SmallInt, 2, c.BrandNameLength);
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(
                builder.ToString(),
                parameters);
        }

        /// <summary>
        /// 修改IpShop系统配置
        /// </summary>
        /// <param name="c">ipShop系统配置实体类</param>
        /// <returns>是否成功</returns>
        public int EditConfig(Config c)
        {
            // Updates every stored setting except [Languages] and [RegistrationAgreement],
            // selecting rows by [Languages]. Each language's configuration is therefore edited
            // separately, and the return value counts rows changed for that language.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Config set");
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
            builder.Append("[EqualRMBValPerPoint]=@EqualRMBValPerPoint,[NewsTitleNum]=@NewsTitleNum,[BrandNameLength]=@BrandNameLength where [Languages]=@Languages");
            // Index 38 is @Languages because the WHERE placeholder follows all SET placeholders.
            // Compared with AddConfig, the last three slots are reordered as NewsTitleNum,
            // BrandNameLength, then Languages to follow this statement's order.
            OleDbParameter[] parameters = new OleDbParameter[39];
            parameters[0] = AccessHelper.MakeInParam("@siteName", OleDbType.VarChar, 50, c.siteName);
            parameters[1] = AccessHelper.MakeInParam("@title", OleDbType.VarChar, 200, c.title);
            // Here keywords, description and Notice are bound as LongVarChar, whereas AddConfig
            // binds them as VarChar with sizes 300, 300 and 100.
            parameters[2] = AccessHelper.MakeInParam("@keywords", OleDbType.LongVarChar, 80000, c.keywords);
            parameters[3] = AccessHelper.MakeInParam("@description", OleDbType.LongVarChar, 80000, c.description);
            parameters[4] = AccessHelper.MakeInParam("@SiteDomain", OleDbType.VarChar, 100, c.SiteDomain);
            parameters[5] = AccessHelper.MakeInParam("@Address", OleDbType.VarChar, 100, c.Address);
            parameters[6] = AccessHelper.MakeInParam("@Postcode", OleDbType.VarChar, 10, c.Postcode);
            parameters[7] = AccessHelper.MakeInParam("@Contact", OleDbType.VarChar, 20, c.Contact);
            parameters[8] = AccessHelper.MakeInParam("@OnlineChat", OleDbType.VarChar, 200, c.OnlineChat);
            parameters[9] = AccessHelper.MakeInParam("@companyName", OleDbType.VarChar, 50, c.companyName);
            parameters[10] = AccessHelper.MakeInParam("@Tell", OleDbType.VarChar, 20, c.Tell);
            parameters[11] = AccessHelper.MakeInParam("@Fax", OleDbType.VarChar, 20, c.Fax);
            parameters[12] = AccessHelper.MakeInParam("@Email", OleDbType.VarChar, 20, c.Email);
            parameters[13] = AccessHelper.MakeInParam("@CellPhone", OleDbType.VarChar, 20, c.CellPhone);
            parameters[14] = AccessHelper.MakeInParam("@Logo", OleDbType.VarChar, 100, c.Logo);
            parameters[15] = AccessHelper.MakeInParam("@UrlIconPicPath", OleDbType.VarChar, 100, c.UrlIconPicPath);
            parameters[16] = AccessHelper.MakeInParam("@InnerStatisticNum", OleDbType.VarChar, 20, c.InnerStatisticNum);
            parameters[17] = AccessHelper.MakeInParam("@OuterStatisticCode", OleDbType.LongVarChar, 80000, c.OuterStatisticCode);
            parameters[18] = AccessHelper.MakeInParam("@Notice", OleDbType.LongVarChar, 80000, c.Notice);
            parameters[19] = AccessHelper.MakeInParam("@ClientCopyRight", OleDbType.VarChar, 50, c.ClientCopyRight);
            parameters[20] = AccessHelper.MakeInParam("@SitePollCode", OleDbType.VarChar, 50, c.SitePollCode);
            parameters[21] = AccessHelper.MakeInParam("@QQList", OleDbType.VarChar, 100, c.QQList);
            parameters[22] = AccessHelper.MakeInParam("@MSNList", OleDbType.VarChar, 100, c.MSNList);
            parameters[23] = AccessHelper.MakeInParam("@ProNameLength", OleDbType.SmallInt, 2, c.ProNameLength);
            parameters[24] = AccessHelper.MakeInParam("@CategoryNamelength", OleDbType.SmallInt, 2, c.CategoryNameLength);
            parameters[25] = AccessHelper.MakeInParam("@ProPageSize", OleDbType.SmallInt, 2, c.ProPageSize);
            parameters[26] = AccessHelper.MakeInParam("@ProRowNum", OleDbType.SmallInt, 2, c.ProRowNum);
            parameters[27] = AccessHelper.MakeInParam("@CatPageSize", OleDbType.SmallInt, 2, c.CatPageSize);
            parameters[28] = AccessHelper.MakeInParam("@CatRowNum", OleDbType.SmallInt, 2, c.CatRowNum);
            parameters[29] = AccessHelper.MakeInParam("@DefaultUILanguage", OleDbType.VarChar, 10, c.DefaultUILanguage);
            parameters[30] = AccessHelper.MakeInParam("@MessageBottomCharNum", OleDbType.SmallInt, 2, c.MessageBottomCharNum);
            parameters[31] = AccessHelper.MakeInParam("@MessageFilteringWords", OleDbType.VarChar, 100, c.MessageFilteringWords);
            parameters[32] = AccessHelper.MakeInParam("@CommentBottomCharNum", OleDbType.SmallInt, 2, c.CommentBottomCharNum);
            parameters[33] = AccessHelper.MakeInParam("@CommentFilteringWords", OleDbType.VarChar, 100, c.CommentFilteringWords);
            parameters[34] = AccessHelper.MakeInParam("@ShowingNewsNum", OleDbType.SmallInt, 2, c.ShowingNewsNum);
            parameters[35] = AccessHelper.MakeInParam("@EqualRMBValPerPoint", OleDbType.Decimal, 0, c.EqualRMBValPerPoint);
            parameters[36] = AccessHelper.MakeInParam("@NewsTitleNum", OleDbType.SmallInt, 2, c.NewsTitleNum);
            parameters[37] = AccessHelper.MakeInParam("@BrandNameLength", OleDbType.SmallInt, 2, c.BrandNameLength);
            parameters[38] = AccessHelper.MakeInParam("@Languages", OleDbType.VarChar, 20, c.Languages);
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(
                builder.ToString(),
                parameters);
        }
        /// <summary>
        /// 获取ipShop系统配置信息
        /// </summary>
        /// <param name="c">ipShop系统配置实体类</param>
        /// <returns>ipShop系统配置信息集</returns>
        public DataSet GetConfig(Config c)
        {
            builder = new StringBuilder();
            // No condition is passed, so configuration rows of every language are paged together
            // and ordered on [AutoId].
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Config", c.ColumnList, null, c.PageSize, c.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 删除ipShop系统配置
        /// </summary>
        /// <param name="c">ipShop系统配置实体类</param>
        /// <returns>是否成功</returns>
        public int DelConfig(Config c)
        {
            return 0;
        }

        /// <summary>
        /// 编辑网站的“会员注册条例”
        /// </summary>
        /// <param name="Text">“会员注册条例”文本</param>
        /// <param name="Languages">语言分类</param>
        /// <returns>是否成功</returns>
        public int EditRegistrationAgreement(string Text, string Languages)
        {
            builder = new StringBuilder();
            // Changes only RegistrationAgreement for rows of the given language. EditConfig leaves
            // this column out, so saving the main settings does not overwrite the agreement text.
            builder.Append("update MisaZo_Config set RegistrationAgreement = @Text where Languages=@Languages");
            OleDbParameter[] parameters = new OleDbParameter[2];
            // The text is bound as LongVarChar with the same 80000 size used for other long text
            // in this class.
            parameters[0] = AccessHelper.MakeInParam("@Text", OleDbType.LongVarChar, 80000, Text);
            parameters[1] = AccessHelper.MakeInParam("@Languages", OleDbType.VarChar, 20, Languages);
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion

        #region 赠品管理
        /// <summary>
        /// 取得赠品信息列表
        /// <param name="p">赠品实体类</param>
        /// </summary>
        public DataSet GetGift(Product p)
        {
            builder = new StringBuilder();
            // Gifts are MisaZo_Product rows. The fixed condition, bound to true, limits the page
            // to products flagged as gifts, ordered on [SortingValue].
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Product", p.ColumnList, " and [IsGift]=@IsGift", p.PageSize, p.PageIndex, "[SortingValue]"));
            OleDbParameter[] parameters = new OleDbParameter[] {
				AccessHelper.MakeInParam("@IsGift",OleDbType.Boolean,2,true)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 搜索赠品信息
        /// <param name="p">赠品实体类</param>
        /// </summary>
        public DataSet SearchGift(Product p)
        {
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            System.Collections.ArrayList pArray = new System.Collections.ArrayList();
            // AutoId, ParentId and BrandId use 0 to mean no filter, and the string criteria below
            // use the empty string. Each condition pushes its parameter at the same moment, so
            // positions stay aligned.
            if (p.AutoId != 0)
            {
                builder.Append(" and [AutoId]=@AutoId");
                pArray.Add(AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, p.AutoId));
            }
            // ProCode, ProName and Description are substring matches with wildcards joined in SQL.
            // AutoId, ParentId, BrandId and AddingTime are exact matches.
            if (p.ProCode != "")
            {
                builder.Append(" and [ProCode] like '%'+@ProCode+'%'");
                pArray.Add(AccessHelper.MakeInParam("@ProCode", OleDbType.VarChar, 50, p.ProCode));
            }
            if (p.ParentId != 0)
            {
                builder.Append(" and [ParentId]=@ParentId");
                pArray.Add(AccessHelper.MakeInParam("@ParentId", OleDbType.Integer, 4, p.ParentId));
            }
            if (p.BrandId != 0)
            {
                builder.Append(" and [BrandId]=@BrandId");
                pArray.Add(AccessHelper.MakeInParam("@BrandId", OleDbType.Integer, 4, p.BrandId));
            }
            if (p.ProName != "")
            {
                builder.Append(" and [ProName] like '%'+@ProName+'%'");
                pArray.Add(AccessHelper.MakeInParam("@ProName", OleDbType.VarChar, 50, p.ProName));
            }
            if (p.Description != "")
            {
                builder.Append(" and [Description] like '%'+@Description+'%'");
                pArray.Add(AccessHelper.MakeInParam("@Description", OleDbType.VarChar, 50, p.Description));
            }
            // IsPublished and IsHot are compared with null rather than false, so false is a real
            // filter and only null leaves the flag unchecked.
            if (p.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=@IsPublished");
                pArray.Add(AccessHelper.MakeInParam("@IsPublished", OleDbType.Boolean, 2, p.IsPublished));
            }
            if (p.IsHot != null)
            {
                builder.Append(" and [IsHot]=@IsHot");
                pArray.Add(AccessHelper.MakeInParam("@IsHot", OleDbType.Boolean, 2, p.IsHot));
            }
            // AddingTime must equal the stored value exactly, including the time of day, unlike
            // the one-day windows used in SearchActivity.
            if (!p.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime]=@AddingTime");
                pArray.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, p.AddingTime));
            }
            // The gift condition is always appended last, so @IsGift is always the final
            // parameter. This keeps ordinary products out of the results even when no other
            // criterion is set.
            builder.Append(" and [IsGift]=@IsGift");
            pArray.Add(AccessHelper.MakeInParam("@IsGift", OleDbType.Boolean, 2, true));
            // The same table, column list, paging and [SortingValue] ordering as GetGift are used,
            // so search results page the same way as the plain gift list.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Product", p.ColumnList, builder.ToString(), p.PageSize, p.PageIndex, "[SortingValue]"));

            OleDbParameter[] parameters = (OleDbParameter[])pArray.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }
        #endregion
    }
}
