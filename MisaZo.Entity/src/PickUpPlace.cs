/*
 * Describes a pick-up place and also serves as a search request. The location strings sit beside
 * the ColumnList and paging values as plain properties, and every string starts as String.Empty.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 自提点
	/// </summary>
	public class PickUpPlace
	{
		#region 字段
		private int _AutoId;
		/// <summary>
		/// AreaId is an int kept separately from the Region and CityName strings and starts at 0.
		/// </summary>
		private int _AreaId;
		private string _Region = String.Empty;
		private string _CityName = String.Empty;
		private string _EntityShopName = String.Empty;
		private string _Address = String.Empty;
		private string _Remarks = String.Empty;
		private string _ColumnList = String.Empty;
		/// <summary>
		/// Defaults to page 1 with a size of 1. Shop.GetPickUpPlaceByAreaName sets only Region,
		/// ColumnList and PageIndex, putting 0 here, which SqlBuilder treats as unpaged.
		/// </summary>
		private int _PageIndex = 1;
		private int _PageSize = 1;
		#endregion

		public PickUpPlace() {}

		#region 属性
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}

		public int AreaId
		{
			set{ _AreaId = value;}
			get{return _AreaId;}
		}

		public string Region
		{
			set{ _Region = value;}
			get{return _Region;}
		}

		public string CityName
		{
			set{ _CityName = value;}
			get{return _CityName;}
		}

		public string EntityShopName
		{
			set{ _EntityShopName = value;}
			get{return _EntityShopName;}
		}

		public string Address
		{
			set{ _Address = value;}
			get{return _Address;}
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
