/*
 * Maps messages, replies, subscription emails, suppliers and email settings onto their tables
 * through parameterized SQL run by SqlHelper. Most methods first reset the shared builder field to
 * a new StringBuilder before composing their statement, and the search methods also reset
 * sqlBuilder, so no text carries over from an earlier call. Write methods return the affected-row
 * count from RunParamedSqlReturnAffectedRowNum, and read methods return a DataSet. The paged
 * listings pass a table name, column list, page size, page index and sort column to
 * SqlHelper.SqlBuilder, and the search methods also pass a chain of ' and ...' conditions with
 * matching parameters. AddReply calls SetReplyedType after a successful insert, so adding a reply
 * also marks its message as replied.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Web;
using System.Data.SqlClient;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Data
{
    public partial class SqlServer : MisaZo.Data.IDataProvider
    {
        #region 音视频图片文字留言=====================================================
        /// <summary>
        /// 添加在线留言
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int AddMessage(Message m)
        {
            // Replaces the shared builder with an empty one so this insert text is not appended to
            // whatever an earlier call left in the field.
            builder = new StringBuilder();
            // The column list and the values list must stay in the same order, with thirteen
            // entries each. AutoId and AddingTime are not listed, so this statement supplies no
            // value for them.
            builder.Append("insert into MisaZo_Message([Title],[Content],[MemberId],[IsChecked],[IsReplyed],[IsShielded],[IsAnonymous],[IsSubject],[RelatingQueryId],[ShieldReason],[Ip],[Languages],[Type]) values(");
            builder.Append("@Title,@Content,@MemberId,@IsChecked,@IsReplyed,@IsShielded,@IsAnonymous,@IsSubject,@RelatingQueryId,@ShieldReason,@Ip,@Languages,@Type)");
            // Each placeholder in the statement needs exactly one parameter with the same name.
            // The five flags are sent as bits exactly as the entity holds them, so a new message
            // is stored with whatever checked, replied, shielded, anonymous and subject state the
            // caller set.
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 50, m.Title),
                                            SqlHelper.MakeInParam("@Content", SqlDbType.NText, 8000, m.Content),
                                            SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 100, m.MemberId),
                                            SqlHelper.MakeInParam("@IsChecked", SqlDbType.Bit, 2, m.IsChecked),
                                            SqlHelper.MakeInParam("@IsReplyed", SqlDbType.Bit, 2, m.IsReplyed),
                                            SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2, m.IsShielded),
                                            SqlHelper.MakeInParam("@IsAnonymous", SqlDbType.Bit, 2, m.IsAnonymous),
                                            SqlHelper.MakeInParam("@IsSubject", SqlDbType.Bit, 2,m.IsSubject),
                                            SqlHelper.MakeInParam("@RelatingQueryId", SqlDbType.Int, 4, m.RelatingQueryId),
                                            SqlHelper.MakeInParam("@ShieldReason", SqlDbType.NVarChar, 50, m.ShieldReason),
                                            SqlHelper.MakeInParam("@Ip", SqlDbType.NVarChar, 20, m.Ip),
                                            SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, m.Languages),
                                            SqlHelper.MakeInParam("@Type", SqlDbType.NVarChar, 50, m.Type)
                                    };
            // For this single-row insert the count is 1 when the row is written.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 编辑在线留言
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int EditMessage(Message m)
        {
            return 0;
        }
        /// <summary>
        /// 回复后对原词条的标记
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public int SetReplyedType(int AutoId)
        {
            // Marks the message whose AutoId matches as replied. AddReply calls this with the
            // reply's QuestionId, which ties MisaZo_Reply.QuestionId to MisaZo_Message.AutoId.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Message set [IsReplyed]=@IsReplyed where [AutoId]=@AutoId");
            // IsReplyed is always set to true here. Nothing in this method can clear the flag.
            SqlParameter[] parms = {
                                      SqlHelper.MakeInParam("@IsReplyed",SqlDbType.Bit,2,true),
                                      SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId)
                                   };
            // Returns 0 when no message has that AutoId, so AddReply passes that 0 back to its own
            // caller.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 删除在线留言
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int DelMessage(Message m)
        {
            // Only m.AutoId is read from the entity, and every other field is ignored. Rows in
            // MisaZo_Reply whose QuestionId points at this message are not touched by this
            // statement.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Message where [AutoId]=@AutoId");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, m.AutoId) 
                                    };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 根据用户唯一标识获取用户的所有留言信息
        /// </summary>
        /// <param name="MemberId"></param>
        /// <returns></returns>
        public DataSet GetMessagebyMemberID(string MemberId)
        {
            // Exact match on MemberId with no paging, so the DataSet holds every message of that
            // member. An id with no messages gives no rows.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Message where [MemberId]=@MemberId");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, MemberId) 
                                    };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// 根据唯一标识获取单个在线留言信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetMessage(int AutoId)
        {
            // Returns the full row for one AutoId inside a DataSet rather than as an entity. An
            // unknown id yields no rows.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Message where [AutoId]=@AutoId");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) 
                                    };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// 根据实体类获取所有在线留言信息
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public DataSet GetMessage(Message m)
        {
            // Unfiltered paged listing: the null condition argument means no search terms, and
            // [AutoId] is passed as the sort column. ColumnList, PageSize and PageIndex are read
            // straight from the entity, so the caller must set them before the call.
            return SqlHelper.RunSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_Message", m.ColumnList, null, m.PageSize, m.PageIndex, "[AutoId]"));
        }
        /// <summary>
        /// 根据实体类搜索在线留言信息
        /// </summary>
        /// <param name="m"></param>
        public DataSet SearchMessage(Message m)
        {
            // Collects optional filters. Each field that is set appends one ' and ...' fragment to
            // builder and one matching parameter to parm, so the SQL text and the parameter list
            // always grow together. For example, Title "abc" with IsChecked true gives the
            // fragment ' and [Title] like '%'+@Title+'%' and [IsChecked]=@IsChecked' and two
            // parameters. A message with no filters set gives an empty fragment and an empty
            // parameter array.
            builder = new StringBuilder();
            ArrayList parm = new ArrayList();
            // Title is skipped only when it equals the empty string. The like pattern wraps the
            // parameter in percent signs on the server, so the text matches anywhere in the title
            // while the user value stays a parameter.
            if (m.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                parm.Add(SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 50, m.Title));
            }
            // Content is matched the same way, as a substring anywhere in the stored text.
            if (m.Content != "")
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                parm.Add(SqlHelper.MakeInParam("@Content", SqlDbType.NVarChar, 50, m.Content));
            }
            // DateTime.MinValue means no date filter. The range runs from @AddingTime up to one
            // day after it, covering 24 hours from the given value, so a value at midnight selects
            // that whole calendar day.
            if (m.AddingTime != DateTime.MinValue)
            {
                builder.Append(" and [AddingTime] >=@AddingTime and [AddingTime]<dateadd(day,1,@AddingTime)");
                parm.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.NVarChar, 50, m.AddingTime));
            }
            // MemberId uses IsNullOrEmpty, unlike Title and Content, so both null and empty skip
            // this filter. The match here is exact rather than like.
            if (!string.IsNullOrEmpty(m.MemberId))
            {
                builder.Append(" and [MemberId] = @MemberId");
                parm.Add(SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 100, m.MemberId));
            }
            // Each of the four flag filters is added only when its value is not null. When added,
            // only rows holding that exact bit pass.
            if (m.IsChecked != null)
            {
                builder.Append(" and [IsChecked]=@IsChecked");
                parm.Add(SqlHelper.MakeInParam("@IsChecked", SqlDbType.Bit, 2, m.IsChecked));
            }
            if (m.IsShielded!=null)
            {
                builder.Append(" and [IsShielded]=@IsShielded");
                parm.Add(SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2, m.IsShielded));
            }
            if (m.IsSubject!=null)
            {
                builder.Append(" and [IsSubject]=@IsSubject");
                parm.Add(SqlHelper.MakeInParam("@IsSubject", SqlDbType.Bit, 2, m.IsSubject));
            }
            if (m.IsAnonymous != null)
            {
                builder.Append(" and [IsAnonymous]=@IsAnonymous");
                parm.Add(SqlHelper.MakeInParam("@IsAnonymous", SqlDbType.Bit, 2, m.IsAnonymous));
            }
            // ToArray with typeof(SqlParameter) yields a typed array in the order the filters were
            // added. With no filters it is an empty array.
            SqlParameter[] parms = (SqlParameter[])parm.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            // The fragment string goes in as the condition argument, with null as the sort column,
            // unlike GetMessage(Message), which passes [AutoId].
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Message", m.ColumnList, builder.ToString(), m.PageSize, m.PageIndex, null));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parms);
        }
        #endregion
        #region 音视频图片文字回复信息================================================
        /// <summary>
        /// 添加回复信息
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public int AddReply(Reply r)
        {
            // Inserts a reply tied to a message through QuestionId. ReplyingTime is taken from
            // DateTime.Now on this process, not from the entity.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Reply([QuestionId],[ReplyingContent],[ReplyingTime],[ReplierName],[IsShielded],[Ip])values(");
            builder.Append("@QuestionId,@ReplyingContent,@ReplyingTime,@ReplierName,@IsShielded,@Ip)");
            // SmallDateTime stores whole minutes, so the seconds of DateTime.Now are rounded away
            // when the row is saved.
            SqlParameter[] parms = {
                                            SqlHelper.MakeInParam("@QuestionId",SqlDbType.Int, 4, r.QuestionId),
											SqlHelper.MakeInParam("@ReplyingContent", SqlDbType.NText, 80000, r.ReplyingContent),
											SqlHelper.MakeInParam("@ReplyingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
											SqlHelper.MakeInParam("@ReplierName",SqlDbType.NVarChar,50,r.ReplierName),
											SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2,r.IsShielded),
											SqlHelper.MakeInParam("@Ip", SqlDbType.NVarChar, 20, r.Ip)
                                    };

            // The message is marked replied only when the insert affected a row. The method then
            // returns SetReplyedType's count, not the insert's. A reply whose QuestionId matches
            // no message is therefore stored, yet this still returns 0, the same value as a failed
            // insert.
            if (SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms) > 0)
            {
                return SetReplyedType(r.QuestionId);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 更新回复信息
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public int EditReply(Reply r)
        {
            // Overwrites the content, replier name and shield flag on the row with r.AutoId and
            // resets ReplyingTime to now, so the stored time reflects the last edit. QuestionId is
            // not in the set list, so a reply cannot be moved to another message here.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Reply set [ReplyingContent]=@ReplyingContent,[ReplyingTime]=@ReplyingTime,[ReplierName]=@ReplierName,[IsShielded]=@IsShielded where [AutoId]=@AutoId");
            SqlParameter[] parms = { 								
								            SqlHelper.MakeInParam("@ReplyingContent", SqlDbType.NText, 80000, r.ReplyingContent),
											SqlHelper.MakeInParam("@ReplyingTime",SqlDbType.SmallDateTime,4,DateTime.Now),											
											SqlHelper.MakeInParam("@ReplierName",SqlDbType.NVarChar,50,r.ReplierName),
											SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2,r.IsShielded),
											SqlHelper.MakeInParam("@Ip", SqlDbType.NVarChar, 20, r.Ip),
											SqlHelper.MakeInParam("@AutoId",SqlDbType.Int, 4, r.AutoId)
                                    };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 删除回复信息
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public int DelReply(Reply r)
        {
            // Deletes by AutoId only. The parent message's IsReplyed flag is left as it was, even
            // when this was its last reply.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Reply where [AutoId]=@AutoId");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4,r.AutoId)
                                   };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 根据词条Id查询回复信息
        /// </summary>
        /// <param name="QuestionId"></param>
        /// <returns></returns>
        public DataSet GetReplyByQuestionId(int QuestionId)
        {
            // Returns every reply for one message, unpaged and in no declared order. A message
            // without replies gives no rows.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Reply where [QuestionId]=@QuestionId");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@QuestionId", SqlDbType.Int, 4, QuestionId) 
                                    };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// 根据唯一标识获取单个回复信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetReply(int AutoId)
        {
            // Single reply by its own AutoId, returned as a DataSet row. An unknown id yields no
            // rows.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Reply where [AutoId]=@AutoId");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) 
                                    };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取所有回复信息
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public DataSet GetReply(Reply r)
        {
            // Same paged listing as GetMessage(Message), but over MisaZo_Reply, with [AutoId] as
            // the sort column.
            return SqlHelper.RunSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_Reply", r.ColumnList, null, r.PageSize, r.PageIndex, "[AutoId]"));
        }

        /// <summary>
        /// 根据针对条件查询回复信息
        /// </summary>
        /// <param name="r"></param>
        public DataSet SearchReply(Reply r)
        {
            return null;
        }
        #endregion
        #region 订阅邮箱=============================================================
        /// <summary>
        /// 是否已经存在签阅邮箱
        /// </summary>
        /// <param name="ssi"></param>
        /// <returns></returns>
        public int CheckSubscriptionEmail(SubscriptionInfo ssi)
        {
            // Counts rows with exactly this email, so the result is 0 for a new address and 1 or
            // more for one already stored. IsCanceled is not filtered, so cancelled subscriptions
            // count too.
            builder = new StringBuilder();
            builder.Append("select count([email]) from MisaZo_SubscriptionInfo where [email]=@email");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 50, ssi.Email)
                                    };
            // A count query's first cell is an int. A null result from the helper becomes 0
            // instead of being cast.
            object o = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            return o == null ? 0 : (int)o;
        }

        /// <summary>
        /// 添加订阅邮箱
        /// </summary>
        /// <param name="ssi"></param>
        /// <returns></returns>
        public int AddSubScriptionInfo(SubscriptionInfo ssi)
        {
            // AddingTime is stamped from DateTime.Now. Nothing in this insert checks whether the
            // address exists; CheckSubscriptionEmail performs that count as a separate call.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_SubscriptionInfo([Email],[AddingTime],[IsCanceled],[BackRemarks],[UserName],[Languages])values(");
            builder.Append("@Email,@AddingTime,@IsCanceled,@BackRemarks,@UserName,@Languages)");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 50, ssi.Email),
                                            SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 4, DateTime.Now),
                                            SqlHelper.MakeInParam("@IsCanceled", SqlDbType.Bit, 2, ssi.IsCanceled),
											SqlHelper.MakeInParam("@BackRemarks", SqlDbType.NVarChar, 200, ssi.BackRemarks),
                                            SqlHelper.MakeInParam("@UserName", SqlDbType.NVarChar, 50, ssi.UserName),
                                            SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, ssi.Languages)
                                   };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 编辑订阅邮箱
        /// </summary>
        /// <param name="ssi"></param>
        /// <returns></returns>
        public int EditSubScriptionInfo(SubscriptionInfo ssi)
        {
            // Updates by AutoId and stamps AlteringTime with the current time. AddingTime and
            // UserName are not in the set list, so they keep their stored values.
            builder = new StringBuilder();
            builder.Append("update MisaZo_SubscriptionInfo set [Email]=@Email,[AlteringTime]=@AlteringTime,[IsCanceled]=@IsCanceled,[BackRemarks]=@BackRemarks,[Languages]=@Languages where [AutoId]=@AutoId");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar,50, ssi.Email),
                                            SqlHelper.MakeInParam("@AlteringTime", SqlDbType.SmallDateTime, 4, DateTime.Now),
                                            SqlHelper.MakeInParam("@IsCanceled", SqlDbType.Bit, 2, ssi.IsCanceled),
											SqlHelper.MakeInParam("@BackRemarks", SqlDbType.NVarChar, 200, ssi.BackRemarks),
                                            SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, ssi.Languages),
											SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, ssi.AutoId)
                                    };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 删除订阅邮箱
        /// </summary>
        /// <param name="ssi"></param>
        /// <returns></returns>
        public int DelSubScriptionInfo(SubscriptionInfo ssi)
        {
            // Deletes one subscription by AutoId; only ssi.AutoId is read.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SubscriptionInfo where [AutoId]=@AutoId");
            SqlParameter[] parms = {
                                            SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,ssi.AutoId)
                                   };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 根据邮箱地址删除签阅
        /// </summary>
        /// <param name="ssi"></param>
        /// <returns></returns>
        public int DelSubScriptionInfoByEmail(SubscriptionInfo ssi)
        {
            // Removes every row with exactly this email, so repeated entries for one address all
            // go in a single call, and the count returned can exceed 1.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SubscriptionInfo where [Email]=@Email");
            SqlParameter[] parms = {
                                            SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,50,ssi.Email)
                                   };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 获取所有订阅邮箱信息
        /// </summary>
        /// <param name="ssi"></param>
        /// <returns></returns>
        public DataSet GetSubScriptionInfo(SubscriptionInfo ssi)
        {
            // Paged listing of all subscriptions, cancelled ones included, with [AutoId] passed as
            // the sort column.
            builder = new StringBuilder();
            builder.Append(SqlHelper.SqlBuilder("misazo_subscriptioninfo", ssi.ColumnList, null, ssi.PageSize, ssi.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 获取有效订阅邮箱地址
        /// </summary>
        /// <returns></returns>
        public DataSet GetAvailableSubsciptionInfo()
        {
            // Only rows whose iscanceled bit is 0 are returned. The whole set comes back without
            // paging, and the statement takes no parameters.
            builder = new StringBuilder();
            builder.Append("Select * from misazo_subscriptioninfo where [iscanceled]=0");
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 获取单个订阅邮箱信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetSubScriptionInfo(int AutoId)
        {
            // Single subscription by AutoId. An unknown id yields no rows.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SubscriptionInfo where [AutoId]=@AutoId");
            SqlParameter[] parms = {
                                            SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                    };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        public DataSet SearchSubScriptionInfo(SubscriptionInfo ssi)
        {
            // Builds the same kind of ' and ...' chain as SearchMessage. Here AddingTime is
            // compared for equality, so it matches only rows whose stored time equals the given
            // value, not a whole day.
            builder = new StringBuilder();
            ArrayList parm = new ArrayList();
            if (ssi.AddingTime != DateTime.MinValue)
            {
                builder.Append(" and AddingTime=@AddingTime");
                parm.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 8, ssi.AddingTime));
            }
            // Only an empty Email skips this filter. Any other text matches addresses that contain
            // it anywhere.
            if (ssi.Email != "")
            {
                builder.Append(" and Email like '%'+@Email+'%'");
                parm.Add(SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 50, ssi.Email));
            }
            SqlParameter[] parms = (SqlParameter[])parm.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            // Unlike SearchMessage, this passes [AutoId] as the sort column together with the
            // condition chain.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_SubscriptionInfo", ssi.ColumnList, builder.ToString(), ssi.PageSize, ssi.PageIndex, "[AutoId]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parms);
        }
        #endregion
        #region 供应商===============================================================
        /// <summary>
        /// 添加供应商
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public int AddSupplier(Supplier s)
        {
            // Twelve columns and twelve placeholders, kept in the same order. AddingTime is
            // stamped from DateTime.Now rather than read from the entity.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Supplier([SupplierName],[Site],[Address],[Email],[Tel],[CellPhone],[Contact],[Fax],[PostCode],[Remarks],[AddingTime],[Languages])values(");
            builder.Append("@SupplierName,@Site,@Address,@Email,@Tel,@CellPhone,@Contact,@Fax,@PostCode,@Remarks,@AddingTime,@Languages)");
            SqlParameter[] parms = {
                                            SqlHelper.MakeInParam("@SupplierName",SqlDbType.NVarChar,50,s.SupplierName),
											SqlHelper.MakeInParam("@Site",SqlDbType.NVarChar,50,s.Site),
											SqlHelper.MakeInParam("@Address",SqlDbType.NVarChar,100,s.Address),
											SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,50,s.Email),
											SqlHelper.MakeInParam("@Tel",SqlDbType.NVarChar,20,s.Tel),
											SqlHelper.MakeInParam("@CellPhone",SqlDbType.NVarChar,20,s.CellPhone),
											SqlHelper.MakeInParam("@Contact",SqlDbType.NVarChar,50,s.Contact),
											SqlHelper.MakeInParam("@Fax",SqlDbType.NVarChar,20,s.Fax),
											SqlHelper.MakeInParam("@PostCode",SqlDbType.NVarChar,10,s.PostCode),
											SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,s.Remarks),
											SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 4, DateTime.Now),
											SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,s.Languages)
                                    };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 编辑供应商
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public int EditSupplier(Supplier s)
        {
            // Writes every descriptive column of the supplier with s.AutoId and stamps
            // AlteringTime, leaving AddingTime alone. Every listed field is written, so a field
            // the caller left unset replaces the stored value with whatever the entity holds.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Supplier set [SupplierName]=@SupplierName,[Site]=@Site,[Address]=@Address,[Email]=@Email,[Tel]=@Tel,[CellPhone]=@CellPhone,[Contact]=@Contact,[Fax]=@Fax,[PostCode]=@PostCode,[Remarks]=@Remarks,[AlteringTime]=@AlteringTime,[Languages]=@Languages where [AutoId]=@AutoId");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("@SupplierName",SqlDbType.NVarChar,50,s.SupplierName),
											SqlHelper.MakeInParam("@Site",SqlDbType.NVarChar,50,s.Site),
											SqlHelper.MakeInParam("@Address",SqlDbType.NVarChar,100,s.Address),
											SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,50,s.Email),
											SqlHelper.MakeInParam("@Tel",SqlDbType.NVarChar,20,s.Tel),
											SqlHelper.MakeInParam("@CellPhone",SqlDbType.NVarChar,20,s.CellPhone),
											SqlHelper.MakeInParam("@Contact",SqlDbType.NVarChar,50,s.Contact),
											SqlHelper.MakeInParam("@Fax",SqlDbType.NVarChar,20,s.Fax),
											SqlHelper.MakeInParam("@PostCode",SqlDbType.NVarChar,10,s.PostCode),
											SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,s.Remarks),
											SqlHelper.MakeInParam("@AlteringTime", SqlDbType.SmallDateTime, 4,DateTime.Now),
											SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,s.Languages),
                                            SqlHelper.MakeInParam("AutoId",SqlDbType.Int,4,s.AutoId)
                                    };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public int DelSupplier(Supplier s)
        {
            // Deletes one supplier by AutoId; no other field of the entity is read.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Supplier where [AutoId]=@AutoId");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("AutoId", SqlDbType.Int, 4, s.AutoId) 
                                    };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 根据唯一标识获取供应商信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetSupplier(int AutoId)
        {
            // Single supplier row by AutoId inside a DataSet. An unknown id yields no rows.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Supplier where [AutoId]=@AutoId");
            SqlParameter[] parms = { 
                                            SqlHelper.MakeInParam("AutoId", SqlDbType.Int, 4, AutoId) 
                                    };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }
        /// <summary>
        /// 根据条件获取供应商信息
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public DataSet GetSupplier(Supplier s)
        {
            // Unlike the other paged listings, the sort column comes from s.SortingName, so the
            // caller chooses the order.
            builder = new StringBuilder();
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Supplier", s.ColumnList, null, s.PageSize, s.PageIndex, s.SortingName));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 根据条件搜索
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public DataSet SearchSupplier(Supplier s)
        {
            // Name and contact are substring filters, each applied only when it is not the empty
            // string. With both empty, the listing is filtered by nothing but paging.
            builder = new StringBuilder();
            ArrayList parm = new ArrayList();
            if (s.SupplierName != "")
            {
                builder.Append(" and [SupplierName] like '%'+@SupplierName+'%'");
                parm.Add(SqlHelper.MakeInParam("@SupplierName", SqlDbType.NVarChar, 50, s.SupplierName));
            }
            if (s.Contact != "")
            {
                builder.Append(" and [Contact] like '%'+@Contact+'%'");
                parm.Add(SqlHelper.MakeInParam("@Contact", SqlDbType.NVarChar, 50, s.Contact));
            }
            SqlParameter[] parms = (SqlParameter[])parm.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Supplier", s.ColumnList, builder.ToString(), s.PageSize, s.PageIndex, "[AutoId]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parms);
        }
        /// <summary>
        /// 根据Id获取供应商名称
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public string GetSupplierName(int autoId)
        {
            // Reads the single SupplierName cell for one id.
            builder = new StringBuilder();
            builder.Append("select [SupplierName] from misazo_supplier where autoid=@autoid");
            SqlParameter[] parms = { 
                                    SqlHelper.MakeInParam("@autoid",SqlDbType.Int,4,autoId) 
                                   };
            // A null result from the helper becomes string.Empty, so callers get a string rather
            // than null.
            object o = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            return o == null ? string.Empty : o.ToString();
        }
        #endregion
        #region Email设置============================================================
        /// <summary>
        /// 添加EMAIL相关设置
        /// </summary>
        /// <param name="ec"></param>
        /// <returns></returns>
        public int AddEmailConfig(EmailConfig ec)
        {
            // Stores one mail setting: the account and Pwd, a carbon-copy list as NText, the SMTP
            // and POP server names, an IsOpen flag and a language. AddingTime is stamped from
            // DateTime.Now.
            builder = new StringBuilder();
            builder.Append("INSERT INTO MisaZo_EmailConfig ( ");
            builder.Append("[Email] ,[Pwd] ,[EmailCarbonCopy] ,[SmtpServer] ,[PopServer] ,");
            builder.Append("[AddingTime],[IsOpen],[Languages]) VALUES (@Email,@Pwd,@EmailCarbonCopy,@SmtpServer,@PopServer,@AddingTime,@IsOpen,@Languages)");
            SqlParameter[] parms = {
                                        SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,100,ec.Email),
                                        SqlHelper.MakeInParam("@Pwd",SqlDbType.NVarChar,100,ec.Pwd),
                                        SqlHelper.MakeInParam("@EmailCarbonCopy",SqlDbType.NText,80000,ec.EmailCarbonCopy),
                                        SqlHelper.MakeInParam("@SmtpServer",SqlDbType.NVarChar,50,ec.SmtpServer),
                                        SqlHelper.MakeInParam("@PopServer",SqlDbType.NVarChar,50,ec.PopServer),
                                        SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                                        SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,ec.IsOpen),
                                        SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,ec.Languages)
                                   };
            // Returns the inserted-row count, which is 1 when the setting is written.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        #endregion
    }
}
