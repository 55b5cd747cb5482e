/*
 * Carries a price for one product and rank pair as plain properties. It has no paging fields, only
 * ColumnList for choosing columns.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 会员等级价格
	/// </summary>
	public class MemberRankPrice
	{
		#region 字段
		private int _AutoId;
		private int _ProId;
		private int _RankId;
		private decimal _Price;
		/// <summary>
		/// Price starts at 0 and ColumnList starts empty, which SqlBuilder turns into *.
		/// </summary>
		private string _ColumnList = String.Empty;
		#endregion

		public MemberRankPrice() {}

		#region 属性
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}

		public int ProId
		{
			set{ _ProId = value;}
			get{return _ProId;}
		}

		public int RankId
		{
			set{ _RankId = value;}
			get{return _RankId;}
		}

		public decimal Price
		{
			set{ _Price = value;}
			get{return _Price;}
		}

		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		#endregion
	}
}
