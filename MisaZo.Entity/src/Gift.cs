/*
 * Holds one gift record, with its name, description, quantity, picture paths and timestamps, as
 * mutable properties that store exactly what is assigned. Every string starts as String.Empty, so
 * reads return an empty string rather than null until set; SortingName throws if null is assigned.
 */
using System;
namespace MisaZo.Entity
{
	public class Gift
	{
		private int _AutoId;
		private string _Giftname = String.Empty;
		private string _Description = String.Empty;
		private DateTime _Addingtime;
		private DateTime _Alteringtime;
		/// <summary>
		/// Quantity is a decimal, so fractional and negative values are stored without check.
		/// </summary>
		private decimal _Quantity;
		private string _Remarks = String.Empty;
		private string _Smallpicpath = String.Empty;
		private string _Bigpicpath = String.Empty;
		private string _languages = String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public Gift() {}

		/// <summary>
		/// Sets only AutoId; the rest keeps defaults, including DateTime.MinValue for both times.
		/// </summary>
		public Gift(int AutoId)
		{
			_AutoId = AutoId;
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
		
		public string GiftName
		{
			set{ _Giftname = value;}
			get{return _Giftname;}
		}
		
		public string Description
		{
			set {_Description = value;}
			get {return _Description;}
		}
		
		public DateTime AddingTime
		{
			set {_Addingtime = value;}
			get {return _Addingtime;}
		}
		
		public DateTime AlteringTime
		{
			set {_Alteringtime = value;}
			get {return _Alteringtime;}
		}
		
		public decimal Quantity
		{
			set {_Quantity = value;}
			get {return _Quantity;}
		}
		
		public string Remarks
		{
			set {_Remarks = value;}
			get {return _Remarks;}
		}
		
		public string SmallPicPath
		{
			set {_Smallpicpath = value;}
			get {return _Smallpicpath;}
		}
		
		public string BigPicPath
		{
			set {_Bigpicpath = value;}
			get {return _Bigpicpath;}
		}
		
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// ToString() on a null value throws NullReferenceException; a string passes through
			// unchanged.
			set{ _SortingName = value.ToString();}
			get{return _SortingName;}
		}
		
		/// <summary>
		/// PageIndex and PageSize start at 1 and accept any int, including 0 or negatives.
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
