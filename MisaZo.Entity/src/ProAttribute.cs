/*
 * Describes one product attribute within a category and carries list-query options (ColumnList,
 * SortingName and paging) on the same object. Every member is a plain get/set property.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 商品属性
	/// </summary>
	public class ProAttribute
	{
		#region 字段
		private int _AutoId;
		private int _CatId;
		private string _AttrName = String.Empty;
		/// <summary>
		/// AttrType and FrontChooseMode are plain ints with no value set defined in this class, and
		/// both start at 0.
		/// </summary>
		private int _AttrType;
		private int _FrontChooseMode;
		/// <summary>
		/// OptionalValue is a single string and is String.Empty until set.
		/// </summary>
		private string _OptionalValue = String.Empty;
		/// <summary>
		/// IsRequired and OptionalPurchase both default to false.
		/// </summary>
		private bool _IsRequired;
		private bool _OptionalPurchase;
		/// <summary>
		/// SortingValue is an int stored on the attribute itself. It is separate from the string
		/// SortingName below, which SqlBuilder would use as an order-by column.
		/// </summary>
		private int _SortingValue;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		/// <summary>
		/// Page 1 with a size of 1 by default.
		/// </summary>
		private int _PageIndex = 1;
		private int _PageSize = 1;
		#endregion

		public ProAttribute() {}

		#region 属性
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}

		public int CatId
		{
			set{ _CatId = value;}
			get{return _CatId;}
		}

		public string AttrName
		{
			set{ _AttrName = value;}
			get{return _AttrName;}
		}

		public int AttrType
		{
			set{ _AttrType = value;}
			get{return _AttrType;}
		}

		public int FrontChooseMode
		{
			set{ _FrontChooseMode = value;}
			get{return _FrontChooseMode;}
		}

		public string OptionalValue
		{
			set{ _OptionalValue = value;}
			get{return _OptionalValue;}
		}

		public bool IsRequired
		{
			set{ _IsRequired = value;}
			get{return _IsRequired;}
		}

		public bool OptionalPurchase
		{
			set{ _OptionalPurchase = value;}
			get{return _OptionalPurchase;}
		}

		public int SortingValue
		{
			set{ _SortingValue = value;}
			get{return _SortingValue;}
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
