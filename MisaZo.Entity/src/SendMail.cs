/*
 * Holds one mail record (sender, receiver, title, content and adding time) plus language and
 * paging/sorting settings; the class only stores these values and sends nothing itself.
 */
using System;
namespace MisaZo.Entity
{
	public class SendMail
	{
		private int _AutoId;
		private string _Sender= String.Empty;
		private string _Receiver= String.Empty;
		private string _Title= String.Empty;
		/// <summary>
		/// Content and the other text fields start empty and take text of any length without
		/// checks.
		/// </summary>
		private string _Content= String.Empty;
		/// <summary>
		/// Not set automatically on construction.
		/// </summary>
		private DateTime _AddingTime;
		private string _Languages= String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public SendMail() {}

		/// <summary>
		/// Sets only AutoId; AddingTime stays DateTime.MinValue until assigned.
		/// </summary>
		public SendMail(int AutoId)
		{
			_AutoId=AutoId;
		}

		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}
		
		public string Languages
		{
			set{ _Languages = value;}
			get{return _Languages;}
		}
		
		public string Sender
		{
			set{ _Sender = value;}
			get{return _Sender;}
		}
		
		public string Receiver
		{
			set{ _Receiver = value;}
			get{return _Receiver;}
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
			set{ _AddingTime = value;}
			get{return _AddingTime;}
		}
		
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// Assigning null throws NullReferenceException through value.ToString().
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
