/*
 * Holds one member message as plain get/set properties with no logic. The string fields start as
 * String.Empty, so they read as empty rather than null until set.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 会员历史留言
	/// </summary>
	public class HistoryMessage
	{
		#region 字段
		private int _AutoId;
		private string _MemberId = String.Empty;
		private string _Content = String.Empty;
		private string _LanguageArea = String.Empty;
		/// <summary>
		/// Paging starts at page 1 with a page size of 1. Handed to SqlBuilder unchanged, these
		/// give "offset 0 rows fetch next 1 rows only".
		/// </summary>
		private int _PageIndex = 1;
		private int _PageSize = 1;
		#endregion

		public HistoryMessage() {}

		#region 属性
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}

		public string MemberId
		{
			set{ _MemberId = value;}
			get{return _MemberId;}
		}

		public string Content
		{
			set{ _Content = value;}
			get{return _Content;}
		}

		public string LanguageArea
		{
			set{ _LanguageArea = value;}
			get{return _LanguageArea;}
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
