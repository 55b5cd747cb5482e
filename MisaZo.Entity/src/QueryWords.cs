/*
 * Records a search keyword with its query count, status, the adder and the adder's IP, and carries
 * column and paging options for listing. It has plain properties only.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 搜索关键字
	/// </summary>
	public class QueryWords
	{
		#region 字段
		private int _AutoId;
		private string _KeyWords = String.Empty;
		/// <summary>
		/// QueryNum starts at 0 and Status starts false.
		/// </summary>
		private int _QueryNum;
		private bool _Status;
		private string _Adder = String.Empty;
		private string _AdderIp = String.Empty;
		/// <summary>
		/// AddingTime defaults to DateTime.MinValue until set.
		/// </summary>
		private DateTime _AddingTime;
		private string _ColumnList = String.Empty;
		/// <summary>
		/// Page 1 with a size of 1 by default. An empty ColumnList becomes * in SqlBuilder.
		/// </summary>
		private int _PageIndex = 1;
		private int _PageSize = 1;
		#endregion

		public QueryWords() {}

		#region 属性
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}

		public string KeyWords
		{
			set{ _KeyWords = value;}
			get{return _KeyWords;}
		}

		public int QueryNum
		{
			set{ _QueryNum = value;}
			get{return _QueryNum;}
		}

		public bool Status
		{
			set{ _Status = value;}
			get{return _Status;}
		}

		public string Adder
		{
			set{ _Adder = value;}
			get{return _Adder;}
		}

		public string AdderIp
		{
			set{ _AdderIp = value;}
			get{return _AdderIp;}
		}

		public DateTime AddingTime
		{
			set{ _AddingTime = value;}
			get{return _AddingTime;}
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
