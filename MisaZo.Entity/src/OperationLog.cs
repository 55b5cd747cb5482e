/*
 * Holds one operation-log entry: table name, primary key value as a string, operator type, account
 * id, time, operator IP and remarks, with paging and sorting settings, all as plain get/set
 * properties.
 */
using System;
namespace MisaZo.Entity
{
	public class OperationLog
	{
		private int _AutoId;
		private string _Tablename= String.Empty;
		/// <summary>
		/// The primary key value is kept as a string; the separate PKIsInt flag is not derived from
		/// it.
		/// </summary>
		private string _Pkfieldvalue= String.Empty;
		private string _Operatortype= String.Empty;
		private string _Accountid= String.Empty;
		/// <summary>
		/// Starts at DateTime.MinValue; OccuringTime is not filled in automatically.
		/// </summary>
		private DateTime _Occuringtime;
		private string _Operatorip= String.Empty;
		private string _Remarks= String.Empty;
		private string _Languages= String.Empty;
		/// <summary>
		/// Starts as true, not null, so an entry built without setting it reports true.
		/// </summary>
		private bool? _PKIsInt = true;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public OperationLog() {}

		/// <summary>
		/// Sets only AutoId.
		/// </summary>
		public OperationLog(int AutoId)
		{
			_AutoId=AutoId;
		}

		public bool? PKIsInt
		{
			set{ _PKIsInt = value;}
			get{return _PKIsInt;}
		}

		public string Languages 
		{
			set{ _Languages = value;}
			get{return _Languages;}
		} 
		
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}
		
		public string TableName
		{
			set{ _Tablename = value;}
			get{return _Tablename;}
		}
		
		public string PKFieldValue
		{
			set{ _Pkfieldvalue = value;}
			get{return _Pkfieldvalue;}
		}
		
		public string OperatorType
		{
			set{ _Operatortype = value;}
			get{return _Operatortype;}
		}
		
		public string AccountId
		{
			set{ _Accountid = value;}
			get{return _Accountid;}
		}
		
		public DateTime OccuringTime
		{
			set{ _Occuringtime = value;}
			get{return _Occuringtime;}
		}
		
		public string OperatorIp
		{
			set{ _Operatorip = value;}
			get{return _Operatorip;}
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
			// Null throws NullReferenceException through ToString().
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
