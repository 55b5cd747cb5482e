/*
 * Serves the back-office feedback pages: operators' history messages to members, product inquiries
 * and their replies, replies to out-of-stock registrations, and site notes in both directions.
 * Single rows are fetched, updated or deleted by AutoId. Lists are paged through
 * AccessHelper.SqlBuilder and sorted by [AutoId], except the inquiry search, which uses the
 * caller's SortingName. Search methods build an optional condition and a parameter list side by
 * side, one pair for each filter that is set, keeping each parameter at its placeholder's position
 * as OLE DB requires. Several methods replace the class's shared builder member before writing SQL
 * into it.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using System.Data.OleDb;

namespace MisaZo.Data
{
    /// <summary>
    /// 客户反馈：操作员历史留言、商品咨询、缺货登记回复、站内短信
    /// </summary>
    public partial class Access
    {
        #region 历史留言
        public DataSet GetMemberHistoryMessage(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_HistoryMessage where [AutoId]=@AutoId");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// Pages the messages of one member, matched exactly on MemberId. Unlike the site-note
        /// searches, this filter is applied even when MemberId is empty.
        /// </summary>
        public DataSet GetMemberHistoryMessage(HistoryMessage hm)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, hm.MemberId) };
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_HistoryMessage", "*", " and [MemberId]=@MemberId", hm.PageSize, hm.PageIndex, "[AutoId]"), para);
        }

        public int EditMemberHistoryMessage(HistoryMessage hm)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_HistoryMessage set [Content]=@Content,[MemberId]=@MemberId,[LanguageArea]=@LanguageArea where [AutoId]=@AutoId");
            OleDbParameter[] para ={
                                      AccessHelper.MakeInParam("@Content", OleDbType.LongVarWChar, 0, hm.Content),
                                      AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, hm.MemberId),
                                      AccessHelper.MakeInParam("@LanguageArea", OleDbType.VarChar, 20, hm.LanguageArea),
                                      AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, hm.AutoId)
                                  };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 商品咨询
        public DataSet GetProInquiry(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ProInquiry where [AutoId]=@AutoId");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public DataSet GetProInquiry(ProInquiry pi)
        {
            // Pages every inquiry without a condition, so no parameters are needed.
            return AccessHelper.RunSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_ProInquiry", pi.ColumnList, null, pi.PageSize, pi.PageIndex, "[AutoId]"));
        }

        public DataSet SearchProInquiry(ProInquiry pi)
        {
            builder = new StringBuilder();
            ArrayList arr = new ArrayList();
            // A text filter is skipped only when it is exactly "". The '%' wildcards are joined
            // around the parameter inside the SQL, so the parameter carries the caller's text
            // unchanged.
            if (pi.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                arr.Add(AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 100, pi.Title));
            }
            if (pi.Content != "")
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                arr.Add(AccessHelper.MakeInParam("@Content", OleDbType.VarChar, 100, pi.Content));
            }
            // The three flags are nullable: null leaves the flag out of the query, while true or
            // false filters on it.
            if (pi.IsChecked != null)
            {
                builder.Append(" and [IsChecked]=@IsChecked");
                arr.Add(AccessHelper.MakeInParam("@IsChecked", OleDbType.Boolean, 2, pi.IsChecked));
            }
            if (pi.IsShielded != null)
            {
                builder.Append(" and [IsShielded]=@IsShielded");
                arr.Add(AccessHelper.MakeInParam("@IsShielded", OleDbType.Boolean, 2, pi.IsShielded));
            }
            if (pi.IsReplied != null)
            {
                builder.Append(" and [IsReplied]=@IsReplied");
                arr.Add(AccessHelper.MakeInParam("@IsReplied", OleDbType.Boolean, 2, pi.IsReplied));
            }
            // DateValue drops the time on both sides, so a row added at 09:05 matches an
            // AddingTime of 14:30 on the same day. DateTime.MinValue means no date filter.
            if (!pi.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and DateValue([AddingTime])=DateValue(@AddingTime)");
                arr.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, pi.AddingTime));
            }
            // The array keeps the order in which the filters were appended, which is the order of
            // their placeholders.
            OleDbParameter[] para = (OleDbParameter[])arr.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_ProInquiry", pi.ColumnList, builder.ToString(), pi.PageSize, pi.PageIndex, pi.SortingName), para);
        }

        /// <summary>
        /// Saves the moderation state and the reply in one update. pi.ReplyingContent must not be
        /// null, because its Length is read.
        /// </summary>
        public int ReplyProInquiry(ProInquiry pi)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_ProInquiry set [IsChecked]=@IsChecked,[IsShielded]=@IsShielded,[ShieldReason]=@ShieldReason,[ReplierName]=@ReplierName,[ReplyingContent]=@ReplyingContent,");
            builder.Append("[IsReplied]=@IsReplied,[ReplyingTime]=@ReplyingTime,[AlteringTime]=@AlteringTime where [AutoId]=@AutoId");
            // IsReplied is derived rather than taken from pi: a reply of "Thanks" sets it true and
            // an empty reply sets it false. ReplyingTime and AlteringTime are both set to the
            // current time on every call, even when the reply is empty.
            OleDbParameter[] para ={
                                      AccessHelper.MakeInParam("@IsChecked", OleDbType.Boolean, 2, pi.IsChecked),
                                      AccessHelper.MakeInParam("@IsShielded", OleDbType.Boolean, 2, pi.IsShielded),
                                      AccessHelper.MakeInParam("@ShieldReason", OleDbType.VarChar, 200, pi.ShieldReason),
                                      AccessHelper.MakeInParam("@ReplierName", OleDbType.VarChar, 50, pi.ReplierName),
                                      AccessHelper.MakeInParam("@ReplyingContent", OleDbType.LongVarWChar, 0, pi.ReplyingContent),
                                      AccessHelper.MakeInParam("@IsReplied", OleDbType.Boolean, 2, pi.ReplyingContent.Length > 0),
                                      AccessHelper.MakeInParam("@ReplyingTime", OleDbType.Date, 8, DateTime.Now),
                                      AccessHelper.MakeInParam("@AlteringTime", OleDbType.Date, 8, DateTime.Now),
                                      AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, pi.AutoId)
                                  };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Deletes one inquiry and returns 0 when the AutoId is unknown.
        /// </summary>
        public int DelProInquiry(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_ProInquiry where [AutoId]=@AutoId");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 缺货登记回复
        /// <summary>
        /// Stores only the reply text of one out-of-stock registration; its other columns are left
        /// as they are.
        /// </summary>
        public int ReplyItemShortage(ItemShortage IS)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_ItemShortage set [ReplyContent]=@ReplyContent where [AutoId]=@AutoId");
            OleDbParameter[] para ={
                                      AccessHelper.MakeInParam("@ReplyContent", OleDbType.VarChar, 500, IS.ReplyContent),
                                      AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, IS.AutoId)
                                  };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 站内短信
        public DataSet SearchSiteNote(SiteNote sn)
        {
            builder = new StringBuilder();
            ArrayList arr = new ArrayList();
            // A null or empty MemberId adds no condition, so every site note is paged. Otherwise
            // the member must match exactly.
            if (!string.IsNullOrEmpty(sn.MemberId))
            {
                builder.Append(" and [MemberId]=@MemberId");
                arr.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, sn.MemberId));
            }
            OleDbParameter[] para = (OleDbParameter[])arr.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_SiteNote", sn.ColumnList, builder.ToString(), sn.PageSize, sn.PageIndex, "[AutoId]"), para);
        }

        public int DelSiteNote(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SiteNote where [AutoId]=@AutoId");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Works the same way as SearchSiteNote, over the MisaZo_ReSiteNote table.
        /// </summary>
        public DataSet SearchReSiteNote(ReSiteNote rsn)
        {
            builder = new StringBuilder();
            ArrayList arr = new ArrayList();
            if (!string.IsNullOrEmpty(rsn.MemberId))
            {
                builder.Append(" and [MemberId]=@MemberId");
                arr.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, rsn.MemberId));
            }
            OleDbParameter[] para = (OleDbParameter[])arr.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_ReSiteNote", rsn.ColumnList, builder.ToString(), rsn.PageSize, rsn.PageIndex, "[AutoId]"), para);
        }

        public DataSet GetReSiteNote(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ReSiteNote where [AutoId]=@AutoId");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// Inserts a reply note. AddingTime is always the current time and never a value from rsn.
        /// </summary>
        public int AddReSiteNote(ReSiteNote rsn)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_ReSiteNote([MemberId],[OperatorId],[Title],[Content],[IsOld],[AddingTime]) values(@MemberId,@OperatorId,@Title,@Content,@IsOld,@AddingTime)");
            OleDbParameter[] para ={
                                      AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, rsn.MemberId),
                                      AccessHelper.MakeInParam("@OperatorId", OleDbType.VarChar, 50, rsn.OperatorId),
                                      AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 100, rsn.Title),
                                      AccessHelper.MakeInParam("@Content", OleDbType.LongVarWChar, 0, rsn.Content),
                                      AccessHelper.MakeInParam("@IsOld", OleDbType.Boolean, 2, rsn.IsOld),
                                      AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, DateTime.Now)
                                  };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Deletes one reply note and returns the affected-row count.
        /// </summary>
        public int DelReSiteNote(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_ReSiteNote where [AutoId]=@AutoId");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion
    }
}
