/*
 * Describes a recharge card: number and password, face value and price, expiry, related agent,
 * member and product, unit, quantity and status, plus list-query options. It has plain properties
 * only.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 充值卡
	/// </summary>
	public class RechargeCard
	{
		#region 字段
		private int _AutoId;
		private string _CardNum = String.Empty;
		private string _CardPwd = String.Empty;
		/// <summary>
		/// FaceValue and Price are separate decimals, both 0 until set.
		/// </summary>
		private decimal _FaceValue;
		private decimal _Price;
		private int _DonateNum;
		/// <summary>
		/// ExpiringDate defaults to DateTime.MinValue, the earliest value DateTime can hold, until
		/// assigned.
		/// </summary>
		private DateTime _ExpiringDate;
		/// <summary>
		/// InnerCard is bool?, so null differs from false and is its default. InnerSale is a plain
		/// bool that starts false.
		/// </summary>
		private bool? _InnerCard;
		private bool _InnerSale;
		private string _Agent = String.Empty;
		private string _MemberId = String.Empty;
		/// <summary>
		/// RelatingProductId is held as a string, unlike the int ProId fields of other entities
		/// here.
		/// </summary>
		private string _RelatingProductId = String.Empty;
		private string _Unit = String.Empty;
		private int _Quantity;
		/// <summary>
		/// Status is an int with no values defined in this class and starts at 0.
		/// </summary>
		private int _Status;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		/// <summary>
		/// Page 1 with a size of 1 by default.
		/// </summary>
		private int _PageIndex = 1;
		private int _PageSize = 1;
		#endregion

		public RechargeCard() {}

		#region 属性
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}

		public string CardNum
		{
			set{ _CardNum = value;}
			get{return _CardNum;}
		}

		public string CardPwd
		{
			set{ _CardPwd = value;}
			get{return _CardPwd;}
		}

		public decimal FaceValue
		{
			set{ _FaceValue = value;}
			get{return _FaceValue;}
		}

		public decimal Price
		{
			set{ _Price = value;}
			get{return _Price;}
		}

		public int DonateNum
		{
			set{ _DonateNum = value;}
			get{return _DonateNum;}
		}

		public DateTime ExpiringDate
		{
			set{ _ExpiringDate = value;}
			get{return _ExpiringDate;}
		}

		public bool? InnerCard
		{
			set{ _InnerCard = value;}
			get{return _InnerCard;}
		}

		public bool InnerSale
		{
			set{ _InnerSale = value;}
			get{return _InnerSale;}
		}

		public string Agent
		{
			set{ _Agent = value;}
			get{return _Agent;}
		}

		public string MemberId
		{
			set{ _MemberId = value;}
			get{return _MemberId;}
		}

		public string RelatingProductId
		{
			set{ _RelatingProductId = value;}
			get{return _RelatingProductId;}
		}

		public string Unit
		{
			set{ _Unit = value;}
			get{return _Unit;}
		}

		public int Quantity
		{
			set{ _Quantity = value;}
			get{return _Quantity;}
		}

		public int Status
		{
			set{ _Status = value;}
			get{return _Status;}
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
