/*
 * Reads and writes promotion messages, customer messages, replies, email subscriptions and
 * suppliers in MySQL. Each method writes its SQL into the class's shared builder field, binds
 * values as MySqlParameter objects and runs the statement through MySqlHelper. Reads return a
 * DataSet, writes return the helper's affected-row count, and counts return the first cell as an
 * int, with null turned into 0. The search methods build "and" conditions and a parameter list in
 * step, then either append them to a fixed where clause or pass them to MySqlHelper.SqlBuilder
 * with a column list, paging values and the [AutoId] sort key. Promotion publishing works in
 * pairs: ResetPromotionMessage clears IsPublished on every row but the chosen one, and
 * GetAvailablePromotionMessage reads the rows still marked 1.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using MisaZo.Entity;
using MisaZo.Common;
using System.Collections;
using MySql.Data.MySqlClient;

namespace MisaZo.Data
{
    public partial class MySql
    {
        #region 促销信息

        #region 读取指定语言的促销信息
        /// <summary>
        /// 读取指定语言的促销信息
        /// </summary>
        /// <param name="Languages">语言值</param>
        /// <returns></returns>
        public DataSet GetPromotionMessage(string Languages)
        {
            // builder is assigned here, not declared, so it is a class field that every method in
            // this class reuses; each method starts with a new StringBuilder so that no text from
            // an earlier call ends up in this query.
            builder = new StringBuilder();
            // Returns all columns of the rows whose Languages equals the argument; the value is
            // bound as ?Languages instead of being joined into the SQL text.
            builder.Append("select * from MisaZo_PromotionMessage where [Languages]=?Languages");
            MySqlParameter[] paras ={
                                        MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
                                  };
            // The helper's DataSet is returned as is; an unknown language is not reported here.
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
        }
        #endregion

        #region 单条件查询促销消息
        /// <summary>
        /// 单条件查询促销消息
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public DataSet SearchPromotionMessage(PromotionMessage pm)
        {
            // The where clause always starts with the Languages test, so every search stays within
            // one language, and each optional filter below adds one " and" clause plus one
            // parameter in the same order.
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            // ColumnList is joined into the SQL text, so the entity decides which columns come
            // back; Languages is bound even when it is null or empty.
            builder.Append("select " + pm.ColumnList + " from MisaZo_PromotionMessage where [Languages]=?Languages");
            list.Add(MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, pm.Languages));

            // A null Title skips this filter, but an empty string still adds it and becomes LIKE
            // '%%', which matches any non-null Title.
            if (pm.Title!=null)
            {
                // concat wraps the bound value in wildcards for a substring match: a Title of sale
                // gives LIKE '%sale%', which matches a title such as "Summer sale now".
                builder.Append(" and [Title] like concat('%',?Title,'%')");
                list.Add(MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 50, pm.Title));
            }
            // Content follows the same null rule and substring match as Title; when both are set,
            // a row must satisfy both because the clauses are joined with and.
            if (pm.Content != null)
            {
                builder.Append(" and [Content] like concat('%',?Content,'%')");
                list.Add(MySqlHelper.MakeInParam("?Content", MySqlDbType.VarChar, 50, pm.Content));
            }
            // DateTime.MinValue, the default for an unset DateTime, means no date filter; any
            // other value keeps the rows added on or after that moment.
            if (!pm.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime] >=?AddingTime");
                list.Add(MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 8, pm.AddingTime));
            }
            // This is compared with null, so leaving IsPublished unset returns published and
            // unpublished rows alike.
            if (pm.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=?IsPublished");
                list.Add(MySqlHelper.MakeInParam("?IsPublished", MySqlDbType.Bit, 2, pm.IsPublished));
            }
            // ArrayList.ToArray(typeof(MySqlParameter)) returns a typed array in insertion order,
            // which is the order in which the clauses were appended.
            MySqlParameter[] para = (MySqlParameter[])list.ToArray(typeof(MySqlParameter));
            // With only Languages set, the query has one condition and one parameter; with Title
            // and IsPublished also set, it has three of each.
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),para);
        }
        #endregion

        #region 获得促销信息的总数
        /// <summary>
        /// 获得促销信息的总数
        /// </summary>
        /// <returns>返回促销信息的总数</returns>
        public int GetPromotionMessageRowCount()
        {
            builder = new StringBuilder();
            // Counts the rows with a non-null autoid across the whole table, with no language or
            // publishing filter.
            builder.Append("Select count([autoid]) from MisaZo_PromotionMessage");
            object cnt = MySqlHelper.RunSqlGetFirstCellValue(builder.ToString());
            // A null first cell becomes 0; otherwise Convert.ToInt32 converts the numeric scalar
            // and throws OverflowException above int.MaxValue.
            return cnt == null ? 0 : Convert.ToInt32(cnt);
        }
        #endregion

        #region 重置已经发布的促销信息
        /// <summary>
        /// 重置已经发布的促销信息
        /// </summary>
        /// <param name="pm"></param>
        public int ResetPromotionMessage(PromotionMessage pm)
        {
            builder = new StringBuilder();
            // Sets IsPublished to 0 on every row except the one with the given AutoId, and leaves
            // that row's own flag as it was; afterwards that row is the only one that can still be
            // published.
            builder.Append("Update MisaZo_PromotionMessage set [IsPublished]=0 where [AutoId]<>?AutoId");
            MySqlParameter[] para ={
                                  MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,pm.AutoId)
                              };
            // Returns the helper's affected-row count; for example, in a table of five rows that
            // includes the given AutoId, at most four rows can be changed.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        /// <summary>
        /// 取得可用的促销信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetAvailablePromotionMessage()
        {
            builder = new StringBuilder();
            // Reads only Content, from rows with IsPublished=1 in any language and in no set
            // order; after ResetPromotionMessage, only the row whose AutoId was kept can match.
            builder.Append("Select [Content] from MisaZo_PromotionMessage where [IsPublished]=1");
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #region 留言管理

        #region 添加留言
        /// <summary>
        /// 添加留言
        /// </summary>
        /// <param name="m">客户留言实体类对象</param>
        /// <returns>返回影响的行数</returns>
        public int AddMessage(Message m)
        {
            builder = new StringBuilder();
            // Inserts 14 columns, and the column list must keep the same order as the
            // ?-placeholder list on the next line.
            builder.Append("insert into MisaZo_Message([Title],[Content],[MemberId],[AddingTime],[IsChecked],[IsReplyed],[IsShielded],[IsAnonymous],[IsSubject],[RelatingQueryId],[ShieldReason],[Ip],[Languages],[Type])values(");
            builder.Append("?Title,?Content,?MemberId,?AddingTime,?IsChecked,?IsReplyed,?IsShielded,?IsAnonymous,?IsSubject,?RelatingQueryId,?ShieldReason,?Ip,?Languages,?Type)");
            // Every placeholder in the SQL needs a parameter of the same name here; AddingTime
            // takes DateTime.Now at insert time, so m.AddingTime is not read, and the other 13
            // values come from the entity.
            MySqlParameter[] para ={
                                        MySqlHelper.MakeInParam("?Title",MySqlDbType.VarChar,50,m.Title),
                                        MySqlHelper.MakeInParam("?Content",MySqlDbType.Text,8000,m.Content),
                                        MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,100,m.MemberId),
                                        MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
                                        MySqlHelper.MakeInParam("?IsChecked",MySqlDbType.Bit,2,m.IsChecked),
                                        MySqlHelper.MakeInParam("?IsReplyed",MySqlDbType.Bit,2,m.IsReplyed),
                                        MySqlHelper.MakeInParam("?IsShielded",MySqlDbType.Bit,2,m.IsShielded),
                                        MySqlHelper.MakeInParam("?IsAnonymous",MySqlDbType.Bit,2,m.IsAnonymous),
                                        MySqlHelper.MakeInParam("?IsSubject",MySqlDbType.Bit,2,m.IsSubject),
                                        MySqlHelper.MakeInParam("?RelatingQueryId",MySqlDbType.Int32,4,m.RelatingQueryId),
                                        MySqlHelper.MakeInParam("?ShieldReason",MySqlDbType.VarChar,50,m.ShieldReason),
                                        MySqlHelper.MakeInParam("?Ip",MySqlDbType.VarChar,20,m.Ip),
                                        MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,m.Languages),
                                        MySqlHelper.MakeInParam("?Type",MySqlDbType.VarChar,20,m.Type)
                                  };
            // Returns the helper's affected-row count for this single-row insert.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 修改留言内容
        /// <summary>
        /// 修改留言内容
        /// </summary>
        /// <param name="m">客户留言实体类对象</param>
        /// <returns></returns>
        public int EditMessage(Message m)
        {
            return 0;
        }
        #endregion

        #region 删除留言
        /// <summary>
        /// 删除留言
        /// </summary>
        /// <param name="m">客户留言实体类</param>
        /// <returns>返回影响的行数</returns>
        public int DelMessage(Message m)
        {
            builder = new StringBuilder();
            // Deletes by AutoId only, and no other field of m is read; an AutoId with no row
            // deletes nothing, and this statement touches only MisaZo_Message.
            builder.Append("delete from MisaZo_Message where [AutoId]=?AutoId");
            MySqlParameter[] para ={
                                  MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,m.AutoId)
                              };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 根据会员ID获取相关留言
        /// <summary>
        /// 根据会员ID获取相关留言
        /// </summary>
        /// <param name="MemberId">顾客ID</param>
        /// <returns></returns>
        public DataSet GetMessagebyMemberID(string MemberId)
        {
            builder = new StringBuilder();
            // Matches MemberId exactly and returns every column of each matching message, with no
            // paging and no order.
            builder.Append("select * from MisaZo_Message where [MemberId]=?MemberId");
            MySqlParameter[] para={
                                      MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,MemberId)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),para);
        }
        #endregion

        #region 获取一则留言信息
        /// <summary>
        /// 获取一则留言信息
        /// </summary>
        /// <param name="m">客户留言实体类</param>
        /// <returns></returns>
        public DataSet GetMessage(Message m)
        {
            // Lists one page of messages with no filter, sorted by [AutoId].
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_Message", m.ColumnList, null, m.PageSize, m.PageIndex, "[AutoId]"));
        }
        #endregion

        #region 获取留言的信息
        /// <summary>
        /// 获取留言的信息
        /// </summary>
        /// <returns>返回留言的信息的数据集</returns>
        public DataSet GetMessage()
        {
            // Returns every message in every language, newest AutoId first, with no paging.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Message order by [AutoId] desc");
        }
        #endregion

        #region 根据指定的语言获取留言信息
        /// <summary>
        /// 根据指定的语言获取留言信息
        /// </summary>
        /// <param name="Languages"></param>
        /// <returns></returns>
        public DataSet GetMessage(string Languages)
        {
           builder = new StringBuilder();
           // Returns every column of the messages in one language, with no other filter and no
           // paging or order, unlike SearchMessage.
           builder.Append("select * from MisaZo_Message where [Languages]=?Languages");
           MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);

        }
        #endregion

        #region 单一条件查询留言
        /// <summary>
        /// 单一条件查询留言
        /// </summary>
        /// <param name="m">客户留言实体类对象</param>
        /// <returns>返回留言的信息的数据集</returns>
        public DataSet SearchMessage(Message m)
        {
            // Unlike SearchPromotionMessage, the condition text starts empty: each clause begins
            // with " and", and the finished fragment goes to MySqlHelper.SqlBuilder as its filter
            // together with ColumnList, PageSize, PageIndex and the [AutoId] sort key.
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            // IsNullOrEmpty skips the language filter for both null and empty values, so an unset
            // language searches every language.
            if (!string.IsNullOrEmpty(m.Languages))
            {
                builder.Append(" and [Languages]=?Languages");
                list.Add(MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, m.Languages));
            }
            // MemberId follows the same rule: null or empty means all members, and any other value
            // must match exactly.
            if (!string.IsNullOrEmpty(m.MemberId))
            {
                builder.Append(" and [MemberId]=?MemberId");
                list.Add(MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 100, m.MemberId));
            }

            // Only the empty string skips this filter; a null Title is not equal to "", so it
            // still adds the clause and binds null.
            if (m.Title != "")
            {

                builder.Append(" and [Title] like concat('%',?Title,'%')");
                list.Add(MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 50, m.Title));
            }
            // Content uses the same empty-string test as Title and the same substring match.
            if (m.Content != "")
            {
                builder.Append(" and [Content] like concat('%',?Content,'%')");
                list.Add(MySqlHelper.MakeInParam("?Content", MySqlDbType.VarChar, 50, m.Content));
            }
            // DateTime.MinValue means unset; any other value must equal AddingTime exactly, unlike
            // the on-or-after rule in SearchPromotionMessage.
            if (!m.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime]=?AddingTime");
                list.Add(MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.VarChar, 50, m.AddingTime));
            }
            // Each flag filter is added only when the flag is not null, so an unset flag matches
            // both true and false rows.
            if (m.IsChecked != null)
            {
                builder.Append(" and [IsChecked]=?IsChecked");
                list.Add(MySqlHelper.MakeInParam("?IsChecked", MySqlDbType.Bit, 2, m.IsChecked));
            }
            // The IsShielded filter follows the same null rule as IsChecked.
            if (m.IsShielded != null)
            {
                builder.Append(" and [IsShielded]=?IsShielded");
                list.Add(MySqlHelper.MakeInParam("?IsShielded", MySqlDbType.Bit, 2, m.IsShielded));
            }
            // The IsAnonymous filter follows the same null rule as IsChecked.
            if (m.IsAnonymous != null)
            {
                builder.Append(" and [IsAnonymous]=?IsAnonymous");
                list.Add(MySqlHelper.MakeInParam("?IsAnonymous", MySqlDbType.Bit, 2, m.IsAnonymous));
            }
            // The parameters come out in the same order in which their clauses were appended to
            // builder.
            MySqlParameter[] para = (MySqlParameter[])list.ToArray(typeof(MySqlParameter));
            // Example: with Languages and IsChecked set, Title and Content empty and the rest
            // unset, the fragment is " and [Languages]=?Languages and [IsChecked]=?IsChecked" with
            // two parameters, and PageSize and PageIndex choose the page.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_Message", m.ColumnList, builder.ToString(), m.PageSize, m.PageIndex, "[AutoId]"), para);
        }
        #endregion
        #endregion 留言管理

        #region 回复

        #region 增加问题回复
        /// <summary>
        /// 增加问题回复
        /// </summary>
        /// <param name="r">问题回复实体类对象</param>
        /// <returns>返回影响的行数</returns>
        public int AddReply(Reply r)
        {
            builder = new StringBuilder();
            // Inserts one reply whose QuestionId is the value that GetReply(int) later filters on.
            builder.Append("insert into MisaZo_Reply([QuestionId],[ReplyingContent],[ReplyingTime],[ReplierName],[IsShielded],[Ip])values(");
            builder.Append("?QuestionId,?ReplyingContent,?ReplyingTime,?ReplierName,?IsShielded,?Ip)");
            // ReplyingTime takes DateTime.Now, and the other five values come from r.
            MySqlParameter[] para ={
                                        MySqlHelper.MakeInParam("?QuestionId",MySqlDbType.Int32,4,r.QuestionId),
                                        MySqlHelper.MakeInParam("?ReplyingContent",MySqlDbType.Text,16,r.ReplyingContent),
                                        MySqlHelper.MakeInParam("?ReplyingTime",MySqlDbType.Date,4,DateTime.Now),
                                        MySqlHelper.MakeInParam("?ReplierName",MySqlDbType.VarChar,50,r.ReplierName),
                                        MySqlHelper.MakeInParam("?IsShielded",MySqlDbType.Bit,2,r.IsShielded),
                                        MySqlHelper.MakeInParam("?Ip",MySqlDbType.VarChar,20,r.Ip)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 修改问题回复
        /// <summary>
        /// 修改问题回复
        /// </summary>
        /// <param name="r">问题回复实体类对象</param>
        /// <returns>返回影响的行数</returns>
        public int EditReply(Reply r)
        {
            builder = new StringBuilder();
            // Updates the content, name and shield flag of the reply with the given AutoId and
            // resets ReplyingTime to DateTime.Now on every edit; QuestionId is not changed, so the
            // reply stays with its question.
            builder.Append("update MisaZo_Reply set [ReplyingContent]=?ReplyingContent,[ReplyingTime]=?ReplyingTime,[ReplierName]=?ReplierName,[IsShielded]=?IsShielded where [AutoId]=?AutoId");
            MySqlParameter[] para ={
                                  MySqlHelper.MakeInParam("?ReplyingContent",MySqlDbType.Text,16,r.ReplyingContent),
                                  MySqlHelper.MakeInParam("?ReplyingTime",MySqlDbType.Date,4,DateTime.Now),
                                  MySqlHelper.MakeInParam("?ReplierName",MySqlDbType.VarChar,50,r.ReplierName),
                                  MySqlHelper.MakeInParam("?IsShielded",MySqlDbType.Bit,2,r.IsShielded),
                                  MySqlHelper.MakeInParam("?Ip",MySqlDbType.VarChar,20,r.Ip),
                                  MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,r.AutoId)
                              };
            // Returns the helper's affected-row count; an AutoId with no row updates nothing.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 删除问题回复
        /// <summary>
        /// 删除问题回复
        /// </summary>
        /// <param name="r">问题回复实体类对象</param>
        /// <returns>返回影响的行数</returns>
        public int DelReply(Reply r)
        {
            builder = new StringBuilder();
            // Removes the single reply row with this AutoId and reads no other field of r.
            builder.Append("delete from MisaZo_Reply where [AutoId]=?AutoId");
            MySqlParameter[] para ={
                                  MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,r.AutoId)
                              };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 根据问题Id来获取回复
        /// <summary>
        /// 根据问题Id来获取回复
        /// </summary>
        /// <param name="QuestionId">问题Id</param>
        /// <returns>返回问题回复的信息的数据集</returns>
        public DataSet GetReply(int QuestionId)
        {
            builder = new StringBuilder();
            // Returns all replies to one question, with every column and in no set order.
            builder.Append("select * from MisaZo_Reply where [QuestionId]=?QuestionId");
            MySqlParameter[] para ={
                                  MySqlHelper.MakeInParam("?QuestionId",MySqlDbType.Int32,4,QuestionId)
                              };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        #endregion

        #region 获取问题回复的信息
        /// <summary>
        /// 获取问题回复的信息
        /// </summary>
        /// <param name="r">问题回复实体类</param>
        /// <returns>返回问题回复的信息的数据集</returns>
        public DataSet GetReply(Reply r)
        {
            builder = new StringBuilder();
            // Looks up a reply by its AutoId alone, even though a whole Reply object is passed in.
            builder.Append("select * from MisaZo_Reply where [AutoId]=?AutoId");
            MySqlParameter[] para ={
                                  MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,r.AutoId)
                              };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        #endregion

        #region 获取所有的问题回复的信息
        /// <summary>
        /// 获取所有的问题回复的信息
        /// </summary>
        /// <returns>返回问题回复的信息的数据集</returns>
        public DataSet GetReply()
        {
            // Returns every reply, newest AutoId first, with no paging.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Reply order by [AutoId] desc");
        }
        #endregion

        #region 单一条件查询问题回复
        /// <summary>
        /// 单一条件查询问题回复
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public DataSet SearchReply(Reply r)
        {
            return null;
        }
        #endregion
        #endregion 回复

        #region 邮件订阅

        #region 验证邮箱地址
        /// <summary>
        /// 验证邮箱地址是否已经存在
        /// </summary>
        /// <param name="ssi"></param>
        /// <returns></returns>
        public int CheckSubscriptionEmail(SubscriptionInfo ssi)
        {
            builder = new StringBuilder();
            // Counts the rows with this exact address, so 0 means the address is not stored yet;
            // AddSubScriptionInfo inserts without making this check.
            builder.Append("select count([email]) from MisaZo_SubscriptionInfo where [email]=?email");
            MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,ssi.Email)
                                  };
            object cnt = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),para);
            // A null first cell becomes 0, and any other value is converted with Convert.ToInt32.
            return cnt == null ? 0 : Convert.ToInt32(cnt);
        }
        #endregion 验证邮箱地址

        #region 添加邮件订阅
        /// <summary>
        /// 添加邮件订阅
        /// </summary>
        /// <param name="ssi">顾客邮件订阅实体类对象</param>
        /// <returns>返回影响的行数</returns>
        public int AddSubScriptionInfo(SubscriptionInfo ssi)
        {
            builder = new StringBuilder();
            // Inserts six columns in the same order as their placeholders; AlteringTime is not in
            // the list, so only EditSubScriptionInfo sets it.
            builder.Append("insert into MisaZo_SubscriptionInfo([Email],[AddingTime],[IsCanceled],[BackRemarks],[UserName],[Languages])values(?Email,?AddingTime,?IsCanceled,?BackRemarks,?UserName,?Languages)");
            // AddingTime takes DateTime.Now, and ssi.AddingTime is not read.
            MySqlParameter[] para ={
                                        MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,ssi.Email),
                                        MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
                                        MySqlHelper.MakeInParam("?IsCanceled",MySqlDbType.Bit,2,ssi.IsCanceled),
                                        MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,ssi.BackRemarks),
                                        MySqlHelper.MakeInParam("?UserName",MySqlDbType.VarChar,50,ssi.UserName),
                                        MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,ssi.Languages)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 编辑邮件订阅
        /// <summary>
        /// 编辑邮件订阅
        /// </summary>
        /// <param name="ssi">顾客邮件订阅实体类对象</param>
        /// <returns>返回影响的行数</returns>
        public int EditSubScriptionInfo(SubscriptionInfo ssi)
        {
            builder = new StringBuilder();
            // UserName is not in the set list, so an edit keeps the stored name; AlteringTime is
            // stamped with DateTime.Now, and AddingTime is left unchanged.
            builder.Append("update MisaZo_SubscriptionInfo set [Email]=?Email,[AlteringTime]=?AlteringTime,[IsCanceled]=?IsCanceled,[BackRemarks]=?BackRemarks,[Languages]=?Languages where [AutoId]=?AutoId");
            MySqlParameter[] para ={
                                        MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,ssi.Email),
                                        MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
                                        MySqlHelper.MakeInParam("?IsCanceled",MySqlDbType.Bit,2,ssi.IsCanceled),
                                        MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,ssi.BackRemarks),
                                        MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,ssi.Languages),
                                        MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,ssi.AutoId)
                                  };
            // Returns the helper's affected-row count for the row with ssi.AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 删除邮件订阅
        /// <summary>
        /// 删除邮件订阅
        /// </summary>
        /// <param name="ssi">顾客邮件订阅实体类对象</param>
        /// <returns>返回影响的行数</returns>
        public int DelSubScriptionInfo(SubscriptionInfo ssi)
        {
            builder = new StringBuilder();
            // Deletes the one subscription with this AutoId.
            builder.Append("delete from MisaZo_SubscriptionInfo where [AutoId]=?AutoId");
            MySqlParameter[] para ={
                                  MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,ssi.AutoId)
                              };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 根据邮箱地址来删除邮箱的订阅
        /// <summary>
        /// 根据邮箱地址来删除邮箱的订阅
        /// </summary>
        /// <param name="ssi"></param>
        /// <returns></returns>
        public int DelSubScriptionInfoByEmail(SubscriptionInfo ssi)
        {
            builder = new StringBuilder();
            // Removes every row with this exact address, so all duplicate subscriptions of one
            // address go at once and the count can be above 1.
            builder.Append("delete from MisaZo_SubscriptionInfo where [Email]=?Email");
            MySqlParameter[] para ={
                                  MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,ssi.Email)
                              };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 获得一个邮箱的订阅
        /// <summary>
        /// 获得一个邮箱的订阅
        /// </summary>
        /// <param name="ssi">顾客邮件订阅实体类</param>
        /// <returns>返回顾客邮件订阅的信息的数据集</returns>
        public DataSet GetSubScriptionInfo(SubscriptionInfo ssi)
        {
            // Uses no filter: returns one page of subscriptions chosen by PageSize and PageIndex,
            // sorted on [AutoId], with the columns named in ColumnList.
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_SubscriptionInfo", ssi.ColumnList, null, ssi.PageSize, ssi.PageIndex, "[AutoId]"));
        }
        #endregion

        #region 获取指定语言的订阅信息
        /// <summary>
        /// 获取指定语言的订阅信息
        /// </summary>
        /// <param name="languages"></param>
        /// <returns></returns>
        public DataSet GetSubScriptionInfo(string languages)
        {
            builder = new StringBuilder();
            // Returns all columns of the subscriptions in one language, with no paging.
            builder.Append("select * from MisaZo_SubscriptionInfo where [Languages]=?Languages");
            MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,languages)
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        #endregion
        #region 获取所有的邮件订阅
        /// <summary>
        /// 获取所有的邮件订阅
        /// </summary>
        /// <returns>返回顾客邮件订阅的信息的数据集</returns>
        public DataSet GetSubScriptionInfo()
        {
            // Returns every subscription, newest AutoId first, with no paging.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_SubscriptionInfo order by [AutoId] desc");
        }
        #endregion

        #region 单一条件查询邮件订阅
        /// <summary>
        /// 单一条件查询邮件订阅
        /// </summary>
        /// <param name="ssi">顾客邮件订阅实体类对象</param>
        /// <returns>返回顾客邮件订阅的信息的数据集</returns>
        public DataSet SearchSubScriptionInfo(SubscriptionInfo ssi)
        {
            // Builds the same kind of " and" fragment as SearchMessage, with only two possible
            // filters.
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            // DateTime.MinValue means unset; any other value must equal AddingTime exactly.
            if (!ssi.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and AddingTime=@AddingTime");
                list.Add(MySqlHelper.MakeInParam("@AddingTime", MySqlDbType.DateTime, 8, ssi.AddingTime));
            }
            // Only the empty string skips this filter; otherwise it is a substring match, so a
            // value of shop matches any stored address that contains shop.
            if (ssi.Email != "")
            {
                builder.Append(" and Email like concat('%',@Email,'%')");
                list.Add(MySqlHelper.MakeInParam("@Email", MySqlDbType.VarChar, 50, ssi.Email));
            }
            MySqlParameter[] para = (MySqlParameter[])list.ToArray(typeof(MySqlParameter));
            // With both filters unset, the fragment is empty and the call returns a plain page
            // sorted on [AutoId].
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_SubscriptionInfo", ssi.ColumnList, builder.ToString(), ssi.PageSize, ssi.PageIndex, "[AutoId]"), para);
        }
        #endregion

        #region 获取所有可用邮箱订阅
        /// <summary>
        /// 获取所有可用邮箱订阅
        /// </summary>
        /// <returns></returns>
        public DataSet GetAvailableSubsciptionInfo()
        {
            builder = new StringBuilder();
            // IsCanceled=0 keeps the active subscriptions in every language; rows that
            // EditSubScriptionInfo has marked as canceled are left out.
            builder.Append("Select * from MisaZo_SubscriptionInfo where [iscanceled]=0");
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion
        #endregion 邮件订阅

        #region 供应商

        #region 添加供应商资料
        /// <summary>
        /// 添加供应商资料
        /// </summary>
        /// <param name="s">供应商实体类</param>
        /// <returns>返回影响的行数</returns>
        public int AddSupplier(Supplier s)
        {
            builder = new StringBuilder();
            // Inserts twelve columns, and the column list must keep the same order as the
            // placeholders on the next line; no AutoId is supplied.
            builder.Append("insert into MisaZo_Supplier([SupplierName],[Site],[Address],[Email],[Tel],[CellPhone],[Contact],[Fax],[PostCode],[Remarks],[AddingTime],[Languages])values(");
            builder.Append("?SupplierName,?Site,?Address,?Email,?Tel,?CellPhone,?Contact,?Fax,?PostCode,?Remarks,?AddingTime,?Languages)");
            // AddingTime takes DateTime.Now, and the other eleven values come from s.
            MySqlParameter[] para ={
                                        MySqlHelper.MakeInParam("?SupplierName",MySqlDbType.VarChar,50,s.SupplierName),
                                        MySqlHelper.MakeInParam("?Site",MySqlDbType.VarChar,50,s.Site),
                                        MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,100,s.Address),
                                        MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,s.Email),
                                        MySqlHelper.MakeInParam("?Tel",MySqlDbType.VarChar,20,s.Tel),
                                        MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,20,s.CellPhone),
                                        MySqlHelper.MakeInParam("?Contact",MySqlDbType.VarChar,50,s.Contact),
                                        MySqlHelper.MakeInParam("?Fax",MySqlDbType.VarChar,20,s.Fax),
                                        MySqlHelper.MakeInParam("?PostCode",MySqlDbType.VarChar,10,s.PostCode),
                                        MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,s.Remarks),
                                        MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
                                        MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,s.Languages)
                                  };
            // Returns the helper's affected-row count for this single-row insert.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion
        #endregion 供应商
    }
}
