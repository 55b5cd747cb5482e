/*
 * Feedback data access for history messages, product inquiries, shortage replies, site notes and
 * reply notes, each method running one parameterized statement through SqlHelper. Single-row
 * methods build fixed SQL in the builder member shared across the partial class. The search
 * methods use it instead to collect optional filter fragments, each starting with " and", beside
 * an ArrayList of matching parameters, then pass both with the entity's paging values to
 * SqlHelper.SqlBuilder. Reads return DataSets; edits, inserts and deletes return affected-row
 * counts.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using System.Data.SqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// 客户反馈：操作员历史留言、商品咨询、缺货登记回复、站内短信
    /// </summary>
    public partial class SqlServer
    {
        #region 历史留言
        public DataSet GetMemberHistoryMessage(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_HistoryMessage where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            // Looks up one message by AutoId; the overload below pages through one member's
            // messages.
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public DataSet GetMemberHistoryMessage(HistoryMessage hm)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, hm.MemberId) };
            // The MemberId filter is always applied, so an empty MemberId matches only messages
            // stored with an empty id; all columns, ordered by [AutoId].
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_HistoryMessage", "*", " and [MemberId]=@MemberId", hm.PageSize, hm.PageIndex, "[AutoId]"), para);
        }

        public int EditMemberHistoryMessage(HistoryMessage hm)
        {
            builder = new StringBuilder();
            // Content, MemberId and LanguageArea are all written from hm, so a partly filled hm
            // overwrites stored values; 0 comes back when AutoId matches no row.
            builder.Append("update MisaZo_HistoryMessage set [Content]=@Content,[MemberId]=@MemberId,[LanguageArea]=@LanguageArea where [AutoId]=@AutoId");
            SqlParameter[] para ={
                                      SqlHelper.MakeInParam("@Content", SqlDbType.NText, 0, hm.Content),
                                      SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, hm.MemberId),
                                      SqlHelper.MakeInParam("@LanguageArea", SqlDbType.NVarChar, 20, hm.LanguageArea),
                                      SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, hm.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 商品咨询
        public DataSet GetProInquiry(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ProInquiry where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public DataSet GetProInquiry(ProInquiry pi)
        {
            // No filter and no parameters: every inquiry is paged through, ordered by [AutoId].
            return SqlHelper.RunSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_ProInquiry", pi.ColumnList, null, pi.PageSize, pi.PageIndex, "[AutoId]"));
        }

        public DataSet SearchProInquiry(ProInquiry pi)
        {
            builder = new StringBuilder();
            ArrayList arr = new ArrayList();
            // Title and Content are compared with "", so only an empty string skips their filter;
            // otherwise each becomes a contains match built in SQL as '%'+@param+'%', keeping the
            // search text a parameter.
            if (pi.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                arr.Add(SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 100, pi.Title));
            }
            if (pi.Content != "")
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                arr.Add(SqlHelper.MakeInParam("@Content", SqlDbType.NVarChar, 100, pi.Content));
            }
            // A null flag leaves its filter out, so either state matches, while true or false
            // filters on it; IsShielded and IsReplied below follow the same rule.
            if (pi.IsChecked != null)
            {
                builder.Append(" and [IsChecked]=@IsChecked");
                arr.Add(SqlHelper.MakeInParam("@IsChecked", SqlDbType.Bit, 2, pi.IsChecked));
            }
            if (pi.IsShielded != null)
            {
                builder.Append(" and [IsShielded]=@IsShielded");
                arr.Add(SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2, pi.IsShielded));
            }
            if (pi.IsReplied != null)
            {
                builder.Append(" and [IsReplied]=@IsReplied");
                arr.Add(SqlHelper.MakeInParam("@IsReplied", SqlDbType.Bit, 2, pi.IsReplied));
            }
            // DateTime.MinValue means no date; otherwise a day-based datediff of 0 keeps inquiries
            // added on AddingTime's calendar day, whatever the time of day.
            if (!pi.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and datediff(day,[AddingTime],@AddingTime)=0");
                arr.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.DateTime, 8, pi.AddingTime));
            }
            // The array holds exactly the parameters of the fragments added above and is empty
            // when no filter applies.
            SqlParameter[] para = (SqlParameter[])arr.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_ProInquiry", pi.ColumnList, builder.ToString(), pi.PageSize, pi.PageIndex, pi.SortingName), para);
        }

        public int ReplyProInquiry(ProInquiry pi)
        {
            builder = new StringBuilder();
            // Each call rewrites check, shield and reply fields together, so callers supply
            // current values even to change one of them.
            builder.Append("update MisaZo_ProInquiry set [IsChecked]=@IsChecked,[IsShielded]=@IsShielded,[ShieldReason]=@ShieldReason,[ReplierName]=@ReplierName,[ReplyingContent]=@ReplyingContent,");
            builder.Append("[IsReplied]=@IsReplied,[ReplyingTime]=@ReplyingTime,[AlteringTime]=@AlteringTime where [AutoId]=@AutoId");
            // IsReplied comes from the reply text: an empty ReplyingContent stores false, and a
            // null one throws on Length before the update runs. ReplyingTime and AlteringTime both
            // take the current time on each call, even for an empty reply.
            SqlParameter[] para ={
                                      SqlHelper.MakeInParam("@IsChecked", SqlDbType.Bit, 2, pi.IsChecked),
                                      SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2, pi.IsShielded),
                                      SqlHelper.MakeInParam("@ShieldReason", SqlDbType.NVarChar, 200, pi.ShieldReason),
                                      SqlHelper.MakeInParam("@ReplierName", SqlDbType.NVarChar, 50, pi.ReplierName),
                                      SqlHelper.MakeInParam("@ReplyingContent", SqlDbType.NText, 0, pi.ReplyingContent),
                                      SqlHelper.MakeInParam("@IsReplied", SqlDbType.Bit, 2, pi.ReplyingContent.Length > 0),
                                      SqlHelper.MakeInParam("@ReplyingTime", SqlDbType.DateTime, 8, DateTime.Now),
                                      SqlHelper.MakeInParam("@AlteringTime", SqlDbType.DateTime, 8, DateTime.Now),
                                      SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, pi.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        public int DelProInquiry(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_ProInquiry where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            // Returns the number of inquiries removed.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 缺货登记回复
        public int ReplyItemShortage(ItemShortage IS)
        {
            builder = new StringBuilder();
            // Only ReplyContent changes; 0 is returned when no shortage row has the AutoId.
            builder.Append("update MisaZo_ItemShortage set [ReplyContent]=@ReplyContent where [AutoId]=@AutoId");
            SqlParameter[] para ={
                                      SqlHelper.MakeInParam("@ReplyContent", SqlDbType.NVarChar, 500, IS.ReplyContent),
                                      SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, IS.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 站内短信
        public DataSet SearchSiteNote(SiteNote sn)
        {
            builder = new StringBuilder();
            ArrayList arr = new ArrayList();
            // A null or empty MemberId leaves the filter out, listing every member's notes,
            // ordered by [AutoId].
            if (!string.IsNullOrEmpty(sn.MemberId))
            {
                builder.Append(" and [MemberId]=@MemberId");
                arr.Add(SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, sn.MemberId));
            }
            SqlParameter[] para = (SqlParameter[])arr.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_SiteNote", sn.ColumnList, builder.ToString(), sn.PageSize, sn.PageIndex, "[AutoId]"), para);
        }

        public int DelSiteNote(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SiteNote where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            // Deletes by AutoId alone and returns the number of rows removed.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        public DataSet SearchReSiteNote(ReSiteNote rsn)
        {
            builder = new StringBuilder();
            ArrayList arr = new ArrayList();
            // Same optional MemberId filter as SearchSiteNote, applied to reply notes.
            if (!string.IsNullOrEmpty(rsn.MemberId))
            {
                builder.Append(" and [MemberId]=@MemberId");
                arr.Add(SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, rsn.MemberId));
            }
            SqlParameter[] para = (SqlParameter[])arr.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_ReSiteNote", rsn.ColumnList, builder.ToString(), rsn.PageSize, rsn.PageIndex, "[AutoId]"), para);
        }

        public DataSet GetReSiteNote(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ReSiteNote where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            // Returns one reply note by AutoId with all columns.
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public int AddReSiteNote(ReSiteNote rsn)
        {
            builder = new StringBuilder();
            // AddingTime is stamped with the application's DateTime.Now, not taken from rsn, while
            // IsOld is stored as rsn gives it.
            builder.Append("insert into MisaZo_ReSiteNote([MemberId],[OperatorId],[Title],[Content],[IsOld],[AddingTime]) values(@MemberId,@OperatorId,@Title,@Content,@IsOld,@AddingTime)");
            SqlParameter[] para ={
                                      SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, rsn.MemberId),
                                      SqlHelper.MakeInParam("@OperatorId", SqlDbType.NVarChar, 50, rsn.OperatorId),
                                      SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 100, rsn.Title),
                                      SqlHelper.MakeInParam("@Content", SqlDbType.NText, 0, rsn.Content),
                                      SqlHelper.MakeInParam("@IsOld", SqlDbType.Bit, 2, rsn.IsOld),
                                      SqlHelper.MakeInParam("@AddingTime", SqlDbType.DateTime, 8, DateTime.Now)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        public int DelReSiteNote(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_ReSiteNote where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            // Returns the number of reply notes removed.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion
    }
}
