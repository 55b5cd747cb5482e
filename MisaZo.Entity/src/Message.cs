/*
 * Holds one message record: title, content, member id, timestamps, five nullable flags, a related
 * id, a shield reason, IP, type and language. It also carries ColumnList, paging values and two
 * further fields, MagicNum and MemberMagicNum. Every property is a plain get/set over its field
 * with no cross-checks. For example, IsShielded true with an empty ShieldReason is accepted.
 * Strings start empty except MemberId and MemberMagicNum, which start null.
 */
using System;
namespace MisaZo.Entity
{
	#region Message实体类
	/// <summary>
	/// Message实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class Message
    {
        #region Model
        private int _AutoId;
        private string _Title = string.Empty;
        private string _Content = string.Empty;
        /// <summary>
        /// Has no initialiser, so MemberId reads null on a new instance. Callers must null-check it
        /// before using string methods.
        /// </summary>
        private string _Memberid;
        private System.DateTime _Addingtime;
        private System.DateTime _Alteringtime;
        /// <summary>
        /// Each flag is a nullable bool that starts null, so it has three states: unset, true and
        /// false. Treat null explicitly rather than assuming false.
        /// </summary>
        private System.Nullable<bool> _Ischecked;
        private System.Nullable<bool> _Isreplyed;
        private System.Nullable<bool> _Isshielded;
        private System.Nullable<bool> _Isanonymous;
        private System.Nullable<bool> _Issubject;
        /// <summary>
        /// A plain int starting at 0, with no range check.
        /// </summary>
        private int _Relatingqueryid;
        private string _Shieldreason = string.Empty;
        private string _Ip = string.Empty;
        private string _Languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        private int _PageSize = 1;
        /// <summary>
        /// Type here is a string, unlike the int Type on Advertisement.
        /// </summary>
        private string _Type = string.Empty;
        public Message()
        { }
        /// <summary>
        /// Seeds only AutoId. For example, new Message(3) has AutoId 3, MemberId null and every
        /// flag null.
        /// </summary>
        public Message(int AutoId)
        {
            _AutoId = AutoId;
        }
        public string Languages
        {
            set { _Languages = value; }
            get { return _Languages; }
        }

        public string Type
        {
            set { _Type = value; }
            get { return _Type; }
        }
        #region -1
        /// <summary>
        /// AutoId
        /// </summary>
        public int AutoId
        {
            set { _AutoId = value; }
            get { return _AutoId; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            set { _Title = value; }
            get { return _Title; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Content
        /// </summary>
        public string Content
        {
            set { _Content = value; }
            get { return _Content; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Memberid
        /// </summary>
        public string MemberId
        {
            set { _Memberid = value; }
            get { return _Memberid; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Addingtime
        /// </summary>
        public System.DateTime AddingTime
        {
            set { _Addingtime = value; }
            get { return _Addingtime; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Alteringtime
        /// </summary>
        public System.DateTime AlteringTime
        {
            set { _Alteringtime = value; }
            get { return _Alteringtime; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Ischecked
        /// </summary>
        public System.Nullable<bool> IsChecked
        {
            // The flags are independent: setting one never changes another.
            set { _Ischecked = value; }
            get { return _Ischecked; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Isreplyed
        /// </summary>
        public System.Nullable<bool> IsReplyed
        {
            set { _Isreplyed = value; }
            get { return _Isreplyed; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Isshielded
        /// </summary>
        public System.Nullable<bool> IsShielded
        {
            set { _Isshielded = value; }
            get { return _Isshielded; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Isanonymous
        /// </summary>
        public System.Nullable<bool> IsAnonymous
        {
            set { _Isanonymous = value; }
            get { return _Isanonymous; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Issubject
        /// </summary>
        public System.Nullable<bool> IsSubject
        {
            set { _Issubject = value; }
            get { return _Issubject; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Relatingqueryid
        /// </summary>
        public int RelatingQueryId
        {
            set { _Relatingqueryid = value; }
            get { return _Relatingqueryid; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Shieldreason
        /// </summary>
        public string ShieldReason
        {
            set { _Shieldreason = value; }
            get { return _Shieldreason; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Ip
        /// </summary>
        public string Ip
        {
            // Stored as given, and no address format is parsed or checked.
            set { _Ip = value; }
            get { return _Ip; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 栏目列表
        /// </summary>
        public string ColumnList
        {
            set { _ColumnList = value; }
            get { return _ColumnList; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 升序降序字段
        /// </summary>
        public string SortingName
        {
            // ToString returns the same string for any non-null value. A null value throws
            // NullReferenceException here.
            set { _SortingName = value.ToString(); }
            get { return _SortingName; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 页码索引
        /// </summary>
        public int PageIndex
        {
            set { _PageIndex = value; }
            get { return _PageIndex; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 每页显示行数
        /// </summary>
        public int PageSize
        {
            // Starts at 1 and accepts 0 or negative values without complaint.
            set { _PageSize = value; }
            get { return _PageSize; }
        }
        #endregion -1
        #endregion Model
        /// <summary>
        /// Sits outside the Model region, starts at 0 and has no range check.
        /// </summary>
        private int _MagicNum;
        public int MagicNum
        {
            get { return _MagicNum; }
            set { _MagicNum = value; }
        }
        /// <summary>
        /// Has no initialiser, so it reads null on a new instance, unlike most strings in this
        /// class.
        /// </summary>
        private string _MemberMagicNum;
        public string MemberMagicNum
        {
            get { return _MemberMagicNum; }
            set { _MemberMagicNum = value; }
        }
    }
	#endregion Message实体类
}
