/*
 * Stores and reads product comments in the MisaZo_ProComment table through SqlHelper, with one
 * method per operation. The write methods (add, member add, edit, reply, delete) build a
 * parameterized statement and return the affected row count. The read methods return a DataSet: by
 * key, by member, by product, as a page, or as a filtered page. Each method first replaces the
 * builder field with a new StringBuilder, so text from an earlier call never reaches the next
 * statement. List and search pages are built by SqlHelper.SqlBuilder from a table name, a column
 * list, optional condition text, page size, page index and a sort column.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using MisaZo.Common;
using System.Data.SqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// 产品评论
    /// </summary>
    public partial class SqlServer : IDataProvider
    {
        #region 添加评论
        /// <summary>
        /// 添加评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public int AddProComment(ProComment pc)
        {
            // The insert stamps AddingTime with the web server's DateTime.Now, not pc.AddingTime,
            // so any value the caller set there is ignored; every other listed column comes from
            // pc.
            builder = new System.Text.StringBuilder();
            builder.Append("insert into MisaZo_ProComment");
            builder.Append("([ProId],[Title],[Content],[IsChecked],[AddingTime],[IsShielded],[ShieldReason],");
            builder.Append("[IsReplied],[ReplyingContent],[ReplyingTime],[ReplierName],[Ip],[Languages],[Email],[MemberId])");         
            builder.Append("values(@ProId,@Title,@Content,@IsChecked,@AddingTime,@IsShielded,@ShieldReason,");
            builder.Append("@IsReplied,@ReplyingContent,@ReplyingTime,@ReplierName,@Ip,@Languages,@Email,@MemberId)");
            SqlParameter[] parameters = { 
                SqlHelper.MakeInParam("@ProId", SqlDbType.Int, 4, pc.ProId),
                SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 50, pc.Title),
                SqlHelper.MakeInParam("@Content", SqlDbType.NVarChar, 1500, pc.Content),
                SqlHelper.MakeInParam("@IsChecked", SqlDbType.Bit, 2, pc.IsChecked),
                SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 4, System.DateTime.Now),
                SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2, pc.IsShielded),
                SqlHelper.MakeInParam("@ShieldReason", SqlDbType.NVarChar, 50, pc.ShieldReason),
                SqlHelper.MakeInParam("@IsReplied", SqlDbType.Bit, 2, pc.IsReplied),
                SqlHelper.MakeInParam("@ReplyingContent", SqlDbType.NVarChar, 1500, pc.ReplyingContent),
                SqlHelper.MakeInParam("@ReplyingTime", SqlDbType.SmallDateTime, 4, pc.ReplyingTime),
                SqlHelper.MakeInParam("@ReplierName", SqlDbType.NVarChar, 50, pc.ReplierName),
                SqlHelper.MakeInParam("@Ip", SqlDbType.NVarChar, 20, pc.Ip),
                SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, pc.Languages),
                SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 100, pc.Email),
                SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, pc.MemberId)
            };           
            // Returns the number of rows inserted, normally 1; an exception raised inside
            // SqlHelper is not caught here.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        #endregion

        #region 会员评论
        /// <summary>
        /// 会员评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public int AddMemberProComment(ProComment pc)
        {
            // A shorter insert that writes only seven columns, so AddingTime, Languages, Email and
            // the shielding and reply columns get whatever the table gives unlisted columns (a
            // default or NULL).
            builder = new System.Text.StringBuilder();
            builder.Append("insert into MisaZo_ProComment");
            builder.Append("([ProId],[Title],[Content],[MemberId],[IsChecked],[IsReplied],[Ip]) ");
            builder.Append("values(@ProId,@Title,@Content,@MemberId,@IsChecked,@IsReplied,@Ip)");
            SqlParameter[] parameters = { 
                SqlHelper.MakeInParam("@ProId", SqlDbType.Int, 4, pc.ProId),
                SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 50, pc.Title),
                SqlHelper.MakeInParam("@Content", SqlDbType.NVarChar, 1500, pc.Content),
                SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, pc.MemberId),
                SqlHelper.MakeInParam("@IsChecked", SqlDbType.Bit, 2, pc.IsChecked),
                SqlHelper.MakeInParam("@IsReplied", SqlDbType.Bit, 2, pc.IsReplied),                
                SqlHelper.MakeInParam("@Ip", SqlDbType.NVarChar, 20, pc.Ip) 
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion

        #region 编辑评论
        /// <summary>
        /// 编辑评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public int EditProComment(ProComment pc)
        {
            // Updates the text, flags, reply text and email of the row with pc.AutoId; ProId,
            // AddingTime, ReplyingTime, Ip, Languages and MemberId stay unchanged.
            builder = new System.Text.StringBuilder();
            builder.Append("update MisaZo_ProComment set ");
            builder.Append("[Title]=@Title,[Content]=@Content,[IsChecked]=@IsChecked,[IsShielded]=@IsShielded,[ShieldReason]=@ShieldReason,");
            builder.Append("[IsReplied]=@IsReplied,[ReplyingContent]=@ReplyingContent,[ReplierName]=@ReplierName,[Email]=@Email where [AutoId]=@AutoId");
            SqlParameter[] parameters = { 
                SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 50, pc.Title),
                SqlHelper.MakeInParam("@Content", SqlDbType.NVarChar, 1500, pc.Content),
                SqlHelper.MakeInParam("@IsChecked", SqlDbType.Bit, 2, pc.IsChecked),
                SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2, pc.IsShielded),
                SqlHelper.MakeInParam("@ShieldReason", SqlDbType.NVarChar, 50, pc.ShieldReason),
                SqlHelper.MakeInParam("@IsReplied", SqlDbType.Bit, 2, pc.IsReplied),
                SqlHelper.MakeInParam("@ReplyingContent", SqlDbType.NVarChar, 1500, pc.ReplyingContent),               
                SqlHelper.MakeInParam("@ReplierName", SqlDbType.NVarChar, 50, pc.ReplierName),
                SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 100, pc.Email),
                SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, pc.AutoId)
            };
            // Returns 0 when no row has that AutoId, so a caller can tell a missing comment from a
            // saved one.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
            
        }
        #endregion

        #region 回复评论
        /// <summary>
        /// 回复评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public int ReplyProComment(ProComment pc)
        {
            // Records a reply together with the moderation flags; IsReplied is always written as
            // true whatever pc.IsReplied holds, and this statement does not set ReplyingTime.
            builder = new System.Text.StringBuilder();
            builder.Append("update MisaZo_ProComment set");
            builder.Append(" [ShieldReason]=@ShieldReason,[ReplyingContent]=@ReplyingContent,[ReplierName]=@ReplierName,");
            builder.Append("[IsShielded]=@IsShielded,[IsChecked]=@IsChecked,[IsReplied]=@IsReplied");
            builder.Append(" where [AutoId]=@AutoId");
            SqlParameter[] parameters = { 
                SqlHelper.MakeInParam("@ShieldReason", SqlDbType.NVarChar, 100, pc.ShieldReason),
                SqlHelper.MakeInParam("@ReplyingContent", SqlDbType.NVarChar, 1500, pc.ReplyingContent),
                SqlHelper.MakeInParam("@ReplierName", SqlDbType.NVarChar, 50, pc.ReplierName),           
                SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2, pc.IsShielded),
                SqlHelper.MakeInParam("@IsChecked", SqlDbType.Bit, 2, pc.IsChecked),
                SqlHelper.MakeInParam("@IsReplied", SqlDbType.Bit, 2, true),
                SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, pc.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion

        #region 删除评论
        /// <summary>
        /// 删除评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public int DelProComment(ProComment pc)
        {
            // Deletes by AutoId only and reads no other field of pc; returns 0 if the row is
            // already gone.
            builder = new System.Text.StringBuilder();
            builder.Append("delete from MisaZo_ProComment where [AutoId]=@AutoId");
            SqlParameter[] parameters = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, pc.AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion

        #region 获取一个评论
        /// <summary>
        /// 获取一个评论
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetProComment(int AutoId)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("select * from MisaZo_ProComment where [AutoId]=@AutoId");
            SqlParameter[] parameters = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            // The first table of the DataSet holds at most one row, because AutoId is the key that
            // edit, reply and delete also use.
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        #endregion

        #region 获取会员评论
        /// <summary>
        /// 获取会员评论
        /// </summary>
        /// <param name="MemberId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetProComment(string MemberId)
        {
            builder = new System.Text.StringBuilder();
            // The language returned by MisaZoCookie.ReadOperatorCurrLanguage is a second filter,
            // so a member's comments stored under another Languages value are not returned.
            builder.Append("select * from MisaZo_ProComment where [Languages]=@Languages and [MemberId]=@MemberId");
            SqlParameter[] parameters = { 
                SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, MisaZoCookie.ReadOperatorCurrLanguage()),
                SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 100, MemberId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        #endregion

        #region 获取商品评论
        /// <summary>
        /// 获取商品评论
        /// </summary>
        /// <param name="proId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetProCommentbyProId(int proId)
        {
            builder = new System.Text.StringBuilder();
            // Rows are ordered by AddingTime descending, so the newest comments come first; there
            // is no paging, so every comment of the product is loaded.
            builder.Append("Select * from misazo_procomment where [ProId]=@proId order by [AddingTime] desc");
            SqlParameter[] parameters = { SqlHelper.MakeInParam("@proId", SqlDbType.Int, 4, proId) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        #endregion

        #region 获取评论列表
        /// <summary>
        /// 获取评论列表
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public System.Data.DataSet GetProComment(ProComment pc)
        {
            // Lists from the same table the add methods write to, and the sort
            // column comes from pc.SortingName unparameterised.
            builder = new System.Text.StringBuilder();
            // No condition text is passed, so the page spans the whole table; pc supplies only the
            // columns, page size, page index and sort.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_ProComment", pc.ColumnList, null, pc.PageSize, pc.PageIndex, pc.SortingName));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #region 搜索评论
        /// <summary>
        /// 搜索评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public System.Data.DataSet SearchProComment(ProComment pc)
        {
            // Here builder holds only the condition fragment, and list collects the matching
            // parameters in the same order; each optional filter appends both or neither.
            builder = new System.Text.StringBuilder();
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            // A ProId of 0 means no product filter, so a search cannot target product 0.
            if (pc.ProId != 0)
            {
                // Each fragment starts with " and ", so fragments chain: ProId 5 plus Title "red"
                // gives " and [ProId]=@ProId and [Title] like '%'+@Title+'%'" with two parameters.
                builder.Append(" and [ProId]=@ProId");
                list.Add(SqlHelper.MakeInParam("@ProId", SqlDbType.Int, 4, pc.ProId));
            }
            // An empty string skips the filter; otherwise the pattern is built in SQL around the
            // parameter, so the title text matches as a substring.
            if (pc.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                list.Add(SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 50, pc.Title));
            }
            if (pc.MemberId != "")
            {
                builder.Append(" and [MemberId] = @MemberId");
                list.Add(SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 100, pc.MemberId));
            }
            // Content, and below it ReplyingContent, use the same substring match as Title and are
            // skipped on an empty string.
            if (pc.Content != "")
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                list.Add(SqlHelper.MakeInParam("@Content", SqlDbType.NVarChar, 50, pc.Content));
            }
            // Each of the three flag filters is added only when its value is not null, which lets
            // a caller leave that flag open.
            if (pc.IsChecked != null)
            {
                builder.Append(" and [IsChecked]=@IsChecked");
                list.Add(SqlHelper.MakeInParam("@IsChecked", SqlDbType.Bit, 2, pc.IsChecked));
            }
            if (pc.IsReplied != null)
            {
                builder.Append(" and [IsReplied]=@IsReplied");
                list.Add(SqlHelper.MakeInParam("@IsReplied", SqlDbType.Bit, 2, pc.IsReplied));
            }
            if (pc.IsShielded != null)
            {
                builder.Append(" and [IsShielded]=@IsShielded");
                list.Add(SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2, pc.IsShielded));
            }
            // DateTime.MinValue means no date filter.
            if (!pc.AddingTime.Equals(System.DateTime.MinValue))
            {
                // Matches a 24-hour window starting at the given value. A value at midnight
                // selects every comment of that day; a value with a time of day moves the window
                // into the next day.
                builder.Append(" and [AddingTime]>=@AddingTime and [AddingTime]<dateadd(day,1,@AddingTime)");
                list.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 8, pc.AddingTime));
            }
            if (pc.ReplyingContent != "")
            {
                builder.Append(" and [ReplyingContent] like '%'+@ReplyingContent+'%'");
                list.Add(SqlHelper.MakeInParam("@ReplyingContent", SqlDbType.NVarChar, 50, pc.ReplyingContent));
            }

            // The ArrayList becomes a typed array for SqlHelper; with no filter set it is empty
            // and the condition text is "".
            SqlParameter[] parameters = (SqlParameter[])list.ToArray(typeof(SqlParameter));
            sqlBuilder = new System.Text.StringBuilder();
            // Search results are always ordered by [AutoId], whatever pc.SortingName holds.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_ProComment", pc.ColumnList, builder.ToString(), pc.PageSize, pc.PageIndex, "[AutoId]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }
        #endregion
    }
}
