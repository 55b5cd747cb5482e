/*
 * Two int properties, OrderId and OnlyDetails, both 0 until set. The class has no behaviour of its
 * own.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 订单赠品
	/// </summary>
	public class OrderGiftList
	{
		#region 字段
		private int _OrderId;
		private int _OnlyDetails;
		#endregion

		public OrderGiftList() {}

		#region 属性
		public int OrderId
		{
			set{ _OrderId = value;}
			get{return _OrderId;}
		}

		public int OnlyDetails
		{
			set{ _OnlyDetails = value;}
			get{return _OnlyDetails;}
		}
		#endregion
	}
}
