/*
 * Holds one navigation entry: name, sort value, target URL, publish and inner flags, content text,
 * a SubType number and an optional search time range, alongside paging and sorting settings. Every
 * member is a plain field behind a get/set property, with no checks or derived values.
 */
using System;
namespace MisaZo.Entity
{
	public class NavType
	{
		private int _AutoId;
		private string _Navname= String.Empty;
		private int _Sortingvalue;
		private string _Urltonav= String.Empty;
        private bool? _Ispublished;
		/// <summary>
		/// IsPublished and IsInner are nullable, so null stands apart from true and false until
		/// set.
		/// </summary>
		private bool? _IsInner;
        /// <summary>
        /// No initializer, so Content returns null until assigned, unlike the other strings, which
        /// start empty.
        /// </summary>
        private string _Content;
		private string _languages = String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public NavType() {}

        public bool? IsInner
        {
            get { return _IsInner; }
            set { _IsInner = value; }
        }
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }
		/// <summary>
		/// Sets only AutoId; every other member keeps its field default.
		/// </summary>
		public NavType(int AutoId)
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
		
		public string NavName
		{
			set{ _Navname = value;}
			get{return _Navname;}
		}
		
		public int SortingValue
		{
			set{ _Sortingvalue = value;}
			get{return _Sortingvalue;}
		}
		
		public string UrlToNav
		{
			set{ _Urltonav = value;}
			get{return _Urltonav;}
		}
		
		public bool? IsPublished
		{
			set{ _Ispublished = value;}
			get{return _Ispublished;}
		}
		
		
		
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// Null throws NullReferenceException via value.ToString().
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
		/// Both search bounds default to null; nothing here checks that the begin time is not after
		/// the end time.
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
		private int _SubType;
		public int SubType
		{
			set{ _SubType = value;}
			get{return _SubType;}
		}
	}
}
