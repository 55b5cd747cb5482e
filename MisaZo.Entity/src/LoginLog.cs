using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 登录日志属性
	/// </summary>
	public class LoginLog
	{
        int _AutoId;				//自动编号
        string _Accountid = System.String.Empty;			//账户ID
        string _Logip = System.String.Empty;					//登录IP
        string _Logresult = System.String.Empty;				//登录结果
        /// <summary>
        /// The login type is nullable. Null leaves it unknown, while true and false give the two
        /// kinds of login this field records.
        /// </summary>
        Boolean? _Ismember;				//登录类型
        /// <summary>
        /// Defaults to DateTime.MinValue when not set, so set it explicitly before saving.
        /// </summary>
        DateTime _Occuringtime;				//登录时间
        string _Remarks = System.String.Empty;				//备注
        string _Languages = System.String.Empty;				//语言版本
		//用于数据库查询的属性
		string _ColumnList = System.String.Empty;//要获取的数据
		string _SortingName = System.String.Empty;//排序字段
		/// <summary>
		/// Paging defaults to the first page with a single row.
		/// </summary>
		int _PageIndex = 1;//	
		int _PageSize = 1;//

        public LoginLog()
		{

		}

        /// <summary>
        /// This only sets the id; the other fields keep their defaults.
        /// </summary>
        public LoginLog(int AutoId)
		{
			this._AutoId=AutoId;
		}
		/// <summary>
		/// 获取或设置语言版本
		/// </summary>
        public string Languages
		{
			get{return _Languages;}
			set{_Languages=value;}
		}
		/// <summary>
		/// 获取或设置自动编号
		/// </summary>
		public int AutoId
		{
			get{return _AutoId;}
			set{_AutoId=value;}
		}
		/// <summary>
		/// 获取或设置账户ID
		/// </summary>
        public string AccountId
		{
			get{return _Accountid;}
			set{_Accountid=value;}
		}
		/// <summary>
		/// 获取或设置登录IP
		/// </summary>
        public string LogIp
		{
			get{return _Logip;}
			set{_Logip=value;}
		}
		/// <summary>
		/// 获取或设置登录结果
		/// </summary>
        public string LogResult
		{
			get{return _Logresult;}
			set{_Logresult=value;}
		}
		/// <summary>
		/// 获取或设置登录类型
		/// </summary>
		public bool? IsMember
		{
			get{return _Ismember;}
			set{_Ismember=value;}
		}
		/// <summary>
		/// 获取或设置登录时间
		/// </summary>
		public DateTime OccuringTime
		{
			get{return _Occuringtime;}
			set{_Occuringtime=value;}
		}
		/// <summary>
		/// 获取或设置备注
		/// </summary>
        public string Remarks
		{
			get{return _Remarks;}
			set{_Remarks=value;}
		}
		//--------------------------
		/// <summary>
		/// 获取或设置数据列表
		/// </summary>
		public string ColumnList
		{
			get
			{
				return _ColumnList;
			}
			set
			{
				_ColumnList = value;
			}
		}
		/// <summary>
		/// 获取或设置排序字段
		/// </summary>
		public string SortingName
		{
			get
			{
				return _SortingName;
			}
			set
			{
				// A null sort name throws NullReferenceException at ToString.
				_SortingName =value.ToString();
			}
		}
		/// <summary>
		/// 获取或设置页数索引
		/// </summary>
		public int PageIndex
		{
			get
			{
				return _PageIndex;
			}
			set
			{
				_PageIndex = value;
			}
		}
		/// <summary>
		/// 获取或设置单页记录数目
		/// </summary>
		public int PageSize
		{
			get
			{
				return _PageSize;
			}
			set
			{
				_PageSize = value;
			}
		}
		
	}
}
