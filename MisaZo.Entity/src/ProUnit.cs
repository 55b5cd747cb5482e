/*
 * Holds one product-unit record, with its name, summary, remarks and timestamps, plus language and
 * paging/sorting settings, as get/set properties that store what is assigned.
 */
using System;
namespace MisaZo.Entity
{
	public class ProUnit
	{
		private int _AutoId;
		/// <summary>
		/// All strings here start as String.Empty, so reads return an empty string, not null, until
		/// set.
		/// </summary>
		private string _Unitname= String.Empty;
		private string _Summary= String.Empty;
		private DateTime _Addingtime;
		private DateTime _Alteringtime;
		private string _Remarks= String.Empty;
		private string _languages = String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public ProUnit() {}

		/// <summary>
		/// Sets only AutoId; both times remain DateTime.MinValue.
		/// </summary>
		public ProUnit(int AutoId)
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
		
		public string UnitName
		{
			set{ _Unitname = value;}
			get{return _Unitname;}
		}
		
		public string Summary
		{
			set{ _Summary = value;}
			get{return _Summary;}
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
		
		public string Remarks
		{
			set{ _Remarks = value;}
			get{return _Remarks;}
		}
		
		
		
		
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// A null value throws NullReferenceException at ToString().
			set{ _SortingName = value.ToString();}
			get{return _SortingName;}
		}
		
		public int PageIndex
		{
			set{ _PageIndex = value;}
			get{return _PageIndex;}
		}
		
		/// <summary>
		/// PageSize starts at 1 and is not range-checked.
		/// </summary>
		public int PageSize
		{
			set{ _PageSize = value;}
			get{return _PageSize;}
		}
	}
}
