/*
 * Stores and reads rows of the MisaZo_Message table through AccessHelper. Each method builds its
 * SQL in the shared builder field and passes an OleDbParameter array. Writes return the affected
 * row count and reads return a DataSet. SetReplyedType is also called from AddReply, so a stored
 * reply flips the message's IsReplyed flag. SearchMessage appends only the filters whose entity
 * values are set, then hands them to AccessHelper.SqlBuilder together with the paging values.
 */
using System;
using System.Text;
using MisaZo.Entity;
using System.Data;
using System.Data.OleDb;

namespace MisaZo.Data
{
    /// <summary>
    /// 数据访问类:留言
    /// </summary>
    public partial class Access
    {

        /// <summary> 
        /// 增加一条数据
        /// </summary>
        public int AddMessage(Message m)
        {
            // Every method replaces the shared builder field with a new StringBuilder before use,
            // so no SQL text from an earlier call carries over.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Message([Title],[Content],[MemberId],[AddingTime],[IsChecked],[IsReplyed],[IsShielded],[IsAnonymous],[IsSubject],[RelatingQueryId],[ShieldReason],[Ip],[Languages],[Type])values(");
            builder.Append("@Title,@Content,@MemberId,@AddingTime,@IsChecked,@IsReplyed,@IsShielded,@IsAnonymous,@IsSubject,@RelatingQueryId,@ShieldReason,@Ip,@Languages,@Type)");

            // OleDb binds these parameters by position, not by name, so the array must follow the
            // order of the fourteen placeholders in the VALUES list; adding or moving a column
            // means moving its parameter too.
            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@Title",OleDbType.VarChar,50,m.Title),
                                         AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,8000,m.Content),
                                         AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,100,m.MemberId),
                                         AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now),
                                         AccessHelper.MakeInParam("@IsChecked",OleDbType.Boolean,2,m.IsChecked),
                                         AccessHelper.MakeInParam("@IsReplyed",OleDbType.Boolean,2,m.IsReplyed),
                                         AccessHelper.MakeInParam("@IsSheilded",OleDbType.Boolean,2,m.IsShielded),
                                         AccessHelper.MakeInParam("@IsAnonymous",OleDbType.Boolean,2,m.IsAnonymous),
                                         AccessHelper.MakeInParam("@IsSubject",OleDbType.Boolean,2,m.IsSubject),
                                         AccessHelper.MakeInParam("@RelatingQueryId",OleDbType.Integer,4,m.RelatingQueryId),
                                         AccessHelper.MakeInParam("@ShieldReason",OleDbType.VarChar,50,m.ShieldReason),
                                         AccessHelper.MakeInParam("@Ip",OleDbType.VarChar,20,m.Ip),
                                         AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,m.Languages),
                                         AccessHelper.MakeInParam("@Type",OleDbType.VarChar,50,m.Type)
                                     };

            // Returns the number of inserted rows. AddingTime is taken from the clock at this
            // moment, so any AddingTime set on m is ignored.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public int EditMessage(Message m)
        {
            return 0;
        }

        /// <summary>
        /// 会员回帖时修改留言回复属性
        /// </summary>
        /// <param name="AutoId">自动编号</param>
        /// <returns>int</returns>
        public int SetReplyedType(int AutoId)
        {
            builder = new StringBuilder();
            // Marks one message as replied by setting IsReplyed to true on the row whose AutoId
            // matches. The result is 1 when that row exists and 0 when it does not, and AddReply
            // returns this value as its own result.
            builder.Append("update MisaZo_Message set [IsReplyed]=@IsReplyed where [AutoId]=@AutoId");
            // @IsReplyed is bound before @AutoId because that is the order in which the
            // placeholders appear in the statement.
            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@IsReplyed",OleDbType.Boolean,2,true),
                                         AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
                                     };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int DelMessage(Message m)
        {
            // Deleting a message does not delete its rows in MisaZo_Reply.
            builder = new StringBuilder();
            // Only m.AutoId is read; the other properties play no part in choosing the row.
            builder.Append("delete from MisaZo_Message where [AutoId]=@AutoId");

            OleDbParameter[] prams = {
                                       AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,m.AutoId)
                                   };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// Returns all columns of every message whose MemberId equals the given value. There is no
        /// paging or ordering clause, so the DataSet grows with the member's message count.
        /// </summary>
        public DataSet GetMessagebyMemberID(string MemberId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Message where [MemberId]=@MemberId");
            OleDbParameter[] prams ={
                                        AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,MemberId)
                                    };
            
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(),prams);
        }

        /// <summary>
        /// 根据ID获得留言表信息
        /// </summary>
        /// <param name="AutoId">自动编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetMessage(int AutoId)
        {
            builder = new StringBuilder();
            // Looks up one message by its key; the DataSet table has no rows when no message has
            // that AutoId.
            builder.Append("select * from MisaZo_Message where [AutoId]=@AutoId");
            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
                                     };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 获得一组数据
        /// </summary>
        public DataSet GetMessage(Message m)
        {
            // Reads one page of messages with no filter. The columns come from m.ColumnList, the
            // page comes from m.PageSize and m.PageIndex, and [AutoId] is passed as SqlBuilder's
            // last argument.
            return AccessHelper.RunSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_Message", m.ColumnList, null, m.PageSize, m.PageIndex, "[AutoId]"));
        }

        /// <summary>
        /// 搜索留言
        /// </summary>
        /// <param name="m">留言实体类</param>
        /// <returns>DataSet</returns>
        public DataSet SearchMessage(Message m)
        {
            // Filter fragments collect in builder and their parameters in arrayList in the same
            // order, which keeps the positional binding aligned. Each fragment begins with " and "
            // so they can be chained.
            builder = new StringBuilder();
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            // An empty Title adds no filter. Any other text matches titles that contain it
            // anywhere, because the value is wrapped in % wildcards.
            if (m.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                arrayList.Add(AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 50, m.Title));
            }
            if (m.Content != "")
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                arrayList.Add(AccessHelper.MakeInParam("@Content", OleDbType.VarChar, 50, m.Content));
            }
            // DateTime.MinValue means no date was set; otherwise only messages added at or after
            // that moment are kept.
            if (!m.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime] >=@AddingTime");
                arrayList.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.VarChar, 50, m.AddingTime));
            }
            // A null flag leaves that column unfiltered, so either stored value passes, while true
            // or false must match exactly.
            if (m.IsChecked != null)
            {
                builder.Append(" and [IsChecked]=@IsChecked");
                arrayList.Add(AccessHelper.MakeInParam("@IsChecked", OleDbType.Boolean, 2, m.IsChecked));
            }
            if (m.IsShielded != null)
            {
                builder.Append(" and [IsShielded]=@IsShielded");
                arrayList.Add(AccessHelper.MakeInParam("@IsShielded", OleDbType.Boolean, 2, m.IsShielded));
            }
            // Unlike Title and Content, MemberId is skipped when it is null or empty, and it is
            // matched exactly rather than by pattern.
            if (!string.IsNullOrEmpty(m.MemberId))
            {
                builder.Append(" and [MemberId] = @MemberId");
                arrayList.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 100, m.MemberId));
            }
            if (m.IsSubject != null)
            {
                builder.Append(" and [IsSubject]=@IsSubject");
                arrayList.Add(AccessHelper.MakeInParam("@IsSubject", OleDbType.Boolean, 2, m.IsSubject));
            }
            if (m.IsAnonymous != null)
            {
                builder.Append(" and [IsAnonymous]=@IsAnonymous");
                arrayList.Add(AccessHelper.MakeInParam("@IsAnonymous", OleDbType.Boolean, 2, m.IsAnonymous));
            }
            // With no filters set, the array is empty and the condition string passed to
            // SqlBuilder is empty.
            OleDbParameter[] prams = (OleDbParameter[])arrayList.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Message", m.ColumnList, builder.ToString(), m.PageSize, m.PageIndex, null));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), prams);
        }
    }
}
