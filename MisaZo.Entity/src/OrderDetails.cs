/*
 * Holds one order line: order id, product id, item count, unit price, weight, final sum,
 * point-purchase flag, remarks and timestamps, plus paging and sorting settings. All values are
 * stored as assigned, and none is computed from another.
 */
using System;
namespace MisaZo.Entity
{
	public class OrderDetails
	{
		private int _AutoId;
		private int _Orderautoid;
		private int _Proid;
		/// <summary>
		/// ItemNum is a decimal, so fractional counts are possible and not rejected.
		/// </summary>
		private decimal _Itemnum;
		/// <summary>
		/// Nullable, so null means unset and is kept apart from false.
		/// </summary>
		private bool? _Isbuybypoint;
		/// <summary>
		/// FinalSum is not derived from UnitPrice and ItemNum; for example, UnitPrice 2.5 and
		/// ItemNum 4 leave FinalSum at 0 until it is set to 10 explicitly.
		/// </summary>
		private decimal _Finalsum;
		private DateTime _Addingtime;
		private DateTime _Alteringtime;
        /// <summary>
        /// Weight and UnitPrice start at 0m.
        /// </summary>
        private decimal _Weight;
        private decimal _UnitPrice;
        private string _Backremarks= String.Empty;
		private string _languages = String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;

		public OrderDetails() {}

		/// <summary>
		/// Sets only AutoId.
		/// </summary>
		public OrderDetails(int AutoId)
		{
			_AutoId=AutoId;
		}
        public decimal Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }
        public decimal UnitPrice
        {
            get { return _UnitPrice; }
            set { _UnitPrice = value; }
        }

		public string Languages 
		{
			set{ _languages = value;}
			get{return _languages;}
		} 
		
		public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}
		
		public int OrderAutoId
		{
			set{ _Orderautoid = value;}
			get{return _Orderautoid;}
		}
		
		public int ProId
		{
			set{ _Proid = value;}
			get{return _Proid;}
		}
		
		public decimal ItemNum
		{
			set{ _Itemnum = value;}
			get{return _Itemnum;}
		}
		
		public bool? IsBuyByPoint
		{
			set{ _Isbuybypoint = value;}
			get{return _Isbuybypoint;}
		}
		
		public decimal FinalSum
		{
			set{ _Finalsum = value;}
			get{return _Finalsum;}
		}
		
		public string BackRemarks
		{
			set{ _Backremarks = value;}
			get{return _Backremarks;}
		}
		
		public DateTime AddingTime
		{
			set{ _Addingtime = value;}
			get{return _Addingtime;}
		}
		
		public DateTime AlteringTime
		{
			set{ _Alteringtime = value;}
			get{return _Alteringtime;}
		}
		
		
		
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// Assigning null throws NullReferenceException from value.ToString().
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
