/*
 * Holds one file record's id, name, author, path and adding time plus paging and sorting settings,
 * all as plain get/set properties.
 */
using System;
namespace MisaZo.Entity
{
	public class FileInformation
	{
		private int _autoid;
		/// <summary>
		/// Unlike the paging strings below, these three strings have no initializer, so their
		/// properties return null until assigned.
		/// </summary>
		private string _filename;
		private string _author;
		private string _filepath;
		private DateTime _addingtime;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public FileInformation() {}

		public int AUTOID
		{
			set{ _autoid = value;}
			get{return _autoid;}
		}
		public string FNAME
		{
			set{ _filename = value;}
			get{return _filename;}
		}
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// Assigning null throws here, since ToString() is called on the incoming value.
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
		public string AUTHOR
		{
			set{_author = value;}
			get{return _author;}
		}
		public string FILEPATH
		{
			set{_filepath = value;}
			get{return _filepath;}
		}
		public DateTime ADDINGTIME
		{
			set{_addingtime=value;}
			get {return _addingtime;}
		}
	}
}
