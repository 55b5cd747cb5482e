/*
 * Holds a site note for a member (title, content and a read marker) together with ColumnList and
 * paging values for listing, all as plain properties.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 站内短信
	/// </summary>
	public class SiteNote
	{
		#region 字段
		private string _MemberId = String.Empty;
		private string _Title = String.Empty;
		private string _Content = String.Empty;
		/// <summary>
		/// IsOld is false until set.
		/// </summary>
		private bool _IsOld;
		private string _ColumnList = String.Empty;
		/// <summary>
		/// Page 1 with a size of 1 unless changed. With SqlBuilder that is "offset 0 rows fetch
		/// next 1 rows only".
		/// </summary>
		private int _PageIndex = 1;
		private int _PageSize = 1;
		#endregion

		public SiteNote() {}

		#region 属性
		public string MemberId
		{
			set{ _MemberId = value;}
			get{return _MemberId;}
		}

		public string Title
		{
			set{ _Title = value;}
			get{return _Title;}
		}

		public string Content
		{
			set{ _Content = value;}
			get{return _Content;}
		}

		public bool IsOld
		{
			set{ _IsOld = value;}
			get{return _IsOld;}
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
