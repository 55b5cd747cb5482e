/*
 * Holds one category record as mutable fields behind get/set properties, with no checks or logic
 * beyond storing what is assigned. Beside its own values it carries list settings (ColumnList,
 * SortingName, PageIndex, PageSize) and an optional SearchBeginTime/SearchEndTime range, each set
 * and read independently. String fields start empty, DateTime fields start at DateTime.MinValue
 * and nullable ones start at null.
 */
using System;
namespace MisaZo.Entity
{
	public class Category
	{
		private int _AutoId;
		private string _Catname= String.Empty;
		/// <summary>
		/// Starts at -1 rather than the int default of 0, and any int is accepted on set.
		/// </summary>
		private int _Parentid=-1;
		private DateTime _Addingtime;
		private DateTime _Alteringtime;
		private int _Sortingvalue;
		private string _Remarks= String.Empty;
		/// <summary>
		/// Nullable, so an unset state (null) is kept apart from true and false.
		/// </summary>
		private bool? _Ispublished;
		private string _Selfattribute= String.Empty;
		private string _languages = String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public Category() {}

		/// <summary>
		/// Sets only the id; every other field keeps its initializer default.
		/// </summary>
		public Category(int AutoId)
		{
			_AutoId=AutoId;
		}

		public string Languages 
		{
			set{ _languages = value;}
			get{return _languages;}
		} 
		
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}
		
		public string CatName
		{
			set{ _Catname = value;}
			get{return _Catname;}
		}
		
		public int ParentId
		{
			set{ _Parentid = value;}
			get{return _Parentid;}
		}
		
		public DateTime AddingTime
		{
			set{ _Addingtime = value;}
			get{return _Addingtime;}
		}
		
		public DateTime AlteringTime
		{
			set{ _Alteringtime = value;}
			get{return _Alteringtime;}
		}
		
		public int SortingValue
		{
			set{ _Sortingvalue = value;}
			get{return _Sortingvalue;}
		}
		
		public string Remarks
		{
			set{ _Remarks = value;}
			get{return _Remarks;}
		}
		
		public bool? IsPublished
		{
			set{ _Ispublished = value;}
			get{return _Ispublished;}
		}
		
		public string SelfAttribute
		{
			set{ _Selfattribute = value;}
			get{return _Selfattribute;}
		}
		
		
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// value.ToString() returns the same string, so assigning null throws
			// NullReferenceException instead of storing null.
			set{ _SortingName = value.ToString();}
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
	
		private DateTime? _SearchBeginTime;
		public DateTime? SearchBeginTime
		{
			set{ _SearchBeginTime = value;}
			get{return _SearchBeginTime;}
		}
		private DateTime? _SearchEndTime;
		public DateTime? SearchEndTime
		{
			set{ _SearchEndTime = value;}
			get{return _SearchEndTime;}
		}
	}
	
	
	
}
