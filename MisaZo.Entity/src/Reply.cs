/*
 * Holds one reply to a message: the message AutoId it answers, the reply text, time, replier name,
 * a shielded flag, an IP address and a language. Column, sort and paging settings for list queries
 * sit alongside. Properties pass values straight through, and the message is linked only by the
 * integer QuestionId. The int constructor sets only AutoId, the reply's own id, not QuestionId.
 */
using System;

namespace MisaZo.Entity
{
    /// <summary>
    /// 留言管理
    /// </summary>
    public class Reply
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Reply() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public Reply(int AutoId)
        {
            // Sets the reply's own id; QuestionId stays 0 until assigned.
            this._AutoId = AutoId;
        }

        private int _AutoId;
        /// <summary>
        /// An integer reference to the message being answered, 0 by default; nothing checks that it
        /// exists.
        /// </summary>
        private int _Questionid;//留言自动编号
        private string _Replyingcontent = string.Empty;//回复内容
        /// <summary>
        /// DateTime.MinValue until assigned; it is not stamped at construction.
        /// </summary>
        private DateTime _Replyingtime;//回复时间
        private string _Repliername = string.Empty;//回复人
        /// <summary>
        /// Three-state: null until set, distinct from false.
        /// </summary>
        private bool? _Isshielded;//是否屏蔽
        /// <summary>
        /// Kept as the given string, with no address format check.
        /// </summary>
        private string _Ip = string.Empty;//IP地址
        private string _Languages = string.Empty;//语种
        /// <summary>
        /// 语种
        /// </summary>
        public string Languages
        {
            set { this._Languages = value; }
            get { return this._Languages; }
        }
        /// <summary>
        /// 自动编号
        /// </summary>
        public int AutoId
        {
            set { this._AutoId = value; }
            get { return this._AutoId; }
        }
        /// <summary>
        /// 留言自动编号
        /// </summary>
        public int QuestionId
        {
            set { this._Questionid = value; }
            get { return this._Questionid; }
        }
        /// <summary>
        /// 回复内容
        /// </summary>
        public string ReplyingContent
        {
            set { this._Replyingcontent = value; }
            get { return this._Replyingcontent; }
        }
        /// <summary>
        /// 回复时间
        /// </summary>
        public DateTime ReplyingTime
        {
            set { this._Replyingtime = value; }
            get { return this._Replyingtime; }
        }
        /// <summary>
        /// 回复人
        /// </summary>
        public string ReplierName
        {
            set { this._Repliername = value; }
            get { return this._Repliername; }
        }
        /// <summary>
        /// 是否屏蔽
        /// </summary>
        public bool? IsShielded
        {
            set { this._Isshielded = value; }
            get { return this._Isshielded; }
        }
        /// <summary>
        /// IP地址
        /// </summary>
        public string Ip
        {
            set { this._Ip = value; }
            get { return this._Ip; }
        }

        #region 扩展字段

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Page index and size default to 1; any int is accepted.
        /// </summary>
        private int _PageSize = 1;

        /// <summary>
        /// 列表所要显示的列 
        /// </summary>
        public string ColumnList
        {
            set { _ColumnList = value; }
            get { return this._ColumnList; }
        }
        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortingName
        {
            // Null input throws NullReferenceException from ToString rather than being stored.
            set { this._SortingName = value.ToString(); }
            get { return this._SortingName; }
        }
        /// <summary>
        /// 分页当前页码
        /// </summary>
        public int PageIndex
        {
            set { this._PageIndex = value; }
            get { return this._PageIndex; }
        }
        /// <summary>
        /// 分页每页条数
        /// </summary>
        public int PageSize
        {
            set { this._PageSize = value; }
            get { return this._PageSize; }
        }
        #endregion
    }
}
