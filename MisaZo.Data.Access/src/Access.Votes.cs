/*
 * Stores and reads news, email templates, vote options, vote themes and payment modes in an Access
 * database through OleDb, as part of the partial data-provider class Access. Each method puts its
 * SQL text in the shared builder field, pairs it with OleDb parameters from
 * AccessHelper.MakeInParam, and passes both to an AccessHelper runner. That runner returns an
 * affected-row count, a DataSet or a single cell. Listing and searching hand paging and ordering
 * to AccessHelper.SqlBuilder, passing the entity's column list, page size, page index, an order
 * column and an optional condition fragment. Adding or editing a vote theme marked open first
 * calls UpdateType, which closes every theme of the operator's current language. Voting reads an
 * option's stored count and writes it back one higher.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.OleDb;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;
using System.Text;
namespace MisaZo.Data
{
    public partial class Access : IDataProvider
    {
        #region 有关新闻的操作
        /// <summary>
        /// 添加新闻
        /// </summary>
        /// <param name="n">News实体</param>
        /// <returns>受影响条数</returns>
        public int AddNews(News n)
        {
            // Each method assigns a new StringBuilder to the shared builder field before
            // appending, so no text from an earlier call, or from a nested call such as
            // GetVoteItem inside SetVoteItemValue, ends up in this statement.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_News(");
            // The column list, the Values list and the parameter array below all follow one order.
            // OleDb binds these values by position, not by their @ names, so adding or moving a
            // column means changing all three together.
            builder.Append("[Title],[Content],[ViewNumber],[SortingValue],[AddingTime],[Publisher],[Origin],[IsPublished],[IsTop],[Languages])");
            builder.Append("Values(@Title,@Content,@ViewNumber,@SortingValue,@AddingTime,@Publisher,@Origin,@IsPublished,@IsTop,@Languages)");

            // AddingTime is taken from the clock at the moment of the call, not from the entity,
            // so whatever n.AddingTime holds is ignored on insert; AutoId is not written here.
            OleDbParameter[] parameters = {
					    AccessHelper.MakeInParam("@Title",                OleDbType.VarChar, 100,    n.Title),
						AccessHelper.MakeInParam("@Content",              OleDbType.LongVarChar, 80000,  n.Content),
						AccessHelper.MakeInParam("@ViewNumber",           OleDbType.Integer,  4,    n.ViewNumber),
						AccessHelper.MakeInParam("@SortingValue",         OleDbType.Integer,  4,    n.SortingValue),
						AccessHelper.MakeInParam("@AddingTime",           OleDbType.Date,     4,    System.DateTime.Now),
                        AccessHelper.MakeInParam("@Publisher",            OleDbType.VarChar,  50,   n.Publisher),
						AccessHelper.MakeInParam("@Origin",               OleDbType.VarChar,  50,   n.Origin),
						AccessHelper.MakeInParam("@IsPublished",          OleDbType.Boolean,  2,    n.IsPublished),
						AccessHelper.MakeInParam("@IsTop",                OleDbType.Boolean,  2,    n.IsTop),
	                    AccessHelper.MakeInParam("@Languages",			  OleDbType.VarChar,  20,   n.Languages) 
					};

            // Returns the helper's affected-row count, which is 1 when this single row is
            // inserted.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 修改新闻
        /// </summary>
        /// <param name="n">News实体</param>
        /// <returns>受影响条数</returns>
        public int EditNews(News n)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_News Set ");
            // Every listed column is rewritten from the entity, so a field left unset on n
            // overwrites the stored value. AddingTime and Languages are not in the list and keep
            // their stored values, and AlteringTime is stamped with the current time.
            builder.Append("[Title]=@Title,[Content]=@Content,[ViewNumber]=@ViewNumber,[SortingValue]=@SortingValue,[AlteringTime]=@AlteringTime,[Publisher]=@Publisher,[Origin]=@Origin,[IsPublished]=@IsPublished,[IsTop]=@IsTop ");
            builder.Append("where [AutoId]=@AutoId ");


            // The first nine entries follow the SET order and @AutoId comes last, matching its
            // place in the WHERE clause under positional binding.
            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@Title",           OleDbType.VarChar,    100,    n.Title),
					AccessHelper.MakeInParam("@Content",         OleDbType.LongVarChar,80000,  n.Content),
					AccessHelper.MakeInParam("@ViewNumber",      OleDbType.Integer,    4,      n.ViewNumber),
					AccessHelper.MakeInParam("@SortingValue",    OleDbType.Integer,    4,      n.SortingValue),
					AccessHelper.MakeInParam("@AlteringTime",    OleDbType.Date,       4,      System.DateTime.Now),
					AccessHelper.MakeInParam("@Publisher",       OleDbType.VarChar,    50,     n.Publisher),
					AccessHelper.MakeInParam("@Origin",          OleDbType.VarChar,    50,     n.Origin),
					AccessHelper.MakeInParam("@IsPublished", 	 OleDbType.Boolean,    2,      n.IsPublished),
					AccessHelper.MakeInParam("@IsTop",           OleDbType.Boolean,    2,      n.IsTop),
					AccessHelper.MakeInParam("@AutoId",		     OleDbType.Integer,    4,      n.AutoId)
					};

            // An AutoId that matches no row gives 0 affected rows rather than an error.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除新闻
        /// </summary>
        /// <param name="n">News实体</param>
        /// <returns>受影响条数</returns>
        public int DelNews(News n)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_News ");
            // Only n.AutoId is read; no other field of the entity plays a part in the delete.
            builder.Append("where [AutoId]=@AutoId ");

            OleDbParameter[] parameters = {
					 AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, n.AutoId)
					};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取某条新闻详细信息
        /// </summary>
        /// <param name="AutoId">新闻编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetNews(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_News ");
            builder.Append("where [AutoId]=@AutoId ");

            OleDbParameter[] parameters = {
					 AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId)
					};

            // Callers such as SetVoteItemValue read Tables[0] of this result; with an unknown
            // AutoId that table has no rows.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 获取新闻列表
        /// </summary>
        /// <param name="n">News实体</param>
        /// <returns>DataSet</returns>
        public DataSet GetNews(News n)
        {
            builder = new StringBuilder();
            // Paged listing with no filter: null is passed as the condition, n.ColumnList picks
            // the columns, n.PageSize and n.PageIndex choose the page, and rows are ordered by
            // [SortingValue]. No parameters are involved, so the parameterless RunSqlGetDataSet is
            // used.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_News", n.ColumnList, null, n.PageSize, n.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据条件搜索新闻
        /// </summary>
        /// <param name="n">News实体</param>
        /// <returns>DataSet</returns>
        public DataSet SearchNews(News n)
        {
            // In this method builder collects only the conditions, and the full statement is built
            // in sqlBuilder at the end.
            builder = new StringBuilder();
            ArrayList parametersList = new ArrayList();

            // An empty string means no filter on Title. A null Title is not equal to "", so it
            // still adds the condition.
            if (n.Title != "")
            {
                // Each fragment starts with " and", so any combination of them can be chained and
                // passed to SqlBuilder as one condition, in the same form GetVoteItemByThemeId and
                // GetVoteOpenTheme pass. The % wildcards are joined around the parameter inside
                // SQL, so the text matches anywhere in the title.
                builder.Append(" and [Title] like '%'+@Title+'%'");
                // Each condition and its parameter are added together and in the same order, which
                // keeps every parameter at the position of its placeholder; skipping a filter
                // skips both.
                parametersList.Add(AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 50, n.Title));
            }

            // Same rule as Title: only an empty string turns the Content filter off.
            if (n.Content != "")
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                parametersList.Add(AccessHelper.MakeInParam("@Content", OleDbType.VarChar, 50, n.Content));
            }

            // DateTime.MinValue marks that no date was given, and then no date condition is added.
            if (!n.AddingTime.Equals(System.DateTime.MinValue))
            {
                // The window covers one day from n.AddingTime. For a value at midnight of day D,
                // rows from D 00:00 up to, but not including, D+1 00:00 match. If n.AddingTime
                // carries a time of day, the window starts at that time instead.
                builder.Append(" and [AddingTime] >= @AddingTime and [AddingTime]<dateadd(\"d\",1,@AddingTimeEnd)");
                parametersList.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, n.AddingTime));
                // The same value is passed twice because the statement has two placeholders and
                // positional binding needs one parameter for each.
                parametersList.Add(AccessHelper.MakeInParam("@AddingTimeEnd", OleDbType.Date, 8, n.AddingTime));
            }

            // Empty string turns the Publisher filter off; any other value is matched as a
            // substring.
            if (n.Publisher != "")
            {
                builder.Append(" and [Publisher] like '%'+@Publisher+'%'");
                parametersList.Add(AccessHelper.MakeInParam("@Publisher", OleDbType.VarChar, 50, n.Publisher));
            }

            // IsPublished and IsTop are nullable. Null leaves the flag unfiltered, while true or
            // false keeps only rows with that exact value.
            if (n.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=@IsPublished");
                parametersList.Add(AccessHelper.MakeInParam("@IsPublished", OleDbType.Boolean, 2, n.IsPublished));
            }

            if (n.IsTop != null)
            {
                builder.Append(" and [IsTop]=@IsTop");
                parametersList.Add(AccessHelper.MakeInParam("@IsTop", OleDbType.Boolean, 2, n.IsTop));
            }

            // ArrayList.ToArray with a type yields a typed OleDbParameter array. When no filter
            // was set, this array is empty and builder holds no text.
            OleDbParameter[] parameters = (OleDbParameter[])parametersList.ToArray(typeof(OleDbParameter));

            sqlBuilder = new StringBuilder();
            // A second shared field, sqlBuilder, holds the paged statement, so the condition text
            // in builder stays intact while it is passed in. Search results are ordered by
            // [SortingValue] like the plain list.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_News", n.ColumnList, builder.ToString(), n.PageSize, n.PageIndex, "[SortingValue]"));
            
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }

        #endregion

        #region 有关邮件模板的操作

        /// <summary>
        /// 添加邮件模板
        /// </summary>
        /// <param name="et">EmailTemplate实体</param>
        /// <returns>受影响条数</returns>
        public int AddEmailTemplate(EmailTemplate et)
        {
            ///构造要执行的语句内容

            builder = new StringBuilder();
            // Languages is written only here; EditEmailTemplate leaves it unchanged.
            builder.Append("insert into MisaZo_EmailTemplate");
            builder.Append("([TemplateName],[TemplateContent],[AddingTime],[SymbolIntroduction],[Languages])");
            builder.Append("values(@TemplateName,@TemplateContent,@AddingTime,@SymbolIntroduction,@Languages)");

            // AddingTime comes from DateTime.Now at insert time, not from the entity, and the
            // array order matches the values list above.
            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@TemplateName",           OleDbType.VarChar,	   50,      et.TemplateName),
					AccessHelper.MakeInParam("@TemplateContent",        OleDbType.LongVarChar, 80000,   et.TemplateContent),
					AccessHelper.MakeInParam("@AddingTime",             OleDbType.Date,        4,       System.DateTime.Now),
					AccessHelper.MakeInParam("@SymbolIntroduction",     OleDbType.VarChar,	   500,     et.SymbolIntroduction),
					AccessHelper.MakeInParam("@Languages",			    OleDbType.VarChar,	   20,      et.Languages)
					};

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 修改邮件模板
        /// </summary>
        /// <param name="et">EmailTemplate实体</param>
        /// <returns>受影响条数</returns>
        public int EditEmailTemplate(EmailTemplate et)
        {
            ///构造要执行的语句内容

            builder = new StringBuilder();
            // AddingTime and Languages keep their stored values, and AlteringTime receives the
            // current time.
            builder.Append("update MisaZo_EmailTemplate Set ");
            builder.Append("[TemplateName]=@TemplateName,[TemplateContent]=@TemplateContent,[AlteringTime]=@AlteringTime,[SymbolIntroduction]=@SymbolIntroduction ");
            builder.Append("where [AutoId]=@AutoId ");

            // @AutoId is last because it is the last placeholder, after the four SET values.
            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@TemplateName",           OleDbType.VarChar,	    50,     et.TemplateName),
					AccessHelper.MakeInParam("@TemplateContent",        OleDbType.LongVarChar,  80000,  et.TemplateContent),
					AccessHelper.MakeInParam("@AlteringTime",           OleDbType.Date,	        4,      System.DateTime.Now),
					AccessHelper.MakeInParam("@SymbolIntroduction",     OleDbType.VarChar,  	500,    et.SymbolIntroduction),
					AccessHelper.MakeInParam("@AutoId",        		    OleDbType.Integer,      4,      et.AutoId)
					};

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除邮件模板
        /// </summary>
        /// <param name="et">EmailTemplate实体</param>
        /// <returns>受影响条数</returns>
        public int DelEmailTemplate(EmailTemplate et)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_EmailTemplate ");
            builder.Append("where [AutoId]=@AutoId");

            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, et.AutoId)
					};
            // Returns 0 when no template has that AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取某条邮件模板详细信息
        /// </summary>
        /// <param name="AutoId">模板编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetEmailTemplate(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_EmailTemplate ");
            builder.Append("where [AutoId]=@AutoId");

            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@AutoId",OleDbType.Integer, 4, AutoId)
					};

            // The result holds the template row with all its columns, or an empty table for an
            // unknown AutoId.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取邮件模板列表
        /// </summary>
        /// <param name="et">EmailTemplate实体</param>
        /// <returns>DataSet</returns>
        public DataSet GetEmailTemplate(EmailTemplate et)
        {
            builder = new StringBuilder();
            // Unlike the news and vote lists, templates are paged in [AutoId] order.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_EmailTemplate", et.ColumnList, null, et.PageSize, et.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据条件搜索邮件模板
        /// </summary>
        /// <param name="et">EmailTemplate实体</param>
        /// <returns>DataSet</returns>
        public DataSet SearchEmailTemplate(EmailTemplate et)
        {
            // Always returns null, so a caller must check for null before reading any table.
            return null;
        }

        #endregion

        #region 有关投票项的操作

        /// <summary>
        /// 添加投票项
        /// </summary>
        /// <param name="vi">VoteItem实体</param>
        /// <returns>受影响条数</returns>
        public int AddVoteItem(VoteItem vi)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_VoteItem");
            // VotingNum is taken from the entity on insert, so a new option starts with whatever
            // count the caller supplies.
            builder.Append("([ThemeId],[ItemContent],[VotingNum],[SortingValue],[Languages])");
            builder.Append("values(@ThemeId,@ItemContent,@VotingNum,@SortingValue,@Languages)");

            // ThemeId links the option to its row in MisaZo_VoteTheme; GetVoteOpenTheme joins on
            // this value.
            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@ThemeId",          OleDbType.Integer,	4,       vi.ThemeId),
					AccessHelper.MakeInParam("@ItemContent",      OleDbType.VarChar,	100,     vi.ItemContent),
					AccessHelper.MakeInParam("@VotingNum",        OleDbType.Integer,	4,       vi.VotingNum),
					AccessHelper.MakeInParam("@SortingValue",     OleDbType.Integer,	4,       vi.SortingValue),
					AccessHelper.MakeInParam("@Languages",			  OleDbType.VarChar,	20,      vi.Languages)
					};

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 编辑投票项信息 
        /// </summary>
        /// <param name="vi">VoteItem实体</param>
        /// <returns>受影响条数</returns>
        public int EditVoteItem(VoteItem vi)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_VoteItem set ");
            // Unlike the other edit methods, Languages is rewritten here as well. VotingNum is set
            // from the entity too, so the stored count becomes whatever the caller passes.
            builder.Append("[ThemeId]=@ThemeId,[ItemContent]=@ItemContent,[VotingNum]=@VotingNum,[SortingValue]=@SortingValue,[Languages]=@Languages ");
            builder.Append("where [AutoId]=@AutoId ");

            // Six parameters in SET order, with @AutoId last for the WHERE clause.
            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@ThemeId",          OleDbType.Integer,	4,      vi.ThemeId),
					AccessHelper.MakeInParam("@ItemContent",      OleDbType.VarChar,	100,    vi.ItemContent),
					AccessHelper.MakeInParam("@VotingNum",        OleDbType.Integer,	4,      vi.VotingNum),
					AccessHelper.MakeInParam("@SortingValue",     OleDbType.Integer,	4,      vi.SortingValue),
					AccessHelper.MakeInParam("@Languages",			  OleDbType.VarChar,	20,     vi.Languages),
					AccessHelper.MakeInParam("@AutoId",    		    OleDbType.Integer,	4,      vi.AutoId)
					};

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除投票项
        /// </summary>
        /// <param name="vi">VoteItem实体</param>
        /// <returns>受影响条数</returns>
        public int DelVoteItem(VoteItem vi)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_VoteItem ");
            builder.Append("where [AutoId]=@AutoId ");

            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, vi.AutoId)
					};

            // Returns 0 when no option has that AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取某条投票项信息
        /// </summary>
        /// <param name="AutoId">编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetVoteItem(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_VoteItem ");
            builder.Append("where [AutoId]=@AutoId ");

            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId)
					};

            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取投票项列表
        /// </summary>
        /// <param name="vi">VoteItem实体</param>
        /// <returns>DataSet</returns>
        public DataSet GetVoteItem(VoteItem vi)
        {
            builder = new StringBuilder();
            // Lists options of every theme together, paged and ordered by [SortingValue]; use
            // GetVoteItemByThemeId for a single theme.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_VoteItem", vi.ColumnList, null, vi.PageSize, vi.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据主题编号获取某个投票项列表
        /// </summary>
        /// <param name="vi">VoteItem实体</param>
        /// <returns>DataSet</returns>
        public DataSet GetVoteItemByThemeId(VoteItem vi)
        {
            builder = new StringBuilder();
            // This is only a condition fragment, which SqlBuilder puts into the paged select, and
            // @ThemeId is its one placeholder.
            builder.Append("and [ThemeId]=@ThemeId");

            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@ThemeId", OleDbType.Integer, 4, vi.ThemeId)
					};

            sqlBuilder = new StringBuilder();
            // Options of one theme come back in [AutoId] order, not [SortingValue].
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_VoteItem", vi.ColumnList, builder.ToString(), vi.PageSize, vi.PageIndex, "[AutoId]"));

            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }

        /// <summary>
        /// 设置投票项投票数
        /// </summary>
        /// <param name="AutoId">投票项编号</param>
        /// <returns>受影响条数</returns>
        public int SetVoteItemValue(int AutoId)
        {
            // The row is read through GetVoteItem, which overwrites the builder field; builder is
            // replaced below before the update is built. If no row has this AutoId, Rows[0] throws
            // IndexOutOfRangeException and no update runs.
            DataTable dataTable = GetVoteItem(AutoId).Tables[0];

            // Column index 3 relies on the column order that "select *" returns for
            // MisaZo_VoteItem, where that position holds VotingNum. Example: a stored 7 writes
            // back 8.
            int iVoteItemValue = Util.ChangeStrToInt(dataTable.Rows[0][3].ToString()) + 1;

            builder = new StringBuilder();
            // The new count is written as an absolute value computed in C#, not as an increment in
            // SQL.
            builder.Append("update MisaZo_VoteItem set [VotingNum] = @VotingNum where [AutoId]=@AutoId");

            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@VotingNum",    OleDbType.Integer,	4,      iVoteItemValue),
					AccessHelper.MakeInParam("@AutoId",    	  OleDbType.Integer,	4,      AutoId)
					};

            // Returns 1 when the option's row is updated.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 根据条件搜索投票项
        /// </summary>
        /// <param name="vi">VoteItem实体</param>
        /// <returns>DataSet</returns>
        public DataSet SearchVoteItem(VoteItem vi)
        {
            return null;
        }

        #endregion

        #region 有关投票主题项的操作

        /// <summary>
        /// 添加投票主题
        /// </summary>
        /// <param name="vt">VoteTheme实体</param>
        /// <returns>受影响条数</returns>
        public int AddVoteTheme(VoteTheme vt)
        {
            // Opening a theme first closes every theme of its language, so at most one is open. A
            // theme that is not being opened skips that step.
            if (UpdateType(vt.ThemeOpen) >= 0)
            {
                // Reached when UpdateType returned zero or more. That is 1 when the theme is not
                // being opened, or otherwise the number of rows the close step changed.
                builder = new StringBuilder();
                builder.Append("insert into MisaZo_VoteTheme");
                builder.Append("([ThemeContent],[ThemeOpen],[AddingTime],[SortingValue],[Languages])");
                // ThemeOpen is written after the close step, so a theme added as open stays open
                // and the close step cannot reset it.
                builder.Append(" values(@ThemeContent,@ThemeOpen,@AddingTime,@SortingValue,@Languages)");

                OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@ThemeContent",    OleDbType.VarChar,          100,   vt.ThemeContent),
					AccessHelper.MakeInParam("@ThemeOpen",   	 OleDbType.Boolean,	         2,     vt.ThemeOpen),
					AccessHelper.MakeInParam("@AddingTime",      OleDbType.Date,	         4,     System.DateTime.Now),
					AccessHelper.MakeInParam("@SortingValue",    OleDbType.Integer,          4,     vt.SortingValue),
					AccessHelper.MakeInParam("@Languages",			 OleDbType.VarChar,	         20,    vt.Languages)
					};

                // Returns 1 for the inserted theme row.
                return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
            }
            else
            {
                // -1 signals a negative result from the close step, and in that case no insert is
                // attempted.
                return -1;
            }
        }

        /// <summary>
        /// When Type is true, closes the themes of the operator's current language. False and null
        /// return 1 at once without touching the database. Otherwise the result is the helper's
        /// affected-row count, which is 0 when that language has no themes, so callers test for
        /// zero or more rather than more than zero.
        /// </summary>
        public int UpdateType(bool? Type)
        {
            if (Type == true)
            {
                builder = new StringBuilder();
                // Every row in MisaZo_VoteTheme of the operator's current language gets ThemeOpen
                // set to false.
                builder.Append("Update MisaZo_VoteTheme set [ThemeOpen]=@Type where [Languages]=@Languages");

                // The language comes from the operator's cookie, not from the theme being saved. A
                // theme whose Languages differs from the operator's language therefore closes the
                // themes of the operator's language, not its own. @Type carries false, the value
                // written.
                OleDbParameter[] parameters = { AccessHelper.MakeInParam("@Type", OleDbType.Boolean, 2, false), AccessHelper.MakeInParam("@Languages", OleDbType.VarChar, 20, MisaZoCookie.ReadOperatorCurrLanguage()) };

                return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
            }
            return 1;
        }

        /// <summary>
        /// 编辑投票主题
        /// </summary>
        /// <param name="vt">VoteTheme实体</param>
        /// <returns>受影响条数</returns>
        public int EditVoteTheme(VoteTheme vt)
        {
            // Same order as AddVoteTheme: the close step runs first and this row's ThemeOpen is
            // written afterwards, so editing a theme as open leaves it open.
            if (UpdateType(vt.ThemeOpen) >= 0)
            {
                builder = new StringBuilder();
                builder.Append("update MisaZo_VoteTheme set ");
                // Languages and AddingTime are not in the SET list and keep their stored values.
                builder.Append("[ThemeContent]=@ThemeContent,[ThemeOpen]=@ThemeOpen,[AlteringTime]=@AlteringTime,[SortingValue]=@SortingValue ");
                builder.Append("where [AutoId]=@AutoId ");

                OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@ThemeContent",    OleDbType.VarChar,    100,      vt.ThemeContent),
					AccessHelper.MakeInParam("@ThemeOpen",       OleDbType.Boolean,    2,        vt.ThemeOpen),
					AccessHelper.MakeInParam("@AlteringTime",    OleDbType.Date,	     4,        System.DateTime.Now),
					AccessHelper.MakeInParam("@SortingValue",    OleDbType.Integer,    4,        vt.SortingValue),
					AccessHelper.MakeInParam("@AutoId",    		 OleDbType.Integer,	 4,        vt.AutoId)
					};

                return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
            }
            else
            {
                // -1 means the close step reported a negative result, and the update was not run.
                return -1;
            }
        }

        /// <summary>
        /// 删除投票主题
        /// </summary>
        /// <param name="vt">VoteTheme实体</param>
        /// <returns>受影响条数</returns>
        public int DelVoteTheme(VoteTheme vt)
        {
            builder = new StringBuilder();
            // Only the theme row is deleted here; its options in MisaZo_VoteItem are not touched
            // by this statement.
            builder.Append("delete from MisaZo_VoteTheme where ");
            builder.Append("[AutoId]=@AutoId");

            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, vt.AutoId)
					};
            // Returns 0 for an unknown AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取某条主题详细信息
        /// </summary>
        /// <param name="AutoId">主题编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetVoteTheme(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_VoteTheme where [AutoId]=@AutoId");

            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@AutoId",OleDbType.Integer, 4, AutoId)
					};

            // Returns all columns of the one theme row, or an empty table for an unknown AutoId.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取投票主题列表
        /// </summary>
        /// <param name="vt">VoteTheme实体</param>
        /// <returns>DataSet</returns>
        public DataSet GetVoteTheme(VoteTheme vt)
        {
            builder = new StringBuilder();
            // Paged, unfiltered list of themes of every language and both open states, in
            // [SortingValue] order.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_VoteTheme", vt.ColumnList, null, vt.PageSize, vt.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据条件搜索投票主题
        /// </summary>
        /// <param name="vt">VoteTheme实体</param>
        /// <returns>DataSet</returns>
        public DataSet SearchVoteTheme(VoteTheme vt)
        {
            return null;
        }


        #endregion

        #region 公用于投票开页面

        /// <summary>
        /// 获取开放的主题项及主题下所有投票项
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetVoteOpenTheme()
        {
            builder = new StringBuilder();
            // The comma join with the AutoId = ThemeId condition acts as an inner join, so an open
            // theme with no options yields no rows. Access stores a true Yes/No value as -1, so
            // the literal selects open themes. The aliases are lowercase, and callers read the
            // columns under those names.
            builder.Append("select MisaZo_VoteTheme.[ThemeContent] as  themecontent,MisaZo_VoteTheme.[ThemeOpen] as themeopen,MisaZo_VoteItem.[AutoId] as autoid,MisaZo_VoteItem.[ThemeId] as themeid,MisaZo_VoteItem.[ItemContent] as itemcontent,MisaZo_VoteItem.[VotingNum] as votingnum,MisaZo_VoteItem.[SortingValue] as sortingvalue from MisaZo_VoteTheme,MisaZo_VoteItem where MisaZo_VoteTheme.[Languages]=@Languages and MisaZo_VoteTheme.[ThemeOpen]=-1 and MisaZo_VoteTheme.[AutoId]=MisaZo_VoteItem.[ThemeId]");

            // Only the language is a parameter, read from the operator's cookie; the open flag is
            // a literal in the text.
            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@Languages",           OleDbType.VarChar,	          20,     MisaZoCookie.ReadOperatorCurrLanguage())
					};

            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取开放主题项
        /// </summary>
        /// <param name="vt">VoteTheme实体</param>
        /// <returns>DataSet</returns>
        public DataSet GetVoteOpenTheme(VoteTheme vt)
        {
            builder = new StringBuilder();

            // One parameter for the single placeholder in the condition passed to SqlBuilder
            // below.
            OleDbParameter[] parameters = {
					AccessHelper.MakeInParam("@ThemeOpen",OleDbType.Boolean,2, true)
					};

            // Unlike the join above, this list is not limited to one language; open themes of
            // every language are paged in [SortingValue] order.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_VoteTheme", vt.ColumnList, "and [ThemeOpen]=@ThemeOpen", vt.PageSize, vt.PageIndex, "[SortingValue]"));

            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取开放主题编号
        /// </summary>
        /// <returns>主题编号</returns>
        public int GetVoteOpenThemeId()
        {
            builder = new StringBuilder();
            // TOP 1 with no ORDER BY and no language filter: when several themes are open, for
            // example one per language, this statement does not fix which AutoId is returned.
            builder.Append("select  top 1 [AutoId] from MisaZo_VoteTheme where [ThemeOpen]=@ThemeOpen");

            OleDbParameter[] parameters = { 
                AccessHelper.MakeInParam("@ThemeOpen", OleDbType.Boolean, 2, true) 
            };
            
            object o = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);

            // When no theme is open, the helper returns null and the method returns 0.
            if (o == null)
                return 0;

            // The cell is turned into a string and then an int through Util.ChangeStrToInt.
            return Util.ChangeStrToInt(o.ToString());
        }

        #endregion


        #region 支付方式操作

        /// <summary>
        /// 添加支付方式
        /// </summary>
        /// <param name="pm">PaymentMode实体</param>
        /// <returns>受影响条数</returns>
        public int AddPaymentMode(PaymentMode pm)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_PayMentMode");
            // Twelve columns; the values list and the parameter array follow the same order.
            builder.Append("([PaymentModeName],[SortingValue],[PaymentModeDetails],[BackRemarks],[AddingTime],[IsOpen],[Languages],[AccountId],[Payee],[BankName],[BankLogo],[SmallBankLogo])values(");
            builder.Append("@PaymentModeName,@SortingValue,@PaymentModeDetails,@BackRemarks,@AddingTime,@IsOpen,@Languages,@AccountId,@Payee,@BankName,@BankLogo,@SmallBankLogo)");

            // AddingTime is taken from DateTime.Now, not the entity. The remaining eleven values
            // come from pm in column order.
            OleDbParameter[] parameters = { 
                        AccessHelper.MakeInParam("@PaymentModeName", OleDbType.VarChar, 50, pm.PaymentModeName),
                        AccessHelper.MakeInParam("@SortingValue", OleDbType.Integer, 4, pm.SortingValue),
                        AccessHelper.MakeInParam("@PaymentModeDetails", OleDbType.VarChar, 500, pm.PaymentModeDetails),
                        AccessHelper.MakeInParam("@BackRemarks", OleDbType.VarChar, 200, pm.BackRemarks),
                        AccessHelper.MakeInParam("@AddingTime", OleDbType.Date,0, System.DateTime.Now),
                        AccessHelper.MakeInParam("@IsOpen",	OleDbType.Boolean, 2, pm.IsOpen),
                        AccessHelper.MakeInParam("@Languages", OleDbType.VarChar, 20, pm.Languages),
                        AccessHelper.MakeInParam("@AccountId", OleDbType.VarChar, 50, pm.AccountId),
                        AccessHelper.MakeInParam("@Payee", OleDbType.VarChar, 50, pm.Payee),
                        AccessHelper.MakeInParam("@BankName", OleDbType.VarChar, 50, pm.BankName), 
                        AccessHelper.MakeInParam("@BankLogo", OleDbType.VarChar, 100, pm.BankLogo),
                        AccessHelper.MakeInParam("@SmallBankLogo", OleDbType.VarChar, 100, pm.SmallBankLogo)
                   };
            // Returns 1 when the payment-mode row is inserted.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        #endregion
    }
}
