/*
 * Holds one order's full record: identifiers, member, amounts, payment and shipping choices,
 * status flags, consignee contact details, invoice text, delivery data, points and coupons, and
 * timestamps, together with paging and sorting settings. Each field sits behind a get/set property
 * that stores the value as given, with no checks and no link between fields. Most strings start as
 * String.Empty, but FaPiaoNeiRong and FetchGoodsAddress start as null. Nullable flags start as
 * null, while plain bool ones start as false.
 */
using System;
namespace MisaZo.Entity
{
	public class OrderInfo
	{
		private int _AutoId;
		private string _Orderid= String.Empty;
		private string _Picode= String.Empty;
		private string _Memberid= String.Empty;
		/// <summary>
		/// TotalCost and ReceiveSum are stored separately; neither is computed from the other or
		/// from the fee fields.
		/// </summary>
		private decimal _Totalcost;
		private decimal _Receivesum;
		private string _Memberremarks= String.Empty;
		/// <summary>
		/// PayModeId, ShipingModeId and OrderStatusId are plain ints starting at 0; nothing here
		/// ties them to existing records.
		/// </summary>
		private int _Paymodeid;
		private int _Shipingmodeid;
		private int _Orderstatusid;
		/// <summary>
		/// Nullable, so null is kept apart from false until a value is assigned.
		/// </summary>
		private bool? _Iscanceled;
		/// <summary>
		/// DeliveryTime starts at DateTime.MinValue, not null, so an unset delivery time still
		/// reads as a date.
		/// </summary>
		private DateTime _Deliverytime;
		private int _Deliverymanid;
		private string _Consigneename= String.Empty;
		private string _Address= String.Empty;
		private string _Zipcode= String.Empty;
		private string _Telephone= String.Empty;
		private string _Cellphone= String.Empty;
		private string _Fax= String.Empty;
		private string _Email= String.Empty;
		private DateTime _Addingtime;
		private DateTime _Alteringtime;
		private string _Backremarks= String.Empty;
		private string _Expressbillcode= String.Empty;
		private bool? _Paidflag;
		private string _languages = String.Empty;
		private string _ColumnList = String.Empty;
		private string _SortingName = String.Empty;
		private int _PageIndex = 1;
		private int _PageSize = 1;
        /// <summary>
        /// The fee and coupon decimals start at 0 and are independent: for example, GoodsFee 100,
        /// DeliveryFee 10 and CouponSum 5 leave TotalCost at 0 until it is set.
        /// </summary>
        private decimal _DeliveryFee = 0;
        private decimal _GoodsFee = 0;
        /// <summary>
        /// IsNeedBill is a plain bool starting as false, unlike the nullable flags, so it can never
        /// read as unset.
        /// </summary>
        private bool _IsNeedBill = false;
       
        /// <summary>
        /// RelatingCoupons is one string; no list inside it is parsed here.
        /// </summary>
        private string _RelatingCoupons = String.Empty;
        private bool? _IsPayByCard;
        /// <summary>
        /// PointsDonation and TotalPointCost are ints, separate from the decimal money fields.
        /// </summary>
        private int _PointsDonation;
        /// <summary>
        /// PointHandled and PointDeducted are plain bools starting as false; setting one does not
        /// change the other.
        /// </summary>
        private bool _PointHandled = false;
        private decimal _CouponSum = 0;
        private string _TaiTou = String.Empty;
        private bool? _IsDeliveried;
        public OrderInfo() {}

        public decimal CouponSum
        {
            get { return _CouponSum; }
            set { _CouponSum = value; }
        }
        public bool? IsDeliveried
        {
            get { return _IsDeliveried; }
            set { _IsDeliveried = value; }
        }
        public string TaiTou
        {
            get { return _TaiTou; }
            set { _TaiTou = value; }
        }
		/// <summary>
		/// Sets only AutoId; every other field keeps its initializer or type default.
		/// </summary>
		public OrderInfo(int AutoId)
		{
			_AutoId=AutoId;
		}
        public decimal DeliveryFee
        {
            get { return _DeliveryFee; }
            set { _DeliveryFee = value; }
        }
        public decimal GoodsFee
        {
            get { return _GoodsFee; }
            set { _GoodsFee = value; }
        }
        public bool IsNeedBill
        {
            get { return _IsNeedBill; }
            set { _IsNeedBill = value; }
        }
        public bool PointHandled
        {
            get { return _PointHandled; }
            set { _PointHandled = value; }
        }
        public int PointsDonation
        {
            get { return _PointsDonation; }
            set { _PointsDonation = value; }
        }

        public bool? IsPayByCard
        {
            get { return _IsPayByCard; }
            set { _IsPayByCard = value; }
        }
		public string RelatingCoupons 
		{
			set{ _RelatingCoupons = value;}
			get{return _RelatingCoupons;}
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
		
		public string OrderId
		{
			set{ _Orderid = value;}
			get{return _Orderid;}
		}
		
		public string PICode
		{
			set{ _Picode = value;}
			get{return _Picode;}
		}
		
		public string MemberId
		{
			set{ _Memberid = value;}
			get{return _Memberid;}
		}
		
		public decimal TotalCost
		{
			set{ _Totalcost = value;}
			get{return _Totalcost;}
		}
		
		public decimal ReceiveSum
		{
			set{ _Receivesum = value;}
			get{return _Receivesum;}
		}
		
		public string MemberRemarks
		{
			set{ _Memberremarks = value;}
			get{return _Memberremarks;}
		}
		
		public int PayModeId
		{
			set{ _Paymodeid = value;}
			get{return _Paymodeid;}
		}
		
		public int ShipingModeId
		{
			set{ _Shipingmodeid = value;}
			get{return _Shipingmodeid;}
		}
		
		public int OrderStatusId
		{
			set{ _Orderstatusid = value;}
			get{return _Orderstatusid;}
		}
		
		public bool? IsCanceled
		{
			set{ _Iscanceled = value;}
			get{return _Iscanceled;}
		}
		
		public DateTime DeliveryTime
		{
			set{ _Deliverytime = value;}
			get{return _Deliverytime;}
		}
		
		public int DeliveryManId
		{
			set{ _Deliverymanid = value;}
			get{return _Deliverymanid;}
		}
		
		public string ConsigneeName
		{
			set{ _Consigneename = value;}
			get{return _Consigneename;}
		}
		
		public string Address
		{
			set{ _Address = value;}
			get{return _Address;}
		}
		
		public string ZipCode
		{
			set{ _Zipcode = value;}
			get{return _Zipcode;}
		}
		
		public string Telephone
		{
			set{ _Telephone = value;}
			get{return _Telephone;}
		}
		
		public string CellPhone
		{
			set{ _Cellphone = value;}
			get{return _Cellphone;}
		}
		
		public string Fax
		{
			set{ _Fax = value;}
			get{return _Fax;}
		}
		
		public string Email
		{
			set{ _Email = value;}
			get{return _Email;}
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
		
		public string BackRemarks
		{
			set{ _Backremarks = value;}
			get{return _Backremarks;}
		}
		
		public string ExpressBillCode
		{
			set{ _Expressbillcode = value;}
			get{return _Expressbillcode;}
		}
		
		public bool? PaidFlag
		{
			set{ _Paidflag = value;}
			get{return _Paidflag;}
		}
		
		public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
		
		public string SortingName
		{
			// value.ToString() makes a null assignment throw NullReferenceException.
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
		 
		/// <summary>
		/// No initializer, so FaPiaoNeiRong returns null until assigned.
		/// </summary>
		private string _FaPiaoNeiRong;
		public string FaPiaoNeiRong
		{
			set{ _FaPiaoNeiRong = value;}
			get{return _FaPiaoNeiRong;}
		}
		private string _FetchGoodsAddress;
		public string FetchGoodsAddress
		{
			set{ _FetchGoodsAddress = value;}
			get{return _FetchGoodsAddress;}
		}
		/// <summary>
		/// Defaults to false and is not kept in step with IsDeliveried or DeliveryTime.
		/// </summary>
		private bool _IsNeedDelivery;
		public bool IsNeedDelivery
		{
			set{ _IsNeedDelivery = value;}
			get{return _IsNeedDelivery;}
		}
		private bool _PointDeducted;
		public bool PointDeducted
		{
			set{ _PointDeducted = value;}
			get{return _PointDeducted;}
		}
		/// <summary>
		/// TaxFee starts at 0 and is not added into any total here.
		/// </summary>
		private decimal _TaxFee;
		public decimal TaxFee
		{
			set{ _TaxFee = value;}
			get{return _TaxFee;}
		}
		private int _TotalPointCost;
		public int TotalPointCost
		{
			set{ _TotalPointCost = value;}
			get{return _TotalPointCost;}
		}
	}
}
