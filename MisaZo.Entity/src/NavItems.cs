using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 导航条目属性
	/// </summary>
	public class NavItems
	{
        /// <summary>
        /// The key is named Autoid here, not AutoId as on the other entities.
        /// </summary>
        int _Autoid;				//自动编号
        int _navid;				//导航ID
        string _Content = System.String.Empty;			//导航内容
        DateTime _Addingtime;				//添加时间
        DateTime _Alteringtime;				//更新时间
        /// <summary>
        /// Nullable: null leaves publishing unspecified, which is distinct from false.
        /// </summary>
        Boolean? _Ispublished;			//是否启用
        string _languages = System.String.Empty;		//语言版本
		//用于数据库查询的属性
		string _ColumnList = System.String.Empty;//要获取的数据
		string _SortingName = System.String.Empty;//排序字段
		int _PageIndex = 1;//	
		/// <summary>
		/// Paging defaults to page 1 with a single row.
		/// </summary>
		int _PageSize = 1;//

        public NavItems()
		{

		}

        /// <summary>
        /// This only sets the id; the other fields keep their defaults.
        /// </summary>
        public NavItems(int Autoid)
		{
			this._Autoid=Autoid;
		}
		/// <summary>
		/// 获取或设置语言版本
		/// </summary>
        public string Languages
		{
			get{return _languages;}
			set{_languages=value;}
		}
		/// <summary>
		/// 获取或设置自动编号
		/// </summary>
		public int Autoid
		{
			get{return _Autoid;}
			set{_Autoid=value;}
		}
		/// <summary>
		/// 获取或设置导航ID
		/// </summary>
		public int navID
		{
			get{return _navid;}
			set{_navid=value;}
		}
		/// <summary>
		/// 获取或设置导航内容
		/// </summary>
        public string Content
		{
			get{return _Content;}
			set{_Content=value;}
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
		/// 获取或设置是否启用
		/// </summary>
		public bool? IsPublished
		{
			get{return _Ispublished;}
			set{_Ispublished=value;}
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
