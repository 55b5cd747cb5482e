/*
 * Holds one currency record as plain mutable properties, with nothing computed or checked on get
 * or set. ExchangeRate is a decimal stored as given, so zero or negative values are not rejected.
 * ColumnList, SortingName, PageIndex and PageSize are stored the same way, and PageIndex and
 * PageSize start at 1.
 */
using System;
namespace MisaZo.Entity
{
    public class Currency
    {
		private int _AutoId;
		private string _Currencyname= String.Empty;
		private string _Currencymark= String.Empty;
		private decimal _Exchangerate;
		private int _Sortingvalue;
		private string _Description= String.Empty;
		private string _Backremarks= String.Empty;
		/// <summary>
		/// The two timestamps are independent; nothing updates AlteringTime when other fields
		/// change.
		/// </summary>
		private DateTime _Addingtime;
		private DateTime _Alteringtime;
		private string _languages = String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;
 
		public Currency() {}

		/// <summary>
		/// Sets only AutoId; strings stay empty, decimals 0 and dates DateTime.MinValue.
		/// </summary>
		public Currency(int AutoId)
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
		
		public string CurrencyName
		{
			set{ _Currencyname = value;}
			get{return _Currencyname;}
		}
		
		public string CurrencyMark
		{
			set{ _Currencymark = value;}
			get{return _Currencymark;}
		}
		
		public decimal ExchangeRate
		{
			set{ _Exchangerate = value;}
			get{return _Exchangerate;}
		}
		
		public int SortingValue
		{
			set{ _Sortingvalue = value;}
			get{return _Sortingvalue;}
		}
		
		public string Description
		{
			set{ _Description = value;}
			get{return _Description;}
		}
		
		public string BackRemarks
		{
			set{ _Backremarks = value;}
			get{return _Backremarks;}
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
		
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// Assigning null throws NullReferenceException from value.ToString(); any non-null
			// string is stored unchanged.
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
		  
    }
}
