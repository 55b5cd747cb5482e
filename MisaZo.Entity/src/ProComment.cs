/*
 * Carries one product comment: author, product reference, title and content, moderation state
 * (checked, shielded and the reason), an optional reply with its time and author, the poster's IP
 * address and email, and a mark value. Every property is a pass-through to its field, so the flags
 * and reply fields are not kept consistent here; setting IsReplied does not fill ReplyingTime, for
 * example. Column, sort and paging settings let the object double as a list query. The int
 * constructor sets only AutoId.
 */
using System;

namespace MisaZo.Entity
{
    /// <summary>
    /// 商品评论管理
    /// </summary>
    public class ProComment
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProComment() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public ProComment(int AutoId)
        {
            // Only the comment's own id is set; ProId stays 0 and every flag stays null.
            this._AutoId = AutoId;
        }

        private int _AutoId;
        /// <summary>
        /// The author's identifier string, string.Empty by default.
        /// </summary>
        private string _MemberId = string.Empty;
        /// <summary>
        /// An int product reference, 0 by default; nothing checks that the product exists.
        /// </summary>
        private int _Proid;
        private string _Title = string.Empty;//标题
        private string _Content = string.Empty;//评论内容
        /// <summary>
        /// Three-state moderation flags: null until set, so code reading them must decide how to
        /// treat null.
        /// </summary>
        private bool? _Ischecked;//是否已审核
        private DateTime _Addingtime;//添加时间
        private DateTime _Alteringtime;//修改时间
        private bool? _Isshielded;//是否被屏蔽
        /// <summary>
        /// Kept independent of IsShielded; a reason can be present while the flag is false or null.
        /// </summary>
        private string _Shieldreason = string.Empty;//屏蔽原因
        private bool? _Isreplied;//是否已回复
        private string _Replyingcontent = string.Empty;//回复内容
        /// <summary>
        /// DateTime.MinValue until a reply time is assigned.
        /// </summary>
        private DateTime _Replyingtime;//回复时间
        private string _Repliername = string.Empty;//回复人
        private string _Ip = string.Empty;//IP地址
        private string _languages = string.Empty;//语种
        /// <summary>
        /// A separate email string that this class does not relate to MemberId.
        /// </summary>
        private string _email = string.Empty;

        /// <summary>
        /// A pass-through for the author's member identifier; it accepts null or empty strings
        /// without complaint.
        /// </summary>
        public string MemberId
        {
            set { this._MemberId = value; }
            get { return this._MemberId; }
        }

        /// <summary>
        /// Email
        /// </summary>
        public string Email
        {
            set { this._email = value; }
            get { return this._email; }
        }

        /// <summary>
        /// 语种
        /// </summary>
        public string Languages
        {
            set { this._languages = value; }
            get { return this._languages; }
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
        /// 商品编号
        /// </summary>
        public int ProId
        {
            set { this._Proid = value; }
            get { return this._Proid; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            set { this._Title = value; }
            get { return this._Title; }
        }
        /// <summary>
        /// 评论内容
        /// </summary>
        public string Content
        {
            set { this._Content = value; }
            get { return this._Content; }
        }
        /// <summary>
        /// 是否已审核
        /// </summary>
        public bool? IsChecked
        {
            set { this._Ischecked = value; }
            get { return this._Ischecked; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddingTime
        {
            set { this._Addingtime = value; }
            get { return this._Addingtime; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime AlteringTime
        {
            set { this._Alteringtime = value; }
            get { return this._Alteringtime; }
        }
        /// <summary>
        /// 是否被屏蔽
        /// </summary>
        public bool? IsShielded
        {
            set { this._Isshielded = value; }
            get { return this._Isshielded; }
        }
        /// <summary>
        /// 屏蔽原因
        /// </summary>
        public string ShieldReason
        {
            set { this._Shieldreason = value; }
            get { return this._Shieldreason; }
        }
        /// <summary>
        /// 是否已回复
        /// </summary>
        public bool? IsReplied
        {
            set { this._Isreplied = value; }
            get { return this._Isreplied; }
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
        /// IP地址
        /// </summary>
        public string Ip
        {
            set { this._Ip = value; }
            get { return this._Ip; }
        }

        #region 扩展属性

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Page index and size default to 1; neither is range-checked.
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
        /// <summary>
        /// Declared after the extension region; an int defaulting to 0, with no range enforced on
        /// assignment.
        /// </summary>
        private int _Marks;
        public int Marks
        {
            get { return _Marks; }
            set { _Marks = value; }
        }
    }
}
