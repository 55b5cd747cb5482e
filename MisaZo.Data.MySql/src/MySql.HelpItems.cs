/*
 * Provides the help-category, help-item, group-buy activity and site-configuration reads and
 * writes of the MySql data class against MySQL tables. Each method first assigns a fresh
 * StringBuilder to the shared builder field. It then appends SQL with ?-prefixed placeholders and
 * wraps each value with MySqlHelper.MakeInParam. Finally it passes the text and parameter array to
 * a MySqlHelper runner, which yields either a DataSet or an int count. Search methods grow the
 * WHERE text and an ArrayList of parameters in step, then convert the list to a typed array. Paged
 * reads take their SELECT text from MySqlHelper.SqlBuilder.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Entity;
using System.Collections;
using MySql.Data.MySqlClient;

namespace MisaZo.Data {
	/// <summary>
	/// 下列特殊简写不会喔~~：
	/// p:product
	/// c:category
	/// u:user
	/// v:visitlog
	/// The other is full-name.
	/// </summary>

	/// <summary>
	///实现IDataAccess类接口的具体数据访问类
	/// </summary>	
	public partial class MySql {

		#region 帮助分类

		/// <summary>
		/// 编辑帮助分类
		/// </summary>
		/// <param name="ht"></param>
		/// <returns></returns>
		public int EditHelpType(HelpType ht) {
			// The shared builder field is replaced here rather than appended to, so SQL left over
			// from an earlier call on this object never becomes part of this statement.
			builder = new StringBuilder();
			// Only the name and sort value are rewritten; Languages keeps its stored value, and
			// AutoId picks the single row to change.
			builder.Append("update MisaZo_HelpType Set [TypeName]=?TypeName,[SortingValue]=?SortingValue where [AutoId]=?AutoId");

			// There is one parameter for each of the three placeholders; the sizes are 100
			// characters for the name and 4 bytes for each Int32.
			MySqlParameter[] paras = {
									 MySqlHelper.MakeInParam("?TypeName", MySqlDbType.VarChar, 100, ht.TypeName ),
								   	 MySqlHelper.MakeInParam("?SortingValue",  MySqlDbType.Int32, 4, ht.SortingValue ),
                                     MySqlHelper.MakeInParam("?AutoId" , MySqlDbType.Int32 , 4 , ht.Autoid)
									 };
			// The helper's int is the method's result; an AutoId that matches no category leaves
			// the UPDATE with nothing to change.
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
		}

		/// <summary>
		/// 删除帮助分类
		/// </summary>
		/// <param name="ht"></param>
		/// <returns></returns>
		public int DelHelpType(HelpType ht) {
			builder = new StringBuilder();
			// The row is removed by AutoId alone; this statement does not touch help items in
			// MisaZo_HelpItems whose typeId points at this category.
			builder.Append("delete from MisaZo_HelpType where [AutoId]=?AutoId");
			MySqlParameter[] para ={MySqlHelper.MakeInParam("?AutoId" , MySqlDbType.Int32 , 4 , ht.Autoid ) };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
		}

		/// <summary>
		/// 获取一个帮助分类
		/// </summary>
		/// <param name="ht"></param>
		/// <returns></returns>
		public DataSet GetHelpType(HelpType ht) {
			// The null condition leaves every category eligible whatever its language; ColumnList
			// chooses the columns, PageSize and PageIndex choose the page, and [SortingValue] is
			// the ordering column handed to SqlBuilder.
			return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_HelpType", ht.ColumnList, null, ht.PageSize, ht.PageIndex, "[SortingValue]"));
		}

		public DataSet GetHelpType(string Languages) {
			builder = new StringBuilder();
			// Because of desc, higher SortingValue comes first; e.g. categories with values 5, 20
			// and 1 come back as 20, 5, 1, all of the given language.
			builder.Append("select * from MisaZo_HelpType where [Languages]=?Languages order by [SortingValue] desc");
			MySqlParameter[] para ={MySqlHelper.MakeInParam("?Languages" , MySqlDbType.VarChar , 20 , Languages )};
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
		}

		/// <summary>
		/// 获取帮助分类
		/// </summary>
		/// <returns></returns>
		public DataSet GetHelpType() {
			// This is the same ordering as the language overload but with no WHERE clause, so
			// categories of every language are mixed in one result.
			return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_HelpType order by [SortingValue] desc");
		}

		/// <summary>
		/// 搜索帮助分类
		/// </summary>
		/// <param name="ht"></param>
		/// <returns></returns>
		public DataSet SearchHelpType(HelpType ht) {
			builder = new StringBuilder();
			// The language condition is always present; the name condition is added after it only
			// when a name is given.
			builder.Append("select * from MisaZo_HelpType where [Languages]=?Languages");
			ArrayList myAl = new ArrayList();
			myAl.Add(MySqlHelper.MakeInParam("?Languages" , MySqlDbType.VarChar , 20 , ht.Languages ));
			// A null TypeName skips the filter, but an empty string still adds it, and
			// concat('%','','%') gives '%', which matches every non-null name.
			if (ht.TypeName != null) {
				builder.Append(" and [TypeName] like concat('%',?TypeName,'%')");
				myAl.Add(MySqlHelper.MakeInParam("?TypeName" , MySqlDbType.VarChar , 50 , ht.TypeName ));
			}

			// ToArray with the element type builds a MySqlParameter[] the cast accepts; its length
			// is 1 or 2, matching the placeholders appended above.
			MySqlParameter [] tmp=(MySqlParameter[]) myAl.ToArray(typeof(MySqlParameter));
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString() , tmp );
		}
		#endregion

		#region 帮助项目

		/// <summary>
		/// 添加帮助项目
		/// </summary>
		/// <param name="hi"></param>
		/// <returns></returns>
		public int AddHelpItems(HelpItems hi) {
			builder = new StringBuilder();
			// AutoId is not in the column list, so the table supplies it; AddingTime is taken from
			// DateTime.Now at call time rather than from the entity.
			builder.Append("insert into MisaZo_HelpItems([typeId],[Title],[Content],[AddingTime],[Languages])values(?typeId,?Title,?Content,?AddingTime,?Languages)");
			MySqlParameter[] paras ={
									MySqlHelper.MakeInParam("?typeId",  MySqlDbType.Int32 , 4 , hi.typeID ),
									MySqlHelper.MakeInParam("?Title" ,  MySqlDbType.VarChar , 100 , hi.Title ),
									MySqlHelper.MakeInParam("?Content" , MySqlDbType.Text , 8000 , hi.Content ),
									MySqlHelper.MakeInParam("?AddingTime" , MySqlDbType.Date , 4 , DateTime.Now ),
									MySqlHelper.MakeInParam("?Languages" , MySqlDbType.VarChar , 20 , hi.Languages )
								   };
			// The helper's int from the INSERT is returned unchanged to the caller.
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
		}

		/// <summary>
		/// 编辑一个帮助项目
		/// </summary>
		/// <param name="hi"></param>
		/// <returns></returns>
		public int EditHelpItems(HelpItems hi) {
			builder = new StringBuilder();
			// Languages and AddingTime are absent from the SET list, so an edit keeps the item's
			// language and creation time and stamps AlteringTime with the current clock.
			builder.Append("update MisaZo_HelpItems Set [typeId]=?typeId,[Title]=?Title,[Content]=?Content,[AlteringTime]=?AlteringTime where [AutoId]=?AutoId");
			MySqlParameter[] paras = {
									 MySqlHelper.MakeInParam("?typeId",  MySqlDbType.Int32 , 4 , hi.typeID ),
                                     MySqlHelper.MakeInParam("?Title" , MySqlDbType.VarChar , 100 , hi.Title ),
                                     MySqlHelper.MakeInParam("?Content" , MySqlDbType.Text , 8000 , hi.Content ),
                                     MySqlHelper.MakeInParam("?AlteringTime" , MySqlDbType.Date , 4 , DateTime.Now ),
                                     MySqlHelper.MakeInParam("?AutoId" , MySqlDbType.Int32 , 4 , hi.Autoid )
									 };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
		}

		/// <summary>
		/// 删除一个帮助项目
		/// </summary>
		/// <param name="hi"></param>
		/// <returns></returns>
		public int DelHelpItems(HelpItems hi) {

			builder = new StringBuilder();
			builder.Append("delete from MisaZo_HelpItems where [AutoId]=?AutoId");

			MySqlParameter[] paras ={
									MySqlHelper.MakeInParam("?AutoId" , MySqlDbType.Int32 , 4 , hi.Autoid )
								   };

			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
		}

		/// <summary>
		/// 获取一个帮助项目
		/// </summary>
		/// <param name="hi"></param>
		/// <returns></returns>
		public DataSet GetHelpItems(HelpItems hi) {
			builder = new StringBuilder();
			ArrayList myAl = new ArrayList();
			// A typeID of 0 means no type filter, leaving builder empty and the parameter array
			// with length zero; any other value adds a fragment beginning with " and " that goes
			// to SqlBuilder as its condition argument.
			if (hi.typeID != 0)
			{
				builder.Append(" and [typeId]=?typeId");
				myAl.Add(MySqlHelper.MakeInParam("?typeId", MySqlDbType.Int32, 4, hi.typeID));
			}
			// The typed array holds either zero or one parameter, matching whether the typeId
			// fragment was appended.
			MySqlParameter[] paras = (MySqlParameter[])myAl.ToArray(typeof(MySqlParameter));
			// Items are ordered by [AutoId], and the typeId parameter, when present, is bound to
			// the full text that SqlBuilder returns.
			return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_HelpItems", hi.ColumnList, builder.ToString(), hi.PageSize, hi.PageIndex, "[AutoId]"), paras);
		}

		public string GetTypeName(int typeId) {
			builder = new StringBuilder();
			// The id is the item's stored type id (the help item list passes its TypeId), as in the other providers.
			builder.Append("select typename from MisaZo_HelpType where autoid=?autoid ");

			MySqlParameter[] paras = {
									   MySqlHelper.MakeInParam("?autoid" , MySqlDbType.Int32 , 4 , typeId ) 
				                     };
		
			// The single value read is the typename of the category whose autoid equals the given
			// id.
			object o = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), paras);
			// A null result becomes string.Empty, and a DBNull cell also becomes an empty string
			// through ToString, so callers never receive null.
			return o == null ? string.Empty : o.ToString();
		}
		/// <summary>
		/// 通过帮助分类来获取所有帮助条目
		/// </summary>
		/// <param name="hi"></param>
		/// <returns></returns>
		public DataSet GetHelpItemsByTypeId(HelpItems hi) {
			builder = new StringBuilder();
			// Unlike GetHelpItems(HelpItems), there is no paging, no ordering and no special
			// meaning for 0: a typeID of 0 is bound and matched literally.
			builder.Append("select * from MisaZo_HelpItems where [TypeId]=?typeId");
			MySqlParameter[] paras ={
									MySqlHelper.MakeInParam("?typeId" , MySqlDbType.Int32 , 4 , hi.typeID )
								   };
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
		}

		public DataSet GetHelpItems(string Languages) {
			builder = new StringBuilder();
			// Only items of one language are returned, newest first by AutoId; e.g. ids 3, 9 and 7
			// come back as 9, 7, 3.
			builder.Append("select * from MisaZo_HelpItems where [Languages]=?Languages order by [AutoId] Desc");
			MySqlParameter[] para ={MySqlHelper.MakeInParam("?Languages" , MySqlDbType.VarChar , 20 , Languages )};
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
		}

		/// <summary>
		/// 获取帮助项目
		/// </summary>
		/// <returns></returns>
		public DataSet GetHelpItems() {
			// No language filter applies, so items of every language come back, highest AutoId
			// first.
			return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_HelpItems order by [AutoId] desc");
		}
		#endregion

		#region 搜索帮助项目
        public DataSet SearchHelpItems(HelpItems hi) {
            return null;
        }
		#endregion

		#region 团购活动
		/// <summary>
		/// 添加团购活动
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		public int AddActivity(Activity a) {
			builder = new StringBuilder();
			// AutoId is left for the table to generate; the seven placeholders match the seven
			// listed columns in order.
			builder.Append("insert into MisaZo_Activity([Content],[StartTime],[EndTime],[Remarks],[BottomConsumeCost],[Languages],[Title])values(?Content,?StartTime,?EndTime,?Remarks,?BottomConsumeCost,?Languages,?Title)");

			// StartTime and EndTime go in as Date values, and BottomConsumeCost as a Decimal,
			// straight from the entity.
			MySqlParameter[] paras ={
									MySqlHelper.MakeInParam("?Content" , MySqlDbType.Text , 16 , a.Content ),
									MySqlHelper.MakeInParam("?StartTime" , MySqlDbType.Date , 4 , a.StartTime ),
									MySqlHelper.MakeInParam("?EndTime" , MySqlDbType.Date , 4 , a.EndTime ),
									MySqlHelper.MakeInParam("?Remarks" , MySqlDbType.VarChar , 200 , a.Remarks ),
									MySqlHelper.MakeInParam("?BottomConsumeCost" , MySqlDbType.Decimal , 8 , a.BottomConsumeCost ),
									MySqlHelper.MakeInParam("?Languages" , MySqlDbType.VarChar , 20 , a.Languages ),
									MySqlHelper.MakeInParam("?Title" , MySqlDbType.VarChar , 100 , a.Title )
								   };

			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
		}

		/// <summary>
		/// 编辑团购活动
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		public int EditActivity(Activity a) {
			builder = new StringBuilder();
			// Languages is not in the SET list, so editing never moves an activity to another
			// language; AutoId selects the row.
			builder.Append("update MisaZo_Activity Set [Content]=?Content,[StartTime]=?StartTime,[EndTime]=?EndTime,[Remarks]=?Remarks,[BottomConsumeCost]=?BottomConsumeCost,[Title]=?Title where [AutoId]=?AutoId");

			// One parameter is built for each of the seven placeholders, with AutoId last to match
			// the WHERE clause.
			MySqlParameter[] paras ={
									MySqlHelper.MakeInParam("?Content" , MySqlDbType.Text,0 , a.Content ),
									MySqlHelper.MakeInParam("?StartTime" , MySqlDbType.Date,0 , a.StartTime ),
									MySqlHelper.MakeInParam("?EndTime" , MySqlDbType.Date,0 , a.EndTime ),
									MySqlHelper.MakeInParam("?Remarks" , MySqlDbType.VarChar , 200 , a.Remarks ),
									MySqlHelper.MakeInParam("?BottomConsumeCost" , MySqlDbType.Decimal,0 , a.BottomConsumeCost ),
									MySqlHelper.MakeInParam("?Title" , MySqlDbType.VarChar , 100 , a.Title),
                                    MySqlHelper.MakeInParam("?AutoId" , MySqlDbType.Int32 , 4 , a.AutoId )
								   };

			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
		}

		/// <summary>
		/// 删除团购活动
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		public int DelActivity(Activity a) {
			builder = new StringBuilder();
			builder.Append("delete from MisaZo_Activity where [AutoId]=?AutoId");

			MySqlParameter[] paras ={
									MySqlHelper.MakeInParam("?AutoId" , MySqlDbType.Int32 , 4 , a.AutoId )
								   };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
		}

		/// <summary>
		/// 获取一个团购活动
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		public DataSet GetActivity(Activity a) {
			builder = new StringBuilder();
			// The SqlBuilder text is copied into builder and run without parameters, since the
			// null condition adds no placeholders and no language filter.
			builder.Append(MySqlHelper.SqlBuilder("MisaZo_Activity", a.ColumnList, null, a.PageSize, a.PageIndex, "[AutoId]"));
			return MySqlHelper.RunSqlGetDataSet(builder.ToString());
		}

		public DataSet GetActivity(string Languages) {
			builder = new StringBuilder();
			builder.Append("select * from MisaZo_Activity where [Languages]=?Languages order by [AutoId] desc");
			MySqlParameter[] para ={MySqlHelper.MakeInParam("?Languages" , MySqlDbType.VarChar , 20 , Languages )};
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
		}

		/// <summary>
		/// 获取团购活动
		/// </summary>
		/// <returns></returns>
		public DataSet GetActivity() {
			return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Activity order by [AutoId] desc");
            
		}

		/// <summary>
		/// 获取一个可用团购活动
		/// </summary>
		/// <returns></returns>
		public DataSet GetAvailableActivity(Activity a) {
			builder = new StringBuilder();
			// limit 1 yields at most one row; with no ORDER BY and no date condition, which
			// activity of that language comes back is left to the database.
			builder.Append("Select * From MisaZo_Activity Where [Languages]=?Languages limit 1");
			MySqlParameter[] paras ={
									MySqlHelper.MakeInParam("?Languages" , MySqlDbType.VarChar , 20 , a.Languages )
								   };
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
		}

		/// <summary>
		/// 搜索团购活动
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		public DataSet SearchActivity(Activity a) {
			builder = new StringBuilder();
			// ColumnList is placed into the SELECT text as given, so it must already be a valid
			// column list such as *.
			builder.Append("select " + a.ColumnList + " from MisaZo_Activity where [Languages]=?Languages");

			ArrayList arrList = new ArrayList();

			arrList.Add(MySqlHelper.MakeInParam("?Languages" , MySqlDbType.VarChar , 20 , a.Languages ));

			// Only an exact empty string skips the title filter; e.g. a Title of "spring" adds
			// like '%spring%' and matches "Big spring sale".
			if (a.Title != "") {
				builder.Append(" and [Title] like concat('%',?Title,'%')");
				arrList.Add(MySqlHelper.MakeInParam("?Title" , MySqlDbType.VarChar , 50 , a.Title ));
			}
			// DateTime.MinValue marks an unset start; any other date keeps activities starting on
			// or after it.
			if (!(a.StartTime.Equals(DateTime.MinValue))) {
				builder.Append(" and [StartTime] >=?StartTime");
				arrList.Add(MySqlHelper.MakeInParam("?StartTime" , MySqlDbType.Date , 8 , a.StartTime ));
			}
			// DateTime.MinValue likewise marks an unset end; any other date keeps activities
			// ending on or before it.
			if (!(a.EndTime.Equals(DateTime.MinValue))) {
				builder.Append(" and [EndTime] <=?EndTime");
				arrList.Add(MySqlHelper.MakeInParam("?EndTime" , MySqlDbType.Date , 8 , a.EndTime ));
			}
			// -1 is the sentinel for no cost filter; another value such as 100 is compared with
			// like '%100%', so a stored cost of 1000 also matches.
			if (a.BottomConsumeCost != -1) {
				builder.Append(" and [BottomConsumeCost] like concat('%',?BottomConsumeCost,'%')");
				arrList.Add(MySqlHelper.MakeInParam("?BottomConsumeCost" , MySqlDbType.Decimal , 4 , a.BottomConsumeCost ));
			}

            // The array holds from one to five parameters, in the same order their conditions were
            // appended.
            MySqlParameter[] paras = (MySqlParameter[])arrList.ToArray(typeof(MySqlParameter));
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
		}
		#endregion

        #region 网站配置
        /// <summary>
        /// 添加网站配置
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public int AddConfig(Config c) {
            builder = new StringBuilder();
            // The column list is built in pieces and has 39 entries; they must stay in the same
            // order as the VALUES placeholders, because INSERT pairs columns and values by
            // position.
            builder.Append("INSERT INTO MisaZo_Config ( ");
            builder.Append("[siteName] ,[title] ,[keywords] ,[description] ,[SiteDomain] ,[Address] ,[Postcode] ,[Contact],");
            builder.Append("[OnlineChat] ,[companyName] ,[Tell] ,[Fax] ,[Email] ,");
            builder.Append("[CellPhone] ,[Logo] ,[UrlIconPicPath] ,[InnerStatisticNum] ,[OuterStatisticCode] ,[Notice] ,");
            builder.Append("[ClientCopyRight] ,[SitePollCode] ,[QQList] ,[MSNList] ,[ProNameLength] ,[CategoryNameLength] ,");
            builder.Append("[ProPageSize] ,[ProRowNum] ,[CatPageSize] ,[CatRowNum] ,[DefaultUILanguage] ,[MessageBottomCharNum] ,");
            builder.Append("[MessageFilteringWords] ,[CommentBottomCharNum] ,[CommentFilteringWords] ,[ShowingNewsNum] ,");
            builder.Append("[EqualRMBValPerPoint] ,[Languages],[NewsTitleNum],[BrandNameLength] ) ");

            // The 39 placeholders follow the column order above, ending with NewsTitleNum and then
            // BrandNameLength.
            builder.Append("VALUES (?siteName,?title,?keywords,?description,?SiteDomain,?Address,?Postcode,?Contact,?OnlineChat,?companyName,");
            builder.Append("?Tell,?Fax,?Email,?CellPhone,?Logo,?UrlIconPicPath,?InnerStatisticNum,");
            builder.Append("?OuterStatisticCode,?Notice,?ClientCopyRight,?SitePollCode,?QQList,?MSNList,?ProNameLength,?CategoryNameLength,");
            builder.Append("?ProPageSize,?ProRowNum,?CatPageSize,?CatRowNum,?DefaultUILanguage,?MessageBottomCharNum,?MessageFilteringWords,");
            builder.Append("?CommentBottomCharNum,?CommentFilteringWords,?ShowingNewsNum,?EqualRMBValPerPoint,?Languages,?NewsTitleNum,?BrandNameLength)");

            // There is one parameter per placeholder, 39 in all; BrandNameLength and NewsTitleNum
            // are listed in the opposite order to the VALUES text. Adding a field therefore needs
            // a column, a placeholder and a parameter, all added together.
            MySqlParameter[] paras ={
                                    MySqlHelper.MakeInParam("?SiteName" , MySqlDbType.VarChar , 50 , c.siteName ) , 
                                    MySqlHelper.MakeInParam("?Title" , MySqlDbType.VarChar , 200 , c.title ) , 
                                    MySqlHelper.MakeInParam("?KeyWords" , MySqlDbType.VarChar , 300 , c.keywords ) , 
                                    MySqlHelper.MakeInParam("?Description" , MySqlDbType.VarChar , 300 , c.description ) , 
                                    MySqlHelper.MakeInParam("?SiteDomain" , MySqlDbType.VarChar , 100 , c.SiteDomain ) , 
                                    MySqlHelper.MakeInParam("?Address" , MySqlDbType.VarChar , 100 , c.Address ) , 
                                    MySqlHelper.MakeInParam("?PostCode" , MySqlDbType.VarChar , 10 , c.Postcode ) , 
                                    MySqlHelper.MakeInParam("?Contact" , MySqlDbType.VarChar , 20 , c.Contact ) , 
                                    MySqlHelper.MakeInParam("?OnlineChat" , MySqlDbType.VarChar , 200 , c.OnlineChat ) , 
                                    MySqlHelper.MakeInParam("?companyName" , MySqlDbType.VarChar , 50 , c.companyName ) , 
                                    MySqlHelper.MakeInParam("?Tell" , MySqlDbType.VarChar , 20 , c.Tell ) , 
                                    MySqlHelper.MakeInParam("?Fax" , MySqlDbType.VarChar , 20 , c.Fax ) , 
                                    MySqlHelper.MakeInParam("?Email" , MySqlDbType.VarChar , 20 , c.Email ) , 
                                    MySqlHelper.MakeInParam("?CellPhone" , MySqlDbType.VarChar , 20 , c.CellPhone ) , 
                                    MySqlHelper.MakeInParam("?Logo" , MySqlDbType.VarChar , 100 , c.Logo ) , 
                                    MySqlHelper.MakeInParam("?UrlIconPicPath" , MySqlDbType.VarChar , 100 , c.UrlIconPicPath ) , 
                                    MySqlHelper.MakeInParam("?InnerStatisticNum" , MySqlDbType.VarChar , 20 , c.InnerStatisticNum ) , 
                                    MySqlHelper.MakeInParam("?OuterStatisticCode" , MySqlDbType.Text , 16 , c.OuterStatisticCode ) , 
                                    MySqlHelper.MakeInParam("?Notice" , MySqlDbType.VarChar , 100 , c.Notice ) , 
                                    MySqlHelper.MakeInParam("?ClientCopyRight" , MySqlDbType.VarChar , 50 , c.ClientCopyRight ) , 
                                    MySqlHelper.MakeInParam("?SitePollCode" , MySqlDbType.VarChar , 50 , c.SitePollCode ) , 
                                    MySqlHelper.MakeInParam("?QQList" , MySqlDbType.VarChar , 100 , c.QQList ) , 
                                    MySqlHelper.MakeInParam("?MsnList" , MySqlDbType.VarChar , 100 , c.MSNList ) , 
                                    MySqlHelper.MakeInParam("?ProNameLength" , MySqlDbType.Int16 , 2 , c.ProNameLength ) , 
                                    MySqlHelper.MakeInParam("?CategoryNamelength" , MySqlDbType.Int16 , 2 , c.CategoryNameLength ) , 
                                    MySqlHelper.MakeInParam("?ProPageSize" , MySqlDbType.Int16 , 2 , c.ProPageSize ) , 
                                    MySqlHelper.MakeInParam("?ProRowNum" , MySqlDbType.Int16 , 2 , c.ProRowNum  ) , 
                                    MySqlHelper.MakeInParam("?CatPageSize" , MySqlDbType.Int16 , 2 , c.CatPageSize ) , 
                                    MySqlHelper.MakeInParam("?CatRowNum" , MySqlDbType.Int16 , 2 , c.CatRowNum ) , 
                                    MySqlHelper.MakeInParam("?DefaultUILanguage" , MySqlDbType.VarChar , 10 , c.DefaultUILanguage ) , 
                                    MySqlHelper.MakeInParam("?MessageBottomCharNum" , MySqlDbType.Int16 , 2 , c.MessageBottomCharNum) , 
                                    MySqlHelper.MakeInParam("?MessageFilteringWords" , MySqlDbType.VarChar , 100 , c.MessageFilteringWords ) , 
                                    MySqlHelper.MakeInParam("?CommentBottomCharNum" , MySqlDbType.Int16 , 2 , c.CommentBottomCharNum ) , 
                                    MySqlHelper.MakeInParam("?CommentFilteringWords" , MySqlDbType.VarChar , 100 , c.CommentFilteringWords ) , 
                                    MySqlHelper.MakeInParam("?ShowingNewsNum" , MySqlDbType.Int16 , 2 , c.ShowingNewsNum ) , 
                                    MySqlHelper.MakeInParam("?EqualRMBValPerPoint" , MySqlDbType.Decimal , 9 , c.EqualRMBValPerPoint ) , 
                                    MySqlHelper.MakeInParam("?Languages" , MySqlDbType.VarChar , 20 , c.Languages) , 
                                    MySqlHelper.MakeInParam("?BrandNameLength" , MySqlDbType.Int16 , 2 , c.BrandNameLength ) , 
                                    MySqlHelper.MakeInParam("?NewsTitleNum" , MySqlDbType.Int16 , 2 , c.NewsTitleNum )                                     
			                        };
            // The helper's int for the INSERT is returned as the method's result.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }
        #endregion
    }
}
