using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 第三方网上支付方式属性
	/// </summary>
	public class ThirdPartPayMode
	{
        int _AutoId;					//自动编号
        string _Paymodename = System.String.Empty;			//网上支付方式名称
        /// <summary>
        /// Free-form text linked to the provider; this class does not parse it.
        /// </summary>
        string _Relatinginfo = System.String.Empty;			//关联信息
        string _Logopath = System.String.Empty;					//图片LOGO路径

        string _SmallLogoPath = System.String.Empty;			//图片小LOGO路径
        string _Backremarks = System.String.Empty;				//后台备注
        DateTime _Addingtime;					//添加时间
        DateTime _Alteringtime;					//更新时间
        /// <summary>
        /// Unlike PaymentMode and DeliveryMode, this is a plain bool, so it cannot be left unset
        /// and defaults to false (closed).
        /// </summary>
        bool _Isopen;							//是否开启 
        string _Languages = System.String.Empty;				//语言版本
		
		//用于数据库查询的属性
		string _ColumnList = System.String.Empty;//要获取的数据
		string _SortingName = System.String.Empty;//排序字段
		int _PageIndex = 1;//	
		/// <summary>
		/// Paging defaults to page 1 with a single row.
		/// </summary>
		int _PageSize = 1;//

        public ThirdPartPayMode()
		{

		}

        /// <summary>
        /// This only sets the id; all other fields keep their defaults.
        /// </summary>
        public ThirdPartPayMode(int AutoId)
		{
			this._AutoId=AutoId;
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
		/// 获取或设置网上支付方式名称
		/// </summary>
        public string PayModeName
		{
			get{return _Paymodename;}
			set{_Paymodename=value;}
		}
		/// <summary>
		/// 获取或设置关联信息
		/// </summary>
        public string RelatingInfo
		{
			get{return _Relatinginfo;}
			set{_Relatinginfo=value;}
		}
		/// <summary>
		/// 获取或设置图片小LOGO路径
		/// </summary>
        public string SmallLogoPath
		{
			get{return _SmallLogoPath;}
			set{_SmallLogoPath=value;}
		}
		/// <summary>
		/// 获取或设置图片LOGO路径
		/// </summary>
        public string LogoPath
		{
			get{return _Logopath;}
			set{_Logopath=value;}
		}
		/// <summary>
		/// 获取或设置添加时间
		/// </summary>
		public DateTime AddingTime
		{
			get{return _Addingtime;}
			set{_Addingtime=value;}
		}
		/// <summary>
		/// 获取或设置更新时间
		/// </summary>
		public DateTime AlteringTime
		{
			get{return _Alteringtime;}
			set{_Alteringtime=value;}
		}
		/// <summary>
		/// 获取或设置后台备注
		/// </summary>
        public string BackRemarks
		{
			get{return _Backremarks;}
			set{_Backremarks=value;}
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
		/// 获取或设置是否开启
		/// </summary>
		public bool IsOpen
		{
			get{return _Isopen;}
			set{_Isopen=value;}
		}
		//--------------------------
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
