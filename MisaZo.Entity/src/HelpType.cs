/*
 * Holds one help-type record, with its id, name, sort value and two timestamps, together with
 * language and paging/sorting settings as plain get/set properties.
 */
using System;
namespace MisaZo.Entity
{
	public class HelpType
	{
		private int _Autoid;
		private string _Typename= String.Empty;
		private int _Sortingvalue;
		private DateTime _AddingTime;
		/// <summary>
		/// Exposed as AlertingTime; like AddingTime it starts at DateTime.MinValue and is never set
		/// automatically.
		/// </summary>
		private DateTime _AlertingTime;
		private string _languages = String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public HelpType() {}

		/// <summary>
		/// Fills only Autoid, leaving the remaining fields at their defaults.
		/// </summary>
		public HelpType(int Autoid)
		{
			_Autoid=Autoid;
		}

		public string Languages 
		{
			set{ _languages = value;}
			get{return _languages;}
		} 

		
		public DateTime AddingTime
		{
			set{ _AddingTime = value;}
			get{return _AddingTime;}
		}
		
		public DateTime AlertingTime
		{
			set{ _AlertingTime = value;}
			get{return _AlertingTime;}
		}
		
		public int Autoid
		{
			set{ _Autoid = value;}
			get{return _Autoid;}
		}
		
		public string TypeName
		{
			set{ _Typename = value;}
			get{return _Typename;}
		}
		
		public int SortingValue
		{
			set{ _Sortingvalue = value;}
			get{return _Sortingvalue;}
		}
		
		
		
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// Null input throws NullReferenceException because of the ToString() call.
			set{ _SortingName = value.ToString();}
			get{return _SortingName;}
		}
		
		/// <summary>
		/// Defaults to 1, with no range check.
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
