/*
 * Holds one department row (name, parent department ID, times, rights list, remarks and parent ID
 * list) plus the column list, sort field and paging values for a database query. Every member is a
 * get/set property with no checks, and the class declares no constructor.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 部门属性
	/// </summary>
	public class Department
	{
		private int _autoid;
			public int AutoId
			{
				set{ _autoid=value;}
				get{return _autoid;}
			}
		/// <summary>
		/// The data fields have no initializers, so DepName, RightsList, Remarks and ParentIdList
		/// start as null, while the query strings below start empty.
		/// </summary>
		private string _depname;
			public string DepName
			{
				set{ _depname=value;}
				get{return _depname;}
			}
		/// <summary>
		/// Reads as 0 until it is set.
		/// </summary>
		private int _parentdepid;
			public int ParentDepId
			{
				set{ _parentdepid=value;}
				get{return _parentdepid;}
			}
		private DateTime _addingtime;
			public DateTime AddingTime
			{
				set{ _addingtime=value;}
				get{return _addingtime;}
			}
		private DateTime _alteringtime;
			public DateTime AlteringTime
			{
				set{ _alteringtime=value;}
				get{return _alteringtime;}
			}
		private string _rightslist;
			public string RightsList
			{
				set{ _rightslist=value;}
				get{return _rightslist;}
			}
		private string _remarks;
			public string Remarks
			{
				set{ _remarks=value;}
				get{return _remarks;}
			}
		//--------------------------
		string _ColumnList = System.String.Empty;//要获取的数据
		string _SortingName = System.String.Empty;//排序字段
		/// <summary>
		/// Paging starts at page 1 with 1 record per page until the caller sets other values.
		/// </summary>
		int _PageIndex = 1;//	
		int _PageSize = 1;//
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
			// Calling ToString on the value means that assigning null throws a
			// NullReferenceException.
			set
			{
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
		
		private string _parentidlist;
			public string ParentIdList
			{
				set{ _parentidlist=value;}
				get{return _parentidlist;}
			}
	}
}
