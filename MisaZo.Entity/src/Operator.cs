/*
 * Holds one operator account record: account id, password, name, email, phone, rights list,
 * remarks, department id, two timestamps, ColumnList and paging values, all as plain get/set
 * properties over private fields. Values are only stored and returned. Nothing here checks the
 * rights list or the account id.
 */
using System;
namespace MisaZo.Entity
{
	#region Operator实体类
	/// <summary>
	/// Operator实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Operator
	{
		#region Model
		private int _AutoId;
		private string _Accountid=string.Empty;
		private string _Password=string.Empty;
		private string _Name=string.Empty;
		private string _Email=string.Empty;
		private string _Cellphone=string.Empty;
		/// <summary>
		/// RightsList is one unparsed string. This class neither splits it nor tests a right
		/// against it.
		/// </summary>
		private string _Rightslist=string.Empty;
		private string _Remarks=string.Empty;
		private System.DateTime _Addingtime;
		private System.DateTime _Alteringtime;
		/// <summary>
		/// DepId starts at -1 rather than 0, so a new instance reads -1 until a department id is
		/// assigned.
		/// </summary>
		private int _DepId = -1;
         public Operator()
		{}
         /// <summary>
         /// Seeds only AutoId. For example, new Operator(5) has AutoId 5, DepId -1 and an empty
         /// AccountId.
         /// </summary>
         public Operator(int AutoId)
         {
             _AutoId = AutoId;
         }
         /// <summary>
         /// These four fields are declared after the constructors. Like every field initialiser,
         /// they still run before any constructor body, so PageIndex and PageSize are 1 inside the
         /// constructors.
         /// </summary>
         private string _ColumnList = string.Empty;
         private string _SortingName = string.Empty;
         private int _PageIndex = 1;
         private int _PageSize = 1;
         public int DepId
         {
             set { _DepId = value; }
             get { return _DepId; }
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
        /// Accountid
		/// </summary>
		public string AccountId
		{
			set{ _Accountid = value;}
			get{return _Accountid;}
		}
        #endregion -1
        #region -1
		/// <summary>
        /// Password
		/// </summary>
		public string Password
		{
			set{ _Password = value;}
			get{return _Password;}
		}
        #endregion -1
        #region -1
		/// <summary>
        /// Name
		/// </summary>
		public string Name
		{
			set{ _Name = value;}
			get{return _Name;}
		}
        #endregion -1
        #region -1
		/// <summary>
        /// Email
		/// </summary>
		public string Email
		{
			set{ _Email = value;}
			get{return _Email;}
		}
        #endregion -1
        #region -1
		/// <summary>
        /// Cellphone
		/// </summary>
		public string CellPhone
		{
			set{ _Cellphone = value;}
			get{return _Cellphone;}
		}
        #endregion -1
        #region -1
		/// <summary>
        /// Rightslist
		/// </summary>
		public string RightsList
		{
			set{ _Rightslist = value;}
			get{return _Rightslist;}
		}
        #endregion -1
        #region -1
		/// <summary>
        /// Remarks
		/// </summary>
		public string Remarks
		{
			set{ _Remarks = value;}
			get{return _Remarks;}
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
		#endregion Model
        #region Help properties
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
            // A non-null string passes through ToString unchanged. A null value throws
            // NullReferenceException, so pass string.Empty to clear it.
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
            // Starts at 1 and is not range-checked.
            set { _PageSize = value; }
            get { return _PageSize; }
        }
        #endregion -1
        #endregion Help properties
    }
	#endregion Operator实体类
}
