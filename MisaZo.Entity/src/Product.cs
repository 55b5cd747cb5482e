/*
 * Holds a full product record: codes and names, category, brand and supplier ids, stock and unit,
 * cost, market and sale prices, discount, points spent and awarded, a special-price window,
 * descriptive text, a set of nullable flags, picture paths, a custom attribute, counters, related
 * items, timestamps and remarks. Each property reads and writes its own field without checks, so
 * prices, stock and dates are never reconciled with each other. The class is marked
 * [Serializable], so runtime serialization writes every instance field, including the query fields
 * (ColumnList, SortingName, PageIndex, PageSize) and the search bounds, not only the product data.
 */
using System;


namespace MisaZo.Entity
{
    ///<summary>


    ///商品实体类


    ///</summary>
    [Serializable]
    public class Product
    {
        private int _AutoId;
        private string _Procode = string.Empty;
        private string _Proname = string.Empty;
        /// <summary>
        /// Explicitly set to 0, the same as the int default, so an unassigned product has category
        /// id 0.
        /// </summary>
        private int _Parentid = 0;
        /// <summary>
        /// Brand and supplier ids default to 0 when not assigned.
        /// </summary>
        private int _BrandId;
        private int _Providerid;
        /// <summary>
        /// Decimal, so stock may be fractional, and nothing stops it from going below zero.
        /// </summary>
        private decimal _Stocknumber;
        private string _Unit = string.Empty;
        /// <summary>
        /// The three price fields start at 0 and are independent: no setter compares the sale price
        /// with the market or cost price.
        /// </summary>
        private decimal _Costprice;
        private decimal _Marketprice;
        private decimal _Specialprice;
        /// <summary>
        /// Stored as given; the class does not apply it to any price.
        /// </summary>
        private decimal _Discount;
        /// <summary>
        /// Both points fields are ints that default to 0 and accept any value.
        /// </summary>
        private int _Pointscost;
        private int _Pointsdonation;
        /// <summary>
        /// One string; any separator convention between keywords is left to the code that fills and
        /// reads it.
        /// </summary>
        private string _Keywords = string.Empty;
        /// <summary>
        /// Both special-price dates default to DateTime.MinValue, and the class neither requires
        /// begin before end nor ties them to IsSpecial.
        /// </summary>
        private DateTime _Specialbegintime;
        private DateTime _Specialendtime;
        private string _Description = string.Empty;
        /// <summary>
        /// Each of these bool? flags starts null, giving three states: true, false and not set.
        /// </summary>
        private bool? _Isvirtual;
        private bool? _Isnew;
        private bool? _Isrecommended;
        private bool? _Ishot;
        private bool? _Isspecial;
        private bool? _Isrolling;
        private bool? _Ispublished;
        /// <summary>
        /// Two separate paths, so setting one does not fill in the other.
        /// </summary>
        private string _Bigpicpath = string.Empty;
        private string _Smallpicpath = string.Empty;
        /// <summary>
        /// A free-form string whose content the class never parses.
        /// </summary>
        private string _Costomattribute = string.Empty;
        private int _Sortingvalue;
        /// <summary>
        /// The view counter starts at 0 and changes only through its setter.
        /// </summary>
        private int _Clicknum;
        /// <summary>
        /// Decimal like StockNumber, so sales can be fractional, and setting it does not reduce
        /// StockNumber.
        /// </summary>
        private decimal _Sellnum;
        /// <summary>
        /// A string whose format is not parsed or validated here.
        /// </summary>
        private string _Browserights = string.Empty;
        /// <summary>
        /// Held as one string rather than a list of ids, so splitting it is left to whoever reads
        /// it.
        /// </summary>
        private string _Relatingproducts = string.Empty;
        private DateTime _Addingtime;
        private DateTime _Alteringtime;
        private string _Remarks = string.Empty;
        /// <summary>
        /// Nullable like the flags above and null until assigned.
        /// </summary>
        private bool? _Indefaultpage;
        /// <summary>
        /// A nullable flag like the others, null until set; nothing in the class reads it.
        /// </summary>
        private bool? _IsAsc;
        /// <summary>
        /// Initialised to false, so a new product reports IsGift as false rather than null, unlike
        /// the other flags.
        /// </summary>
        private bool? _IsGift = false;
        /// <summary>
        /// Decimal with a default of 0; the class fixes no unit for it.
        /// </summary>
        private decimal _Weight;
        private string _languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Paging fields start at 1 and accept any int.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageSize = 1;
        public Product() { }
        /// <summary>
        /// Sets only the id; every other field keeps its initializer or default.
        /// </summary>
        public Product(int AutoId) { _AutoId = AutoId; }
        /// <summary>
        /// 重量
        /// </summary>
        public decimal Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }

        public bool? IsAsc
        {
            get { return _IsAsc; }
            set { _IsAsc = value; }
        }
        public bool? IsGift
        {
            get { return _IsGift; }
            set { _IsGift = value; }
        }
        public string Languages
        {
            set { _languages = value; }
            get { return _languages; }
        }


        #region model
        public int AutoId
        {
            set { _AutoId = value; }
            get { return _AutoId; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string ProCode
        {
            set { _Procode = value; }
            get { return _Procode; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProName
        {
            set { _Proname = value; }
            get { return _Proname; }
        }
        /// <summary>
        /// 所属分类编号
        /// </summary>
        public int ParentId
        {
            set { _Parentid = value; }
            get { return _Parentid; }
        }
        /// <summary>
        /// 商品品牌
        /// </summary>
        public int BrandId
        {
            set { _BrandId = value; }
            get { return _BrandId; }
        }
        /// <summary>
        /// 供应商ID
        /// </summary>
        public int ProviderId
        {
            set { _Providerid = value; }
            get { return _Providerid; }
        }
        /// <summary>
        /// 库存量
        /// </summary>
        public decimal StockNumber
        {
            set { _Stocknumber = value; }
            get { return _Stocknumber; }
        }
        /// <summary>
        /// 计量单位
        /// </summary>
        public string Unit
        {
            set { _Unit = value; }
            get { return _Unit; }
        }
        /// <summary>
        /// 成本价格
        /// </summary>
        public decimal CostPrice
        {
            set { _Costprice = value; }
            get { return _Costprice; }
        }
        /// <summary>
        /// 市场价格
        /// </summary>
        public decimal MarketPrice
        {
            set { _Marketprice = value; }
            get { return _Marketprice; }
        }
        /// <summary>
        /// 本店售价
        /// </summary>
        public decimal SpecialPrice
        {
            set { _Specialprice = value; }
            get { return _Specialprice; }
        }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal Discount
        {
            set { _Discount = value; }
            get { return _Discount; }
        }
        /// <summary>
        /// 积分消费额度
        /// </summary>
        public int PointsCost
        {
            set { _Pointscost = value; }
            get { return _Pointscost; }
        }
        /// <summary>
        /// 积分赠送额度
        /// </summary>
        public int PointsDonation
        {
            set { _Pointsdonation = value; }
            get { return _Pointsdonation; }
        }
        /// <summary>
        /// 关键字
        /// </summary>
        public string KeyWords
        {
            set { _Keywords = value; }
            get { return _Keywords; }
        }
        /// <summary>
        /// 特价开始时间
        /// </summary>
        public DateTime SpecialBeginTime
        {
            set { _Specialbegintime = value; }
            get { return _Specialbegintime; }
        }
        /// <summary>
        /// 特价结束时间
        /// </summary>
        public DateTime SpecialEndTime
        {
            set { _Specialendtime = value; }
            get { return _Specialendtime; }
        }
        /// <summary>
        /// 商品描述
        /// </summary>
        public string Description
        {
            set { _Description = value; }
            get { return _Description; }
        }
        /// <summary>
        /// 是否为虚拟商品
        /// </summary>
        public bool? IsVirtual
        {
            set { _Isvirtual = value; }
            get { return _Isvirtual; }
        }
        /// <summary>
        /// 是否为新品
        /// </summary>
        public bool? IsNew
        {
            set { _Isnew = value; }
            get { return _Isnew; }
        }
        /// <summary>
        /// 是否为推荐
        /// </summary>
        public bool? IsRecommended
        {
            set { _Isrecommended = value; }
            get { return _Isrecommended; }
        }
        /// <summary>
        /// 是否为热门商品
        /// </summary>
        public bool? IsHot
        {
            set { _Ishot = value; }
            get { return _Ishot; }
        }
        /// <summary>
        /// 是否为特价商品
        /// </summary>
        public bool? IsSpecial
        {
            set { _Isspecial = value; }
            get { return _Isspecial; }
        }
        /// <summary>
        /// 是否为轮播商品
        /// </summary>
        public bool? IsRolling
        {
            set { _Isrolling = value; }
            get { return _Isrolling; }
        }
        /// <summary>
        /// 是否为上架商品 1为上架 0为下架
        /// </summary>
        public bool? IsPublished
        {
            set { _Ispublished = value; }
            get { return _Ispublished; }
        }
        /// <summary>
        /// 原图路径
        /// </summary>
        public string BigPicPath
        {
            set { _Bigpicpath = value; }
            get { return _Bigpicpath; }
        }
        /// <summary>
        /// 缩图路径
        /// </summary>
        public string SmallPicPath
        {
            set { _Smallpicpath = value; }
            get { return _Smallpicpath; }
        }
        /// <summary>
        /// 自定义属性
        /// </summary>
        public string CostomAttribute
        {
            set { _Costomattribute = value; }
            get { return _Costomattribute; }
        }
        /// <summary>
        /// 商品排序
        /// </summary>
        public int SortingValue
        {
            set { _Sortingvalue = value; }
            get { return _Sortingvalue; }
        }
        /// <summary>
        /// 商品浏览次数
        /// </summary>
        public int ClickNum
        {
            set { _Clicknum = value; }
            get { return _Clicknum; }
        }
        /// <summary>
        /// 商品销售量
        /// </summary>
        public decimal SellNum
        {
            set { _Sellnum = value; }
            get { return _Sellnum; }
        }
        /// <summary>
        /// 商品浏览权限
        /// </summary>
        public string BrowseRights
        {
            set { _Browserights = value; }
            get { return _Browserights; }
        }
        /// <summary>
        /// 相关商品
        /// </summary>
        public string RelatingProducts
        {
            set { _Relatingproducts = value; }
            get { return _Relatingproducts; }
        }
        /// <summary>
        /// 添加日期
        /// </summary>
        public DateTime AddingTime
        {
            set { _Addingtime = value; }
            get { return _Addingtime; }
        }
        /// <summary>
        /// 编辑日期
        /// </summary>
        public DateTime AlteringTime
        {
            set { _Alteringtime = value; }
            get { return _Alteringtime; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            set { _Remarks = value; }
            get { return _Remarks; }
        }
        /// <summary>
        /// 是否默认首页
        /// </summary>
        public bool? InDefaultPage
        {
            set { _Indefaultpage = value; }
            get { return _Indefaultpage; }
        }

        public string ColumnList
        {
            get { return _ColumnList; }
            set { _ColumnList = value; }
        }


        public string SortingName
        {
            get { return _SortingName; }
            // ToString returns the same string for non-null input and throws
            // NullReferenceException for null, so this is the only string setter in the class that
            // rejects null.
            set { _SortingName = value.ToString(); }
        }


        public int PageIndex
        {
            get { return _PageIndex; }
            set { _PageIndex = value; }
        }


        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        #endregion model
        /// <summary>
        /// Has no initializer, so it reads null on a new instance, unlike the string.Empty fields
        /// above.
        /// </summary>
        private string _OperatorAccount;
        public string OperatorAccount
        {
            get { return _OperatorAccount; }
            set { _OperatorAccount = value; }
        }
        /// <summary>
        /// These nullable bounds are null when no search range is given; they are separate from
        /// AddingTime and AlteringTime and are not checked against each other.
        /// </summary>
        private DateTime? _SearchBeginTime;
        public DateTime? SearchBeginTime
        {
            get { return _SearchBeginTime; }
            set { _SearchBeginTime = value; }
        }
        private DateTime? _SearchEndTime;
        public DateTime? SearchEndTime
        {
            get { return _SearchEndTime; }
            set { _SearchEndTime = value; }
        }
    }
}
