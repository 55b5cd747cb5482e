/*
 * Stores and reads replies to messages in MisaZo_Reply, where each reply points to its message
 * through QuestionId. AddReply chains into SetReplyedType from the message code, so storing a
 * reply also marks its message as replied. Reads return DataSets by reply key, by message key, or
 * as an unfiltered page from AccessHelper.SqlBuilder.
 */
using System;
using System.Text;
using MisaZo.Entity;
using System.Data;
using System.Data.OleDb;

namespace MisaZo.Data
{
    /// <summary>
    /// 数据访问类:留言回复
    /// </summary>
    public partial class Access
    {
        /// <summary> 
        /// 增加一条数据
        /// </summary>
        public int AddReply(Reply r)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Reply([QuestionId],[ReplyingContent],[ReplyingTime],[ReplierName],[IsShielded],[Ip])values(");
            builder.Append("@QuestionId,@ReplyingContent,@ReplyingTime,@ReplierName,@IsShielded,@Ip)");

            // Parameters follow the placeholder order, because OleDb binds them by position;
            // ReplyingTime always comes from the clock.
            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@QuestionId",OleDbType.Integer,4,r.QuestionId),
                                         AccessHelper.MakeInParam("@ReplyingContent",OleDbType.LongVarChar,80000,r.ReplyingContent),
                                         AccessHelper.MakeInParam("@ReplyingTime",OleDbType.Date,4,DateTime.Now),
                                         AccessHelper.MakeInParam("@ReplierName",OleDbType.VarChar,50,r.ReplierName),
                                         AccessHelper.MakeInParam("@IsShielded",OleDbType.Boolean,2,r.IsShielded),
                                         AccessHelper.MakeInParam("@Ip",OleDbType.VarChar,20,r.Ip)
                                     };

            // The insert has fully run before SetReplyedType replaces the shared builder field
            // with its own statement.
            int t = AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
            // The result comes from the message update, not from the insert. It is 1 when the
            // reply was stored and its message was found, and 0 when the insert stored nothing or
            // no message has that QuestionId; in the second case the reply row still exists.
            return t > 0 ? SetReplyedType(r.QuestionId) : 0;
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public int EditReply(Reply r)
        {
            builder = new StringBuilder();
            // QuestionId is not in the SET list, so an edit cannot move a reply to another
            // message. ReplyingTime is restamped with the current time on every edit.
            builder.Append("update MisaZo_Reply set [ReplyingContent]=@ReplyingContent,[ReplyingTime]=@ReplyingTime,[ReplierName]=@ReplierName,[IsShielded]=@IsShielded where [AutoId]=@AutoId");

            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@ReplyingContent",OleDbType.LongVarChar,80000,r.ReplyingContent),
                                         AccessHelper.MakeInParam("@ReplyingTime",OleDbType.Date,4,DateTime.Now),
                                         AccessHelper.MakeInParam("@ReplierName",OleDbType.VarChar,50,r.ReplierName),
                                         AccessHelper.MakeInParam("@IsShielded",OleDbType.Boolean,2,r.IsShielded),
                                         AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,r.AutoId)
                                     };

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int DelReply(Reply r)
        {
            builder = new StringBuilder();
            // Removes one reply by AutoId. The message's IsReplyed flag is left unchanged, even
            // when this was its last reply.
            builder.Append("delete from MisaZo_Reply where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
                                       AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,r.AutoId)
                                   };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 根据留言ID获得留言回复表信息
        /// </summary>
        /// <param name="QuestionId">留言ID</param>
        /// <returns>DataSet</returns>
        public DataSet GetReplyByQuestionId(int QuestionId)
        {
            builder = new StringBuilder();
            // Returns all replies of one message, with no paging or ordering clause; an empty
            // table means the message has none.
            builder.Append("select * from MisaZo_Reply where [QuestionId]=@QuestionId");
            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@QuestionId",OleDbType.Integer,4,QuestionId)
                                     };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 根据ID获得留言回复表信息
        /// </summary>
        /// <param name="AutoId">自动编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetReply(int AutoId)
        {
            builder = new StringBuilder();
            // Returns the single reply with this AutoId, or an empty table.
            builder.Append("select * from MisaZo_Reply where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
                                     };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 获得一组数据
        /// </summary>
        public DataSet GetReply(Reply r)
        {
            // Reads an unfiltered page of replies across all messages, shaped by r.ColumnList,
            // PageSize and PageIndex.
            return AccessHelper.RunSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_Reply", r.ColumnList, null, r.PageSize, r.PageIndex, "[AutoId]"));
        }
    }
}
