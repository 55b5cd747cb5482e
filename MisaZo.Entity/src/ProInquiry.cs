/*
 * Holds a product inquiry with its review, shielding and reply state, plus list-query options on
 * the same object. Everything is plain get/set properties with no validation, and strings start as
 * String.Empty.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 商品咨询
	/// </summary>
	public class ProInquiry
	{
		#region 字段
		private int _AutoId;
		private int _ProId;
		private string _MemberId = String.Empty;
		private string _Email = String.Empty;
		private string _Title = String.Empty;
		private string _Content = String.Empty;
		private string _Ip = String.Empty;
		/// <summary>
		/// AddingTime and ReplyingTime default to DateTime.MinValue, so an unset time shows up as
		/// that value rather than as null.
		/// </summary>
		private DateTime _AddingTime;
		/// <summary>
		/// The three state flags are bool?, so null is a third state apart from true and false, and
		/// null is their default.
		/// </summary>
		private bool? _IsChecked;
		private bool? _IsReplied;
		private bool? _IsShielded;
		private string _ShieldReason = String.Empty;
		private string _ReplierName = String.Empty;
		private string _ReplyingContent = String.Empty;
		private DateTime _ReplyingTime;
		/// <summary>
		/// Languages is a free string, and nothing in this class restricts its content.
		/// </summary>
		private string _Languages = String.Empty;
		private string _ColumnList = String.Empty;
		/// <summary>
		/// SortingName starts empty, which SqlBuilder would replace with [AutoId] in descending
		/// order.
		/// </summary>
		private string _SortingName = String.Empty;
		/// <summary>
		/// Page 1 with a size of 1 until set. Through SqlBuilder that is offset 0, fetch next 1.
		/// </summary>
		private int _PageIndex = 1;
		private int _PageSize = 1;
		#endregion

		public ProInquiry() {}

		#region 属性
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}

		public int ProId
		{
			set{ _ProId = value;}
			get{return _ProId;}
		}

		public string MemberId
		{
			set{ _MemberId = value;}
			get{return _MemberId;}
		}

		public string Email
		{
			set{ _Email = value;}
			get{return _Email;}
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

		public string Ip
		{
			set{ _Ip = value;}
			get{return _Ip;}
		}

		public DateTime AddingTime
		{
			set{ _AddingTime = value;}
			get{return _AddingTime;}
		}

		public bool? IsChecked
		{
			set{ _IsChecked = value;}
			get{return _IsChecked;}
		}

		public bool? IsReplied
		{
			set{ _IsReplied = value;}
			get{return _IsReplied;}
		}

		public bool? IsShielded
		{
			set{ _IsShielded = value;}
			get{return _IsShielded;}
		}

		public string ShieldReason
		{
			set{ _ShieldReason = value;}
			get{return _ShieldReason;}
		}

		public string ReplierName
		{
			set{ _ReplierName = value;}
			get{return _ReplierName;}
		}

		public string ReplyingContent
		{
			set{ _ReplyingContent = value;}
			get{return _ReplyingContent;}
		}

		public DateTime ReplyingTime
		{
			set{ _ReplyingTime = value;}
			get{return _ReplyingTime;}
		}

		public string Languages
		{
			set{ _Languages = value;}
			get{return _Languages;}
		}

		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}

		public string SortingName
		{
			set{ _SortingName = value;}
			get{return _SortingName;}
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
