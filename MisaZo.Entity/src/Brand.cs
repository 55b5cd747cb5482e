using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 品牌属性
	/// </summary>
	public class Brand
	{
        int _AutoId;						//自动编号
        string _Name = System.String.Empty;						//品牌名称
        string _Briefintro = System.String.Empty;				//品牌简介
        string _Firmsiteurl = System.String.Empty;				//品牌官站网址

        string _Brandpic = System.String.Empty;					//品牌标志
        int _Sortingvalue;							//排序值
        DateTime _Addingtime;						//添加时间
        /// <summary>
        /// This is nullable, so null (not set) is a third state distinct from false. Filters built
        /// from it can leave the condition out.
        /// </summary>
        Boolean? _Isrecommended;					//是否推荐
        /// <summary>
        /// Also nullable; null is kept apart from both true and false.
        /// </summary>
        Boolean? _Displaymode;						//显示方式
        string _languages = System.String.Empty;						//语言版本
        string _SmallBrandPic = System.String.Empty;						//品牌小图标
		//用于数据库查询的属性
		string _ColumnList = System.String.Empty;//要获取的数据
		/// <summary>
		/// The query fields default to empty strings and page 1 of size 1, so an unconfigured query
		/// asks for a single row.
		/// </summary>
		string _SortingName = System.String.Empty;//排序字段
		int _PageIndex = 1;//	
		int _PageSize = 1;//

        public Brand()
		{

		}

        /// <summary>
        /// This only sets the id; every other field keeps its default. That fits lookups or deletes
        /// by key.
        /// </summary>
        public Brand(int AutoId)
		{
			this._AutoId=AutoId;
		}
		/// <summary>
		/// 获取或设置小的品牌标志
		/// </summary>
        public string SmallBrandPic
		{
			get{return _SmallBrandPic;}
			set{_SmallBrandPic=value;}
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
        public int AutoId
		{
			get{return _AutoId;}
			set{_AutoId=value;}
		}
		/// <summary>
		/// 获取或设置品牌名称
		/// </summary>
        public string Name
		{
			get{return _Name;}
			set{_Name=value;}
		}
		/// <summary>
		/// 获取或设置品牌简介
		/// </summary>
        public string BriefIntro
		{
			get{return _Briefintro;}
			set{_Briefintro=value;}
		}
		/// <summary>
		/// 获取或设置品牌网址
		/// </summary>
        public string FirmSiteUrl
		{
			get{return _Firmsiteurl;}
			set{_Firmsiteurl=value;}
		}
		/// <summary>
		/// 获取或设置排序值
		/// </summary>
		public int SortingValue
		{
			get{return _Sortingvalue;}
			set{_Sortingvalue=value;}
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
		/// 获取或设置是否推荐
		/// </summary>
		public bool? IsRecommended
		{
			get{return _Isrecommended;}
			set{_Isrecommended=value;}
		}
		/// <summary>
		/// 获取或设置品牌标志
		/// </summary>
        public string BrandPic
		{
			get{return _Brandpic;}
			set{_Brandpic=value;}
		}
		/// <summary>
		/// 获取或设置显示方式
		/// </summary>
		public bool? DisplayMode
		{
			get{return _Displaymode;}
			set{_Displaymode=value;}
		}
		//--------------------------
		/// <summary>
		/// 获取或设置数据列表
		/// </summary>
		public string ColumList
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
				// A null value throws NullReferenceException at ToString instead of being stored.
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
