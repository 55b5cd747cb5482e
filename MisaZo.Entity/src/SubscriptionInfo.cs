/*
 * Holds one email subscription record: address, user name, timestamps, a nullable cancelled flag
 * with a cancel reason, back remarks, language, ColumnList and paging values. All properties are
 * plain get/set over private fields. No rule ties the flag to the reason, so IsCanceled true with
 * an empty CancelReason is accepted.
 */
using System;
namespace MisaZo.Entity
{
	#region SubscriptionInfo实体类
	/// <summary>
	/// SubscriptionInfo实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class SubscriptionInfo
    {
        #region Model
        private int _AutoId;
        private string _Email = string.Empty;
        private System.DateTime _Addingtime;
        private System.DateTime _Alteringtime;
        /// <summary>
        /// Starts null, and null, true and false are separate states for readers.
        /// </summary>
        private System.Nullable<bool> _Iscanceled;
        private string _Backremarks = string.Empty;
        private string _languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Backing field for CancelReason; it starts empty.
        /// </summary>
        private string _CancelReasion =string.Empty;
        private string _UserName=string.Empty;
        private int _PageIndex = 1;
        private int _PageSize = 1;
         public SubscriptionInfo()
		{}


         /// <summary>
         /// Seeds only AutoId. For example, new SubscriptionInfo(9) has AutoId 9, an empty Email
         /// and IsCanceled null.
         /// </summary>
         public SubscriptionInfo(int AutoId)
         {
             _AutoId = AutoId;
         }

        public string CancelReason
        {
            set { _CancelReasion = value; }
            get { return _CancelReasion; }
        }
        #region Help properties
        public string Languages
        {
            set { this._languages = value; }
            get { return this._languages; }
        }
        #region -1
        /// <summary>
        /// AutoId
        /// </summary>
        public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Email
        /// </summary>
        public string Email
		{
			// Stored as given, with no address format check and no duplicate check in this class.
			set{ _Email = value;}
			get{return _Email;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Addingtime
        /// </summary>
        public System.DateTime AddingTime
		{
			set{ _Addingtime = value;}
			get{return _Addingtime;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Alteringtime
        /// </summary>
        public System.DateTime AlteringTime
		{
			set{ _Alteringtime = value;}
			get{return _Alteringtime;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Iscanceled
        /// </summary>
        public System.Nullable<bool> IsCanceled
		{
			set{ _Iscanceled = value;}
			get{return _Iscanceled;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Backremarks
        /// </summary>
        public string BackRemarks
		{
			set{ _Backremarks = value;}
			get{return _Backremarks;}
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
        /// UserName
        /// </summary>
        public string UserName
        {
            set { _UserName = value; }
            get { return _UserName; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 升序降序字段
        /// </summary>
        public string SortingName
        {
            // ToString returns the same text for a non-null value. A null value throws
            // NullReferenceException here, so use string.Empty to clear the sort.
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
            // Starts at 1, and 0 or negative values are kept without a check.
            set { _PageSize = value; }
            get { return _PageSize; }
        }
        #endregion -1
        #endregion Help properties
        #endregion Model
    }
	#endregion SubscriptionInfo实体类
}
