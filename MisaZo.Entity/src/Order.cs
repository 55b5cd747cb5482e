/*
 * Holds only an AutoId and a ColumnList as plain properties with no logic. ColumnList starts empty
 * rather than null.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 订单(赠送礼品时按编号读取)
	/// </summary>
	public class Order
	{
		#region 字段
		private int _AutoId;
		private string _ColumnList = String.Empty;
		#endregion

		public Order() {}

		#region 属性
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}

		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		#endregion
	}
}
