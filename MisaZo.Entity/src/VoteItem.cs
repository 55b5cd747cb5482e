using System;

namespace MisaZo.Entity
{
	/// <summary>
	/// 调查项目属性
	/// </summary>
	public class VoteItem
	{
        int _AutoId;			//自动编号
        /// <summary>
        /// This links the item to its vote theme. 0 means no theme was set.
        /// </summary>
        int _Themeid;				//主题ID
        string _Itemcontent = System.String.Empty;		//显示内容
        /// <summary>
        /// A plain count, starting at 0 for a new item.
        /// </summary>
        int _Votingnum;				//选票次数
        int _Sortingvalue;					//排序值
        string _languages = System.String.Empty;		//语言版本
		//用于数据库查询的属性
		string _ColumnList = System.String.Empty;//要获取的数据
		string _SortingName = System.String.Empty;//排序字段
		int _PageIndex = 1;//	
		/// <summary>
		/// Querying defaults to page 1 with one row per page.
		/// </summary>
		int _PageSize = 1;//

        public VoteItem()
		{

		}

        /// <summary>
        /// This only sets the id; the other fields keep their defaults.
        /// </summary>
        public VoteItem(int AutoId)
		{
			this._AutoId=AutoId;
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
		/// 获取或设置主题ID
		/// </summary>
		public int ThemeId
		{
			get{return _Themeid;}
			set{_Themeid=value;}
		}
		/// <summary>
		/// 获取或设置显示内容
		/// </summary>
        public string ItemContent
		{
			get{return _Itemcontent;}
			set{_Itemcontent=value;}
		}
		/// <summary>
		/// 获取或设置选票次数
		/// </summary>
		public int VotingNum
		{
			get{return _Votingnum;}
			set{_Votingnum=value;}
		}
		/// <summary>
		/// 获取或设置排序值
		/// </summary>
		public int SortingValue
		{
			get{return _Sortingvalue;}
			set{_Sortingvalue=value;}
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
				// A null value throws NullReferenceException at ToString.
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
