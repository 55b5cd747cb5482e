/*
 * Describes a delivery option within a template (name, method code, area, two prices and a default
 * flag) as plain properties with no paging or column fields.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 配送方式
	/// </summary>
	public class ShippingMethod
	{
		#region 字段
		private int _AutoId;
		private int _TempId;
		private string _DeliveryName = String.Empty;
		/// <summary>
		/// Methods is an int with no codes defined here and starts at 0.
		/// </summary>
		private int _Methods;
		private string _Area = String.Empty;
		/// <summary>
		/// SinglePrice and MultiplePrice are separate decimals, both 0 until set.
		/// </summary>
		private decimal _SinglePrice;
		private decimal _MultiplePrice;
		/// <summary>
		/// IsDefault starts false, and no rule in this class limits how many methods carry it.
		/// </summary>
		private bool _IsDefault;
		private string _Remark = String.Empty;
		#endregion

		public ShippingMethod() {}

		#region 属性
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}

		public int TempId
		{
			set{ _TempId = value;}
			get{return _TempId;}
		}

		public string DeliveryName
		{
			set{ _DeliveryName = value;}
			get{return _DeliveryName;}
		}

		public int Methods
		{
			set{ _Methods = value;}
			get{return _Methods;}
		}

		public string Area
		{
			set{ _Area = value;}
			get{return _Area;}
		}

		public decimal SinglePrice
		{
			set{ _SinglePrice = value;}
			get{return _SinglePrice;}
		}

		public decimal MultiplePrice
		{
			set{ _MultiplePrice = value;}
			get{return _MultiplePrice;}
		}

		public bool IsDefault
		{
			set{ _IsDefault = value;}
			get{return _IsDefault;}
		}

		public string Remark
		{
			set{ _Remark = value;}
			get{return _Remark;}
		}
		#endregion
	}
}
