/*
 * Describes a site template by name, path and author with free and in-use flags, and carries
 * ColumnList and paging values for listing.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 网站模板
	/// </summary>
	public class Templates
	{
		#region 字段
		private int _AutoId;
		private string _TempName = String.Empty;
		private string _Path = String.Empty;
		private string _Author = String.Empty;
		/// <summary>
		/// ForFree and InUse both start false, and no rule here limits how many templates are in
		/// use.
		/// </summary>
		private bool _ForFree;
		private bool _InUse;
		private string _ColumnList = String.Empty;
		/// <summary>
		/// Page 1 with a size of 1 by default.
		/// </summary>
		private int _PageIndex = 1;
		private int _PageSize = 1;
		#endregion

		public Templates() {}

		#region 属性
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}

		public string TempName
		{
			set{ _TempName = value;}
			get{return _TempName;}
		}

		public string Path
		{
			set{ _Path = value;}
			get{return _Path;}
		}

		public string Author
		{
			set{ _Author = value;}
			get{return _Author;}
		}

		public bool ForFree
		{
			set{ _ForFree = value;}
			get{return _ForFree;}
		}

		public bool InUse
		{
			set{ _InUse = value;}
			get{return _InUse;}
		}

		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}

		public int PageIndex
		{
			set{ _PageIndex = value;}
			get{return _PageIndex;}
		}

		public int PageSize
		{
			set{ _PageSize = value;}
			get{return _PageSize;}
		}
		#endregion
	}
}
