/*
 * Serves back-office customer feedback: history messages by member, product inquiries with their
 * moderation and replies, replies to out-of-stock registrations, and the site notes members send
 * along with the replies sent back. Single-row reads and deletes take an AutoId. List methods
 * build a where fragment of " and ..." conditions with a matching parameter list and hand both,
 * with paging and sort values, to MySqlHelper.SqlBuilder. Each method that uses the class's shared
 * builder field first replaces it with a new StringBuilder, so its SQL never holds text from
 * another call.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MySql.Data.MySqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// 客户反馈：操作员历史留言、商品咨询、缺货登记回复、站内短信
    /// </summary>
    public partial class MySql
    {
        #region 历史留言
        public DataSet GetMemberHistoryMessage(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_HistoryMessage where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public DataSet GetMemberHistoryMessage(HistoryMessage hm)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, hm.MemberId) };
            // Lists one member's history messages page by page, sorted by [AutoId]; all columns
            // are selected, with no column list applied.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_HistoryMessage", "*", " and [MemberId]=?MemberId", hm.PageSize, hm.PageIndex, "[AutoId]"), para);
        }

        public int EditMemberHistoryMessage(HistoryMessage hm)
        {
            builder = new StringBuilder();
            // Rewrites the content, owner and LanguageArea of the message with that AutoId, so a
            // call can also move a message to another MemberId.
            builder.Append("update MisaZo_HistoryMessage set [Content]=?Content,[MemberId]=?MemberId,[LanguageArea]=?LanguageArea where [AutoId]=?AutoId");
            MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?Content", MySqlDbType.Text, 0, hm.Content),
                                      MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, hm.MemberId),
                                      MySqlHelper.MakeInParam("?LanguageArea", MySqlDbType.VarChar, 20, hm.LanguageArea),
                                      MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, hm.AutoId)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 商品咨询
        public DataSet GetProInquiry(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ProInquiry where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public DataSet GetProInquiry(ProInquiry pi)
        {
            // An unfiltered list with no condition and no parameters, so it goes through
            // RunSqlGetDataSet instead of the parameterised call.
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ProInquiry", pi.ColumnList, null, pi.PageSize, pi.PageIndex, "[AutoId]"));
        }

        public DataSet SearchProInquiry(ProInquiry pi)
        {
            builder = new StringBuilder();
            ArrayList arr = new ArrayList();
            // Only an empty string skips this filter; a null Title is not equal to "" and still
            // adds the clause, with a null value.
            if (pi.Title != "")
            {
                // concat wraps the value in % on both sides to give a substring match (for
                // example, "size" finds "What size is it"), while the value itself stays a
                // parameter.
                builder.Append(" and [Title] like concat('%',?Title,'%')");
                arr.Add(MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 100, pi.Title));
            }
            if (pi.Content != "")
            {
                builder.Append(" and [Content] like concat('%',?Content,'%')");
                arr.Add(MySqlHelper.MakeInParam("?Content", MySqlDbType.VarChar, 100, pi.Content));
            }
            // These three flags are tri-state here: null leaves the flag unfiltered, while true or
            // false filters on it.
            if (pi.IsChecked != null)
            {
                builder.Append(" and [IsChecked]=?IsChecked");
                arr.Add(MySqlHelper.MakeInParam("?IsChecked", MySqlDbType.Bit, 2, pi.IsChecked));
            }
            if (pi.IsShielded != null)
            {
                builder.Append(" and [IsShielded]=?IsShielded");
                arr.Add(MySqlHelper.MakeInParam("?IsShielded", MySqlDbType.Bit, 2, pi.IsShielded));
            }
            if (pi.IsReplied != null)
            {
                builder.Append(" and [IsReplied]=?IsReplied");
                arr.Add(MySqlHelper.MakeInParam("?IsReplied", MySqlDbType.Bit, 2, pi.IsReplied));
            }
            // DateTime.MinValue means no date was chosen; otherwise rows match on the calendar day
            // only, so any time on the given day matches.
            if (!pi.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and date([AddingTime])=date(?AddingTime)");
                arr.Add(MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 8, pi.AddingTime));
            }
            // An empty array is passed when no filter is set; the parameters are tied to the SQL
            // only by name.
            MySqlParameter[] para = (MySqlParameter[])arr.ToArray(typeof(MySqlParameter));
            // pi.SortingName is passed as given; unlike the attribute search, there is no default
            // sort here.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ProInquiry", pi.ColumnList, builder.ToString(), pi.PageSize, pi.PageIndex, pi.SortingName), para);
        }

        public int ReplyProInquiry(ProInquiry pi)
        {
            builder = new StringBuilder();
            // Moderation and reply are saved together: each call overwrites every flag and text
            // field below.
            builder.Append("update MisaZo_ProInquiry set [IsChecked]=?IsChecked,[IsShielded]=?IsShielded,[ShieldReason]=?ShieldReason,[ReplierName]=?ReplierName,[ReplyingContent]=?ReplyingContent,");
            builder.Append("[IsReplied]=?IsReplied,[ReplyingTime]=?ReplyingTime,[AlteringTime]=?AlteringTime where [AutoId]=?AutoId");
            // IsReplied is derived rather than taken from pi: it is true when ReplyingContent has
            // any characters, so "" gives false, and a null ReplyingContent throws before the
            // update runs. ReplyingTime and AlteringTime both take the current time, so saving
            // only the moderation flags also stamps a reply time.
            MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?IsChecked", MySqlDbType.Bit, 2, pi.IsChecked),
                                      MySqlHelper.MakeInParam("?IsShielded", MySqlDbType.Bit, 2, pi.IsShielded),
                                      MySqlHelper.MakeInParam("?ShieldReason", MySqlDbType.VarChar, 200, pi.ShieldReason),
                                      MySqlHelper.MakeInParam("?ReplierName", MySqlDbType.VarChar, 50, pi.ReplierName),
                                      MySqlHelper.MakeInParam("?ReplyingContent", MySqlDbType.Text, 0, pi.ReplyingContent),
                                      MySqlHelper.MakeInParam("?IsReplied", MySqlDbType.Bit, 2, pi.ReplyingContent.Length > 0),
                                      MySqlHelper.MakeInParam("?ReplyingTime", MySqlDbType.Date, 8, DateTime.Now),
                                      MySqlHelper.MakeInParam("?AlteringTime", MySqlDbType.Date, 8, DateTime.Now),
                                      MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, pi.AutoId)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        public int DelProInquiry(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_ProInquiry where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            // Returns 0 when no inquiry has that AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 缺货登记回复
        public int ReplyItemShortage(ItemShortage IS)
        {
            builder = new StringBuilder();
            // Only ReplyContent changes; the rest of the shortage registration stays as stored.
            builder.Append("update MisaZo_ItemShortage set [ReplyContent]=?ReplyContent where [AutoId]=?AutoId");
            MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?ReplyContent", MySqlDbType.VarChar, 500, IS.ReplyContent),
                                      MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, IS.AutoId)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 站内短信
        public DataSet SearchSiteNote(SiteNote sn)
        {
            builder = new StringBuilder();
            ArrayList arr = new ArrayList();
            // A null or empty MemberId lists notes from all members; otherwise only that member's
            // notes are listed.
            if (!string.IsNullOrEmpty(sn.MemberId))
            {
                builder.Append(" and [MemberId]=?MemberId");
                arr.Add(MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, sn.MemberId));
            }
            MySqlParameter[] para = (MySqlParameter[])arr.ToArray(typeof(MySqlParameter));
            // Sorted by [AutoId] whatever the entity's sorting settings.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_SiteNote", sn.ColumnList, builder.ToString(), sn.PageSize, sn.PageIndex, "[AutoId]"), para);
        }

        public int DelSiteNote(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SiteNote where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            // Deletes by AutoId alone, with no MemberId match, unlike EditSiteNote.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        public DataSet SearchReSiteNote(ReSiteNote rsn)
        {
            builder = new StringBuilder();
            ArrayList arr = new ArrayList();
            // Applies the same member filter as SearchSiteNote, here over the reply notes.
            if (!string.IsNullOrEmpty(rsn.MemberId))
            {
                builder.Append(" and [MemberId]=?MemberId");
                arr.Add(MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, rsn.MemberId));
            }
            MySqlParameter[] para = (MySqlParameter[])arr.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ReSiteNote", rsn.ColumnList, builder.ToString(), rsn.PageSize, rsn.PageIndex, "[AutoId]"), para);
        }

        public DataSet GetReSiteNote(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ReSiteNote where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public int AddReSiteNote(ReSiteNote rsn)
        {
            builder = new StringBuilder();
            // AddingTime comes from the server clock, not from rsn, while IsOld comes from rsn, so
            // a reply can be stored already marked as old.
            builder.Append("insert into MisaZo_ReSiteNote([MemberId],[OperatorId],[Title],[Content],[IsOld],[AddingTime]) values(?MemberId,?OperatorId,?Title,?Content,?IsOld,?AddingTime)");
            MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, rsn.MemberId),
                                      MySqlHelper.MakeInParam("?OperatorId", MySqlDbType.VarChar, 50, rsn.OperatorId),
                                      MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 100, rsn.Title),
                                      MySqlHelper.MakeInParam("?Content", MySqlDbType.Text, 0, rsn.Content),
                                      MySqlHelper.MakeInParam("?IsOld", MySqlDbType.Bit, 2, rsn.IsOld),
                                      MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 8, DateTime.Now)
                                  };
            // Returns the affected row count, not the new id.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        public int DelReSiteNote(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_ReSiteNote where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            // Returns 0 when no reply note has that AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion
    }
}
