/*
 * Holds one record of product defaults: click and buy counts, point amounts with their on/off
 * flags, a stock alert number, a market price and a set of show flags, plus language, ColumnList
 * and paging values. Counts and points are plain ints starting at 0, the price is a decimal
 * starting at 0, and every flag is a nullable bool starting null. Properties are plain get/set
 * with no link between a value and its flag. For example, DonatePoint keeps its number whatever
 * IsDonatePoint holds.
 */
using System;
namespace MisaZo.Entity
{
	#region ProInitialData实体类
	/// <summary>
	/// ProInitialData实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class ProInitialData
    {
        #region Model
        /// <summary>
        /// This entity has no AutoId field. The int constructor seeds ClickNumber instead.
        /// </summary>
        private int _ClickNumber;
        private int _Buynumber;
        /// <summary>
        /// Each show flag stays null until assigned, so treat null separately from false.
        /// </summary>
        private System.Nullable<bool> _Showbuynumber;
        private System.Nullable<bool> _Showclicknumber;
        /// <summary>
        /// DonatePoint and DeductPoint accept any int, including negatives, and no bounds are
        /// checked.
        /// </summary>
        private int _Donatepoint;
        private System.Nullable<bool> _Isdonatepoint;
        private int _Deductpoint;
        private System.Nullable<bool> _Isdeductpoint;
        private int _Stockalertnum;
        /// <summary>
        /// A nullable bool, so PricesCalculationType holds one of three states: null, true or
        /// false.
        /// </summary>
        private System.Nullable<bool> _Pricescalculationtype;
        /// <summary>
        /// Starts at 0 and is stored as given, with no sign check.
        /// </summary>
        private decimal _Marketprice;
        private System.Nullable<bool> _Showselfprice;
        private System.Nullable<bool> _Showmarketprice;
        private System.Nullable<bool> _Showproamount;
        private System.Nullable<bool> _Showproweight;
        private System.Nullable<bool> _Showpropoint;
        private string _languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        private int _PageSize = 1;
         public ProInitialData()
		{}


         /// <summary>
         /// Seeds only ClickNumber. For example, new ProInitialData(100) has ClickNumber 100,
         /// BuyNumber 0 and every flag null.
         /// </summary>
         public ProInitialData(int ClickNumber)
         {
             _ClickNumber = ClickNumber;
         }
        #region Help properties
        public string Languages
        {
            set { this._languages = value; }
            get { return this._languages; }
        }
        #region -1
        /// <summary>
        /// ClickNumber
        /// </summary>
        public int ClickNumber
		{
			set{ _ClickNumber = value;}
			get{return _ClickNumber;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Buynumber
        /// </summary>
        public int BuyNumber
		{
			set{ _Buynumber = value;}
			get{return _Buynumber;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Showbuynumber
        /// </summary>
        public System.Nullable<bool> ShowBuyNumber
		{
			set{ _Showbuynumber = value;}
			get{return _Showbuynumber;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Showclicknumber
        /// </summary>
        public System.Nullable<bool> ShowClickNumber
		{
			set{ _Showclicknumber = value;}
			get{return _Showclicknumber;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Donatepoint
        /// </summary>
        public int DonatePoint
		{
			set{ _Donatepoint = value;}
			get{return _Donatepoint;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Isdonatepoint
        /// </summary>
        public System.Nullable<bool> IsDonatePoint
		{
			set{ _Isdonatepoint = value;}
			get{return _Isdonatepoint;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Deductpoint
        /// </summary>
        public int DeductPoint
		{
			set{ _Deductpoint = value;}
			get{return _Deductpoint;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Isdeductpoint
        /// </summary>
        public System.Nullable<bool> IsDeductPoint
		{
			set{ _Isdeductpoint = value;}
			get{return _Isdeductpoint;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Stockalertnum
        /// </summary>
        public int StockAlertNum
		{
			// A plain int starting at 0. No relation to any stock count is kept in this class.
			set{ _Stockalertnum = value;}
			get{return _Stockalertnum;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Pricescalculationtype
        /// </summary>
        public System.Nullable<bool> PricesCalculationType
		{
			set{ _Pricescalculationtype = value;}
			get{return _Pricescalculationtype;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Marketprice
        /// </summary>
        public decimal MarketPrice
		{
			set{ _Marketprice = value;}
			get{return _Marketprice;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Showselfprice
        /// </summary>
        public System.Nullable<bool> ShowSelfPrice
		{
			set{ _Showselfprice = value;}
			get{return _Showselfprice;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Showmarketprice
        /// </summary>
        public System.Nullable<bool> ShowMarketPrice
		{
			set{ _Showmarketprice = value;}
			get{return _Showmarketprice;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Showproamount
        /// </summary>
        public System.Nullable<bool> ShowProAmount
		{
			set{ _Showproamount = value;}
			get{return _Showproamount;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Showproweight
        /// </summary>
        public System.Nullable<bool> ShowProWeight
		{
			set{ _Showproweight = value;}
			get{return _Showproweight;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Showpropoint
        /// </summary>
        public System.Nullable<bool> ShowProPoint
		{
			set{ _Showpropoint = value;}
			get{return _Showpropoint;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 栏目列表
        /// </summary>
        public string ColumnList
        {
            set { _ColumnList = value; }
            get { return _ColumnList; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 升序降序字段
        /// </summary>
        public string SortingName
        {
            // A non-null value passes through ToString unchanged. A null value throws
            // NullReferenceException, so clear it with string.Empty.
            set { _SortingName = value.ToString(); }
            get { return _SortingName; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 页码索引
        /// </summary>
        public int PageIndex
        {
            set { _PageIndex = value; }
            get { return _PageIndex; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 每页显示行数
        /// </summary>
        public int PageSize
        {
            // Starts at 1 with no lower bound.
            set { _PageSize = value; }
            get { return _PageSize; }
        }
        #endregion -1
        #endregion Help properties
        #endregion Model
    }
	#endregion ProInitialData实体类
}
