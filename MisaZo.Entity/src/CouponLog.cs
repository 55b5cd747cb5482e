/*
 * Holds one coupon-use record (coupon, order, member, amount and time) together with the column
 * list, sort field and paging values used for a database query. Every member is a get/set
 * property, and only the constructor sets defaults.
 */
using System;
namespace MisaZo.Entity
{
	public class CouponLog
	{
        int _AutoId ;		//自动编号
        int _CouponId ;		//优惠劵编号
		string _OrderId ; 		//订单号
		string _MemberId ; 		//发行者
		decimal _ConsumeSum ; 		//本次消费总计
        DateTime _AddingTime ;		//使用时间
		string _ColumnList; 		//要获取的数据
		string _SortingName;		//排序字段
		int _PageIndex;
		int _PageSize;
		
        public int AutoId
		{
			get{return _AutoId;}
			set{_AutoId=value;}
		}
        public int CouponId
		{
			get{return _CouponId;}
			set{_CouponId=value;}
		}
        public string OrderId
		{
			get{return _OrderId;}
			set{_OrderId=value;}
		}
        public string MemberId
		{
			get{return _MemberId;}
			set{_MemberId=value;}
		}
        public decimal ConsumeSum
		{
			get{return _ConsumeSum;}
			set{_ConsumeSum=value;}
		}
        public DateTime AddingTime
		{
			get{return _AddingTime;}
			set{_AddingTime=value;}
		}
		
		//用于数据库查询的属性
		public string ColumnList
		{
			get
			{
				return _ColumnList;
			}
			set
			{
				_ColumnList = value;
			}
		}
		public string SortingName
		{
			get
			{
				return _SortingName;
			}
			// Calling ToString on the value means that assigning null throws a
			// NullReferenceException instead of storing null.
			set
			{
				_SortingName =value.ToString();
			}
		}
		public int PageIndex
		{
			get
			{
				return _PageIndex;
			}
			set
			{
				_PageIndex = value;
			}
		}
		public int PageSize
		{
			get
			{
				return _PageSize;
			}
			set
			{
				_PageSize = value;
			}
		}
        /// <summary>
        /// Strings start empty rather than null, and both paging values start at 1. AutoId,
        /// CouponId and AddingTime keep their type defaults of 0 and DateTime.MinValue.
        /// </summary>
        public CouponLog()
        {
            this._OrderId = System.String.Empty;
            this._MemberId = System.String.Empty;
            // ConsumeSum starts at -1, not 0, so a fresh instance differs from one whose sum was
            // set to a real zero.
            this._ConsumeSum = 0 - 1;
            this._ColumnList = System.String.Empty;
            this._SortingName = System.String.Empty;
            this._PageIndex = 1;
            this._PageSize = 1;
        }
	}
}
