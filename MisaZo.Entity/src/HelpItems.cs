/*
 * Holds one help entry (id, type id, title, content, adding and altering times) together with
 * query settings: language, column list, sort name, page index and size, and a search time range.
 * Each property just reads or writes its own field, with no checks or shared state, so properties
 * can be set in any order.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// Help entry. typeID is a plain int that stays 0 until set.
	/// </summary>
	public class HelpItems
	{
		private int _Autoid;
		private int _typeid;
		private string _Title= String.Empty;
		private string _Content= String.Empty;
		private DateTime _Addingtime;
		private DateTime _Alteringtime;
		private string _languages = String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		/// <summary>
		/// PageIndex and PageSize both start at 1, not 0.
		/// </summary>
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public HelpItems() {}

		/// <summary>
		/// Sets only the id; the rest keep their defaults.
		/// </summary>
		public HelpItems(int Autoid)
		{
			_Autoid=Autoid;
		}

		
		/// <summary>
		/// Unlike SortingName, this and the other string setters store null as given, so a string
		/// read back may be null.
		/// </summary>
		public string Languages 
		{
			set{ _languages = value;}
			get{return _languages;}
		} 
		
		public int Autoid
		{
			set{ _Autoid = value;}
			get{return _Autoid;}
		}
		
		public int typeID
		{
			set{ _typeid = value;}
			get{return _typeid;}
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
			// ToString on a null value throws NullReferenceException, so clear this with an empty
			// string.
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
	
		
		
		/// <summary>
		/// Nullable, so an unset search bound is null, while the plain AddingTime and AlteringTime
		/// start at DateTime.MinValue.
		/// </summary>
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
