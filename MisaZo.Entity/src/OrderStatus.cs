/*
 * Holds one order-status record, with its name, sort value, remarks and timestamps, plus language
 * and paging/sorting settings, as plain mutable properties with no logic.
 */
using System;
namespace MisaZo.Entity
{
	public class OrderStatus
	{
		private int _AutoId;
		private string _Statusname= String.Empty;
		/// <summary>
		/// SortingValue starts at 0 and accepts any int; no uniqueness is enforced here.
		/// </summary>
		private int _Sortingvalue;
		private DateTime _Addingtime;
		private DateTime _Alteringtime;
		private string _Backremarks= String.Empty;
		private string _languages = String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public OrderStatus() {}

		/// <summary>
		/// Sets only AutoId; other fields keep their defaults, with strings empty and dates at
		/// DateTime.MinValue.
		/// </summary>
		public OrderStatus(int AutoId)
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
		
		public string StatusName
		{
			set{ _Statusname = value;}
			get{return _Statusname;}
		}
		
		public int SortingValue
		{
			set{ _Sortingvalue = value;}
			get{return _Sortingvalue;}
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
		
		public string BackRemarks
		{
			set{ _Backremarks = value;}
			get{return _Backremarks;}
		}
		
	
		
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// Null throws NullReferenceException because ToString() is called on it.
			set{ _SortingName = value.ToString();}
			get{return _SortingName;}
		}
		
		/// <summary>
		/// Defaults to 1; values of 0 or below are stored without complaint.
		/// </summary>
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
	
		 
	}
}
