/*
 * Holds one points entry for a member, together with the column, sort and paging choices of a list
 * request, all as plain properties.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 积分日志
	/// </summary>
	public class PointLog
	{
		#region 字段
		private string _MemberId = String.Empty;
		/// <summary>
		/// PointSum and IsPlus are independent fields that start at 0 and false.
		/// </summary>
		private int _PointSum;
		private bool _IsPlus;
		private string _Remarks = String.Empty;
		private string _ColumnList = String.Empty;
		/// <summary>
		/// SortingName starts empty. SqlBuilder substitutes [AutoId] for an empty sort column.
		/// </summary>
		private string _SortingName = String.Empty;
		/// <summary>
		/// Page 1 with a size of 1 unless changed.
		/// </summary>
		private int _PageIndex = 1;
		private int _PageSize = 1;
		#endregion

		public PointLog() {}

		#region 属性
		public string MemberId
		{
			set{ _MemberId = value;}
			get{return _MemberId;}
		}

		public int PointSum
		{
			set{ _PointSum = value;}
			get{return _PointSum;}
		}

		public bool IsPlus
		{
			set{ _IsPlus = value;}
			get{return _IsPlus;}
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
			set{ _SortingName = value;}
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
		#endregion
	}
}
