/*
 * Holds one mail account setting record: address, password, carbon-copy address, SMTP and POP
 * server names, an on/off flag, language, two timestamps, ColumnList and paging values, all as
 * plain get/set properties. Nothing here connects to a server or sends mail; the values are only
 * stored and returned.
 */
using System;
namespace MisaZo.Entity
{
    #region EmailConfig实体类
    /// <summary>
    /// EmailConfig实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class EmailConfig
    {
        #region Model
        private int _AutoId;
        private string _Email = string.Empty;
        private string _Pwd = string.Empty;
        private string _Emailcarboncopy = string.Empty;
        private string _Smtpserver = string.Empty;
        private string _Popserver = string.Empty;
        private System.DateTime _Addingtime;
        private System.DateTime _Alteringtime;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Unlike the nullable flags in the other entities, IsOpen is a plain bool. It is always
        /// true or false and starts false.
        /// </summary>
        private bool _IsOpen = false;
        private string _Languages = string.Empty;
        private int _PageIndex = 1;
         private int _PageSize = 1;
         public EmailConfig()
        { }
        /// <summary>
        /// Seeds only AutoId, and every other field keeps its initialiser. For example, IsOpen is
        /// false and PageIndex is 1.
        /// </summary>
        public EmailConfig(int AutoId)
        {
            _AutoId = AutoId;
        }
        #region Help properties
        public string Languages
        {
            set { this._Languages = value; }
            get { return this._Languages; }
        }

        public bool IsOpen
        {
            set { _IsOpen = value; }
            get { return _IsOpen; }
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
        /// Email
        /// </summary>
        public string Email
        {
            set { _Email = value; }
            get { return _Email; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Pwd
        /// </summary>
        public string Pwd
        {
            set { _Pwd = value; }
            get { return _Pwd; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Emailcarboncopy
        /// </summary>
        public string EmailCarbonCopy
        {
            // The carbon-copy address is one string, and it is not split into separate addresses
            // here.
            set { _Emailcarboncopy = value; }
            get { return _Emailcarboncopy; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Smtpserver
        /// </summary>
        public string SmtpServer
        {
            // Server names are plain strings, and no host or port format is parsed or checked
            // here.
            set { _Smtpserver = value; }
            get { return _Smtpserver; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Popserver
        /// </summary>
        public string PopServer
        {
            set { _Popserver = value; }
            get { return _Popserver; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Addingtime
        /// </summary>
        public System.DateTime AddingTime
        {
            // Neither timestamp is set automatically. Both stay at DateTime.MinValue until
            // assigned.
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
            // Passing a string returns the same text from ToString. Passing null throws
            // NullReferenceException, so use string.Empty to clear it.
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
            // There is no lower bound, so 0 or a negative value is stored as given.
            set { _PageSize = value; }
            get { return _PageSize; }
        }
        #endregion -1
        #endregion Help properties
        #endregion Model
    }
    #endregion EmailConfig实体类
}
