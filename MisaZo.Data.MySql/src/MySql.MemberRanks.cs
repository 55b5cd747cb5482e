/*
 * Provides MySQL data access for members, member ranks and categories in a partial class. Each
 * method assigns a fresh StringBuilder to the shared builder field, writes SQL with ?name
 * placeholders, binds values through MySqlHelper.MakeInParam and runs the statement through a
 * MySqlHelper call that returns a DataSet, an affected-row count or a first cell. Because builder
 * is shared instance state, overlapping calls on one instance write into the same field. For
 * categories, GetSubcatIdByParentId walks the parent links recursively to collect descendant ids,
 * and CheckExistsInProduct counts products filed under a category or any of those descendants.
 */
using System;
using System.Data;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using System.Collections;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
	public partial class MySql
	{
		#region 会员
		/// <summary>
		/// Picks one of four queries from two tests. A non-empty MemberId adds a substring match,
		/// and a non-zero endBalance adds an upper bound, while startBalance is always the lower
		/// bound. For example, MemberId "", start 100 and end 0 runs only AccountBalance&gt;=100.
		/// m.MemberId must not be null because its Length is read.
		/// </summary>
		public DataSet GetMemberListByConditions(Member m,decimal startBalance,decimal endBalance)
		{
			MySqlParameter[] parameters;
			if (!m.MemberId.Length.Equals(0))
			{
				// Zero means no upper bound, so only balances of at least startBalance are
				// filtered.
				if (!endBalance.Equals(0))
				{
					builder=new StringBuilder();
					// like concat('%',?MemberId,'%') matches ids that contain the text anywhere,
					// so "12" matches "A1234".
					builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=?StartBalance and [AccountBalance]<=?EndBalance and [MemberId] like concat('%',?MemberId,'%')");
					parameters=new MySqlParameter[] 
					{
						MySqlHelper.MakeInParam("?StartBalance",MySqlDbType.Decimal,8,startBalance),
						MySqlHelper.MakeInParam("?EndBalance",MySqlDbType.Decimal,8,endBalance),
						MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId)
					};
					return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parameters);
				}
				else
				{
					builder=new StringBuilder();
					builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=?StartBalance and [MemberId] like concat('%',?MemberId,'%')");
					parameters=new MySqlParameter[] 
					{
						MySqlHelper.MakeInParam("?StartBalance",MySqlDbType.Decimal,8,startBalance),
						MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId)
					};
					return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parameters);
				}
			}
			else
			{
				// With no member id the query filters on balance alone, using the same
				// zero-means-unbounded rule for endBalance.
				if (!endBalance.Equals(0))
				{
					builder=new StringBuilder();
					builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=?StartBalance and [AccountBalance]<=?EndBalance");
					parameters=new MySqlParameter[] 
					{
						MySqlHelper.MakeInParam("?StartBalance",MySqlDbType.Decimal,8,startBalance),
						MySqlHelper.MakeInParam("?EndBalance",MySqlDbType.Decimal,8,endBalance)			
					};
					return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parameters);
				}
				else
				{
					builder=new StringBuilder();
					builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=?StartBalance");
					parameters=new MySqlParameter[] 
					{
						MySqlHelper.MakeInParam("?StartBalance",MySqlDbType.Decimal,8,startBalance)			
					};
					return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parameters);
				}
			}
		}
		/// <summary>
		/// 添加一等级
		/// </summary>
		/// <param name="mr">实体</param>
		public int AddMemberRank(MemberRank mr)
		{
			// AddingTime is stamped with the server's current time rather than taken from the
			// entity. The return value is the affected-row count.
			builder=new StringBuilder();
			builder.Append("insert into MisaZo_MemberRank([RankName],[NeedConsumingMoney],[Discount],[RightsList],[AddingTime],[SortingValue],[Remarks],[Languages],[NeedPointsNum]) values(?rankname,?needconsumingMoney,?discount,?rightsList,?AddingTime,?SortingValue,?remarks,?Languages,?NeedPointsNum)");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?rankname",MySqlDbType.VarChar ,50,mr.RankName),
																MySqlHelper.MakeInParam("?needconsumingMoney",MySqlDbType.Decimal,8,mr.NeedConsumingMoney),
																MySqlHelper.MakeInParam("?discount",MySqlDbType.Decimal,9,mr.Discount),
																MySqlHelper.MakeInParam("?RightsList",MySqlDbType.Text,500,mr.RightsList),
																MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,0,System.DateTime.Now),
																MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,mr.SortingValue),
																MySqlHelper.MakeInParam("?remarks",MySqlDbType.Text,8000,mr.Remarks),
																MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar ,20,mr.Languages),
																MySqlHelper.MakeInParam("?NeedPointsNum",MySqlDbType.Int32,4,mr.NeedPointsNum)
															};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parameters);
		}
		/// <summary>
		/// 更新上次登录时间
		/// </summary>
		/// <param name="Member">会员账户</param>
		public int SetLastLoginTime(string Member)
		{
			// Stamps the current time on the row whose MemberId equals the argument exactly. It
			// returns 0 when no member has that id.
			builder=new StringBuilder();
			builder.Append("Update MisaZo_Member set LastLogingTime=?LastLogingTime where MemberId=?MemberId");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?LastLogingTime",MySqlDbType.Date,8,System.DateTime.Now),
																MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar ,50,Member)
															};

			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parameters);
		}
		/// <summary>
		/// 编辑一等级
		/// </summary>
		/// <param name="mr">实体</param>
		public int EditMemberRank(MemberRank mr)
		{
			// Updates the rank chosen by AutoId and stamps AlteringTime with the current time.
			// Languages and AddingTime are not in the SET list, so they keep their stored values.
			builder=new StringBuilder();
			builder.Append("update MisaZo_MemberRank set [RankName] = ?RankName,");
			builder.Append("[NeedConsumingMoney] = ?NeedConsumingMoney,[Discount] = ?Discount,[RightsList] = ?RightsList,");
			builder.Append("[AlteringTime] = ?AlteringTime,[SortingValue] = ?SortingValue,");
			builder.Append("[Remarks] = ?Remarks,[NeedPointsNum]=?NeedPointsNum where [AutoId] = ?AutoId");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?RankName",MySqlDbType.VarChar ,50,mr.RankName),
																MySqlHelper.MakeInParam("?NeedConsumingMoney",MySqlDbType.Decimal,8,mr.NeedConsumingMoney),
																MySqlHelper.MakeInParam("?Discount",MySqlDbType.Decimal,9,mr.Discount),
																MySqlHelper.MakeInParam("?RightsList",MySqlDbType.VarChar ,500,mr.RightsList),
																MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,8,System.DateTime.Now),
																MySqlHelper.MakeInParam("?Sortingvalue",MySqlDbType.Int32,4,mr.SortingValue),
																MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar ,200,mr.Remarks),
																MySqlHelper.MakeInParam("?NeedPointsNum",MySqlDbType.Int32,4,mr.NeedPointsNum),
																MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,mr.AutoId)
															};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parameters);
		}
		/// <summary>
		/// 删除一等级
		/// </summary>
		/// <param name="mr">实体</param>
		public int DelMemberRank(MemberRank mr)
		{
			// Only mr.AutoId is read, and the other entity fields have no effect on which row is
			// deleted.
			builder=new StringBuilder();
			builder.Append("delete from MisaZo_MemberRank where [AutoId]=?AutoID");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?AutoID",MySqlDbType.Int32 ,4,mr.AutoId)
															};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parameters);
		}
		/// <summary>
		/// 获取
		/// </summary>
		/// <param name="mr">等级类实体</param>
		public DataSet GetMemberRank(MemberRank mr)
		{
			// Delegates the paged SELECT text to SqlBuilder, using the entity's ColumnList,
			// PageSize and PageIndex, a null condition and SortingValue as the order column.
			return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_MemberRank", mr.ColumnList, null, mr.PageSize, mr.PageIndex, "[SortingValue]"));
		}
		/// <summary>
		/// 根据语言编号获取会员记录
		/// </summary>
		public DataSet GetMemberRank(string Languages)
		{
			builder=new StringBuilder();
			// Ranks with the highest SortingValue come first.
			builder.Append("select * from MisaZo_MemberRank where [Languages]=?Languages order by [SortingValue] desc");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar ,20,Languages)
															};
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parameters);
		}
		/// <summary>
		/// 获取
		/// </summary>
		public DataSet GetMemberRank()
		{
			// Returns every rank in all languages, highest SortingValue first.
			return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_MemberRank order by [sortingvalue] desc");
		}

		/// <summary>
		/// 检查等级名称的唯一性(一等级名称只能第一次时使用，不能修改时使用)
		/// </summary>
		public int CheckMemberRank(MemberRank mr)
		{
			this.builder=new StringBuilder();
			builder.Append("select Count(RankName) from MisaZo_MemberRank where RankName=?RankName");
			MySqlParameter[] parameters=new MySqlParameter[]{
																				MySqlHelper.MakeInParam("?RankName",MySqlDbType.VarChar ,50,mr.RankName)
                                                            };

			// The count of rows with exactly this name, so a result above 0 means the name is
			// taken. A null first cell is treated as 0.
			object o=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parameters);
			return o==null?0:(int)o;
		}
		/// <summary>
		/// 搜索会员等级
		/// </summary>
		public DataSet SearchMemberRank(MemberRank mr)
		{
			return null;
		}
		/// <summary>
		/// 根据等级编号获取等级名称
		/// </summary>
		public string GetRankNameByRankId(MemberRank mr)
		{
			this.builder=new StringBuilder();
			builder.Append("Select [RankName] from MisaZo_MemberRank where [AutoId]=?AutoId");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,mr.AutoId)
															};
			object o=null;
			o=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parameters);
			// An id with no matching row gives string.Empty instead of null.
			return o==null?string.Empty:o.ToString();
		}
		#endregion

		#region 分类方法
		/// <summary>
		/// 增加分类
		/// </summary>
		/// <param name="c">实体</param>
		public int AddCategory(Category c)
		{
			builder=new StringBuilder();
			// Like AddMemberRank, AddingTime comes from the current time, and the method returns
			// the affected-row count.
			builder.Append("insert into MisaZo_Category([CatName],[ParentId],[AddingTime],[SortingValue],[Remarks],[IsPubLished],[SelfAttribute],[Languages])values(?CatName,?ParentId,?AddingTime,?SortingValue,?Remarks,?IsPubLished,?SelfAttribute,?Languages)");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?CatName",MySqlDbType.VarChar ,50,c.CatName),
																MySqlHelper.MakeInParam("?ParentId",MySqlDbType.Int32,4,c.ParentId),
																MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
																MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,c.SortingValue),																
																MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar ,200,c.Remarks),
																MySqlHelper.MakeInParam("?IsPubLished",MySqlDbType.Bit,2,c.IsPublished),
																MySqlHelper.MakeInParam("?SelfAttribute",MySqlDbType.VarChar ,500,c.SelfAttribute),
																MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar ,20,c.Languages)
															};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parameters);
		}
		/// <summary>
		/// 编辑分类
		/// </summary>
		/// <param name="c">实体</param>
		public int EditCategory(Category c)
		{
			builder=new StringBuilder();
			// Languages is not updated, so a category keeps the language it was created with.
			// AlteringTime is set to now.
			builder.Append("update MisaZo_Category Set [CatName]=?CatName,[ParentId]=?ParentId,[AlteringTime]=?AlteringTime,[SortingValue]=?SortingValue,[Remarks]=?Remarks,[IsPubLished]=?IsPubLished,[SelfAttribute]=?SelfAttribute where [AutoId]=?AutoId");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?CatName",MySqlDbType.VarChar ,50,c.CatName),
																MySqlHelper.MakeInParam("?ParentId",MySqlDbType.Int32,4,c.ParentId),
																MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
																MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,c.SortingValue),																
																MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar ,200,c.Remarks),
																MySqlHelper.MakeInParam("?IsPubLished",MySqlDbType.Bit,2,c.IsPublished),
																MySqlHelper.MakeInParam("?SelfAttribute",MySqlDbType.VarChar ,500,c.SelfAttribute),
                                                                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,c.AutoId)
															};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parameters);
		}
		/// <summary>
		/// 删除分类
		/// </summary>
		/// <param name="c">实体</param>
		public int DelCategory(Category c)
		{
			builder=new StringBuilder();
			builder.Append("delete from MisaZo_Category where [AutoId]=?AutoId");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32 ,4,c.AutoId)
															};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parameters);
		}
		/// <summary>
		/// 获取分类
		/// </summary>
		/// <param name="c">实体</param>
		public DataSet GetCategory(Category c)
		{
			builder=new StringBuilder();
			// Same paging path as GetMemberRank(MemberRank), applied to the category table.
			builder.Append(MySqlHelper.SqlBuilder("MisaZo_Category", c.ColumnList, null, c.PageSize, c.PageIndex, "[SortingValue]"));
			return MySqlHelper.RunSqlGetDataSet(builder.ToString());
		}
		/// <summary>
		/// 获取分类
		/// </summary>
		public DataSet GetAttributedCategory()
		{
			// char_length counts characters. A NULL SelfAttribute yields NULL, which fails the >0
			// test, so only categories with a non-empty attribute text are returned.
			return MySqlHelper.RunSqlGetDataSet("select CatName,SelfAttribute from MisaZo_Category where char_length(SelfAttribute)>0");
		}
		/// <summary>
		/// 根据语言包编号查询
		/// </summary>
		public DataSet GetCategory(string Languages)
		{
			builder=new StringBuilder();
			// The language filter is an exact match, with the highest SortingValue first.
			builder.Append("select * from MisaZo_Category where [Languages]=?Languages order by [SortingValue] desc");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar ,20,Languages)
															};
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parameters);
		}
		/// <summary>
		/// 搜索一分类
		/// </summary>
		/// <param name="ParentId">父级编号</param>
		public DataSet GetCategory(int ParentId)
		{
			builder=new StringBuilder();
			builder.Append("select * from MisaZo_Category where [IsPublished]=?IsPublished and [ParentId]=?ParentId and [Languages]=?Languages");
			// Only published categories. The language comes from the operator's cookie, not from
			// the caller, so results follow whoever is signed in.
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?IsPublished",MySqlDbType.Bit,2,true),
                                                                MySqlHelper.MakeInParam("?ParentId",MySqlDbType.Int32,4,ParentId),
																MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar ,20,MisaZoCookie.ReadOperatorCurrLanguage())
															};
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parameters);
		}
		/// <summary>
		/// 获取分类
		/// </summary>
		public DataSet GetCategory()
		{
			return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Category order by [SortingValue] desc");
		}
		/// <summary>
		/// 获取一分类的名称
		/// </summary>
		/// <param name="c">分类实体</param>
		public string GetCategoryName(Category c)
		{
			// Returns the literal "无" when no category has the id, so callers always get display
			// text.
			object o=string.Empty;
			builder=new StringBuilder();
			builder.Append("Select CatName from MisaZo_Category Where [AutoId]=?AutoId");
			MySqlParameter[] parameters=new MySqlParameter[]{
																MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,c.AutoId)
															};
			o=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parameters);
			return o==null?"无":o.ToString();
		}
		/// <summary>
		/// 获取它的直接上级
		/// </summary>
		public DataTable SearchCategory()
		{
			// Lists each distinct ParentId once and returns the first table, or null if the
			// DataSet has no tables.
			builder=new StringBuilder();
			builder.Append("select distinct ParentId from MisaZo_Category");
			DataSet ds=MySqlHelper.RunSqlGetDataSet(builder.ToString());
			if (ds.Tables.Count>0)
			{
				return ds.Tables[0];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 动态搜索
		/// </summary>
		public DataSet SearchCategory(Category c)
		{
			// The column list is placed in the SQL text, not bound as a parameter. It is therefore
			// accepted only when it consists of word characters, whitespace, brackets, dots,
			// stars, commas and backticks. Null or anything else, such as a list containing ';' or
			// quotes, falls back to *.
			string columnList = c.ColumnList != null && Regex.IsMatch(c.ColumnList, @"^[\w\s\[\]\.\*,`]+$") ? c.ColumnList : "*";
			builder = new StringBuilder();
			// The language filter is always applied. The optional filters below are appended with
			// "and" and each one adds its own parameter.
			builder.Append("select " + columnList + " from MisaZo_Category where  [Languages]=?Languages");
			ArrayList list = new ArrayList();
			list.Add(MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, c.Languages));
			// Null skips the name filter. An empty string still adds like '%%', which matches
			// every non-null name.
			if (c.CatName != null)
			{
				builder.Append(" and [CatName] like concat('%',?CatName,'%')");
				list.Add(MySqlHelper.MakeInParam("?CatName", MySqlDbType.VarChar, 50, c.CatName));
			}
			// AutoId 0 means no id filter.
			if (!c.AutoId.Equals(0))
			{
				builder.Append(" and [AutoId]=?AutoId");
				list.Add(MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, c.AutoId));
			}
			// ParentId -1 means no parent filter, so 0 is filtered on like any other id.
			if (!c.ParentId.Equals(-1))
			{
				builder.Append(" and [ParentId]=?ParentId");
				list.Add(MySqlHelper.MakeInParam("?ParentId", MySqlDbType.Int32, 4, c.ParentId));
			}
			// Converts the ArrayList to the typed array the helper expects. The parameter order
			// follows the order the filters were appended.
			MySqlParameter[] parameters=(MySqlParameter[]) list.ToArray(typeof(MySqlParameter));
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parameters);
		}
		/// <summary>
		/// 根据父ＯＲ编号获取其父ＯＲ及其下级ＯＲ编号
		/// </summary>
		public string GetSubcatIdByParentId(Category c,string retStr)
		{
			// Depth-first walk over children in c.Languages, run once per visited node. It returns
			// a comma-joined text of ids in which ids can repeat. Example: 1 has children 2 and 3,
			// and 2 has child 4; calling with 1 and "" returns "3,2,4,2,4,4,3,3", whose ids are
			// exactly the descendants 2, 3 and 4. The parent links must not form a cycle, or the
			// recursion never ends.
			int CurAutoId=0;
			int ParentAutoId=c.AutoId;
            // DataTable.Select filters the loaded rows in memory by ParentId, so only categories
            // in the same language are followed.
            DataRow[] dr= GetCategory(c.Languages).Tables[0].Select("ParentId="+c.AutoId);
			if (dr.Length > 0)
			{
				for(int i = 0 ; i < dr.Length; i++)
				{
					CurAutoId=Util.ChangeStrToInt(dr[i]["AutoId"].ToString());
					if (retStr.Trim().Length==0)
						retStr=CurAutoId.ToString();
					else
						retStr=retStr+","+CurAutoId;

					// The caller's Category is set to the child's id for the recursion and
					// restored afterwards, so c.AutoId after this call holds the id passed in.
					c.AutoId=CurAutoId;
					// The recursive result already contains retStr, and CurAutoId is put in front
					// again. This is why ids repeat in the returned text.
					retStr=CurAutoId+","+GetSubcatIdByParentId(c,retStr);
					c.AutoId=ParentAutoId;
				}
			}
			else
			{
				// A category with no children adds its own id. Called directly on a leaf 5 with
				// "", this returns ",5" with a leading comma.
				retStr=retStr+","+c.AutoId;
			}
			return retStr;
		}

		/// <summary>
		/// 在商品里面查看是否还有该一级或下级分类
		/// </summary>
		public bool CheckExistsInProduct(Category c)
		{
			// Returns true when any product's ParentId is the category itself or one of its
			// descendants.
			string CurretStr=string.Empty;
			// After this call c.AutoId still holds the category's own id, and the checks below use
			// that value.
			string retStr=GetSubcatIdByParentId(c,CurretStr);

			//如果no该父级且no子级别，则直接从商品表中查是否存在	
			if (retStr.Replace(",","").Trim().Length==0 ||
                retStr.Replace(",", "").Trim().Equals(c.AutoId.ToString()))
			{
				// Taken when the id text without commas is empty or is just the category's own id,
				// as for a leaf. In that case a single parameterised count is enough.
				builder = new StringBuilder();
				builder.Append("select count([autoid]) from MisaZo_Product where [ParentId]=?parentid");
				MySqlParameter[] parameters=new MySqlParameter[]{
																	MySqlHelper.MakeInParam("?parentid",MySqlDbType.Int32,4,c.AutoId)
															};
				object o=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parameters);
				int i=o==null?0:(int)o;
				if (i>0)
					return true;
			}
			else
			{
				builder = new StringBuilder();
				builder.Append("select count([autoid]) from MisaZo_Product where [ParentId] in (");
				// retStr is built only from int values joined by commas, so it can be placed into
				// the IN list directly. Repeated ids in the list do not change the count.
				builder.Append(retStr);
				builder.Append(",");
				// Adds the category's own id, which the descendant text omits when children exist.
				// For the example tree the query becomes in (3,2,4,2,4,4,3,3,1).
				builder.Append(c.AutoId);
				builder.Append(")");
				object o=MySqlHelper.RunSqlGetFirstCellValue(builder.ToString());
				int i=o==null?0:(int)o;
				if (i>0)
					return true;
			}

			// Reached when either count is zero or null.
			return false;
		}
		#endregion



	}
}
