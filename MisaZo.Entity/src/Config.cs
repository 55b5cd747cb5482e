/*
 * Holds one site configuration record as plain get/set properties. It covers site identity and
 * keyword text, contact details, statistics and poll snippets, chat lists, display lengths and
 * page sizes stored as short, filter word lists, a decimal point rate, a delivery fee and paging
 * values. No property validates, trims or converts its value, except SortingName, which passes the
 * value through ToString. Each of the three constructors seeds at most one field, the site name or
 * the language, and leaves the rest at their initialisers. Most strings start empty, but the site
 * name starts null.
 */
using System;
namespace MisaZo.Entity
{
	#region Config实体类
	/// <summary>
	/// Config实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class Config
    {
        #region Model
        /// <summary>
        /// This is the only string field here without an initialiser. siteName reads null after the
        /// parameterless or language constructor, so callers must null-check it before using string
        /// methods.
        /// </summary>
        private string _siteName;
        private string _title = string.Empty;
        private string _keywords = string.Empty;
        private string _description = string.Empty;
        private string _Sitedomain = string.Empty;
        private string _Address = string.Empty;
        private string _Postcode = string.Empty;
        private string _Contact = string.Empty;
        private string _Onlinechat = string.Empty;
        private string _companyname = string.Empty;
        private string _Tell = string.Empty;
        private string _Fax = string.Empty;
        private string _Email = string.Empty;
        private string _Cellphone = string.Empty;
        private string _Logo = string.Empty;
        private string _Urliconpicpath = string.Empty;
        private string _Innerstatisticnum = string.Empty;
        private string _Outerstatisticcode = string.Empty;
        private string _Notice = string.Empty;
        private string _Clientcopyright = string.Empty;
        private string _Sitepollcode = string.Empty;
        private string _Qqlist = string.Empty;
        private string _Msnlist = string.Empty;
        /// <summary>
        /// The short fields hold lengths and counts and default to 0. They cannot hold values above
        /// 32767, and narrowing an int into them needs an explicit cast, which wraps in unchecked
        /// code or throws OverflowException in checked code.
        /// </summary>
        private short _Pronamelength;
        private short _Categorynamelength;
        private short _Propagesize;
        private short _Prorownum;
        private short _Catpagesize;
        private short _Catrownum;
        private string _Defaultuilanguage = string.Empty;
        private short _Messagebottomcharnum;
        private string _Messagefilteringwords = string.Empty;
        private short _Commentbottomcharnum;
        private string _Commentfilteringwords = string.Empty;
        private short _Showingnewsnum;
        /// <summary>
        /// A decimal keeps base-10 fractions exact, so a rate such as 0.01 is stored without binary
        /// rounding.
        /// </summary>
        private decimal _Equalrmbvalperpoint;
        private short _NewsTitleNum;
        private short _BrandNameLength;
        private string _languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private string _RegistrationAgreement=string.Empty;
        /// <summary>
        /// These start at 1, unlike every other numeric field in this class, which starts at 0.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageSize = 1;
         public Config()
		{}


         /// <summary>
         /// Seeds only siteName. For example, new Config("x") has siteName "x", an empty Languages
         /// and PageIndex 1.
         /// </summary>
         public Config(string siteName)
         {
             _siteName = siteName;
         }

        /// <summary>
        /// Seeds the field behind Languages. siteName stays null, and every other field keeps its
        /// initialiser.
        /// </summary>
        public Config(string language, Object o)
        {
            _languages = language;
        }
        #region Help properties
        /// <summary>
        /// Like the other length settings, BrandNameLength and NewsTitleNum are short and start at
        /// 0.
        /// </summary>
        public short  BrandNameLength
        {
            set { this._BrandNameLength = value; }
            get { return this._BrandNameLength; }
        }
        public short NewsTitleNum
        {
            set { this._NewsTitleNum = value; }
            get { return this._NewsTitleNum; }
        }
        public string Languages
        {
            set { this._languages = value; }
            get { return this._languages; }
        }
        #region -1
        /// <summary>
        ///siteName
        /// </summary>
        public string siteName
		{
			set{ _siteName = value;}
			get{return _siteName;}
		}
        #endregion -1
        #region -1
		/// <summary>
        /// title
		/// </summary>
		public string title
		{
			set{ _title = value;}
			get{return _title;}
		}
        #endregion -1
        #region -1
		/// <summary>
        /// keywords
		/// </summary>
		public string keywords
		{
			set{ _keywords = value;}
			get{return _keywords;}
		}
        #endregion -1
        #region -1
		/// <summary>
        /// description
		/// </summary>
		public string description
		{
			set{ _description = value;}
			get{return _description;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Sitedomain
        /// </summary>
        public string SiteDomain
        {
            set { _Sitedomain = value; }
            get { return _Sitedomain; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Address
        /// </summary>
        public string Address
		{
			set{ _Address = value;}
			get{return _Address;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Postcode
        /// </summary>
        public string Postcode
		{
			set{ _Postcode = value;}
			get{return _Postcode;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Contact
        /// </summary>
        public string Contact
		{
			set{ _Contact = value;}
			get{return _Contact;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Onlinechat
        /// </summary>
        public string OnlineChat
		{
			set{ _Onlinechat = value;}
			get{return _Onlinechat;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// companyname
        /// </summary>
        public string companyName
		{
			set{ _companyname = value;}
			get{return _companyname;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Tell
        /// </summary>
        public string Tell
		{
			set{ _Tell = value;}
			get{return _Tell;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Fax
        /// </summary>
        public string Fax
		{
			set{ _Fax = value;}
			get{return _Fax;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Email
        /// </summary>
        public string Email
		{
			set{ _Email = value;}
			get{return _Email;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Cellphone
        /// </summary>
        public string CellPhone
		{
			set{ _Cellphone = value;}
			get{return _Cellphone;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Logo
        /// </summary>
        public string Logo
		{
			set{ _Logo = value;}
			get{return _Logo;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Urliconpicpath
        /// </summary>
        public string UrlIconPicPath
		{
			set{ _Urliconpicpath = value;}
			get{return _Urliconpicpath;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Innerstatisticnum
        /// </summary>
        public string InnerStatisticNum
		{
			set{ _Innerstatisticnum = value;}
			get{return _Innerstatisticnum;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Outerstatisticcode
        /// </summary>
        public string OuterStatisticCode
		{
			set{ _Outerstatisticcode = value;}
			get{return _Outerstatisticcode;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Notice
        /// </summary>
        public string Notice
		{
			set{ _Notice = value;}
			get{return _Notice;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Clientcopyright
        /// </summary>
        public string ClientCopyRight
		{
			set{ _Clientcopyright = value;}
			get{return _Clientcopyright;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Sitepollcode
        /// </summary>
        public string SitePollCode
		{
			set{ _Sitepollcode = value;}
			get{return _Sitepollcode;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Qqlist
        /// </summary>
        public string QQList
		{
			// Each chat list is one string, and any entries inside it are not parsed in this
			// class.
			set{ _Qqlist = value;}
			get{return _Qqlist;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Msnlist
        /// </summary>
        public string MSNList
		{
			set{ _Msnlist = value;}
			get{return _Msnlist;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 产品名字长度
        /// </summary>
        public short ProNameLength
		{
			set{ _Pronamelength = value;}
			get{return _Pronamelength;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 产品类目名称长度
        /// </summary>
        public short CategoryNameLength
		{
			set{ _Categorynamelength = value;}
			get{return _Categorynamelength;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 产品列表页每页数量
        /// </summary>
        public short ProPageSize
		{
			// ProPageSize and ProRowNum are independent. For example, 12 and 5 are both accepted
			// even though 12 is not a multiple of 5.
			set{ _Propagesize = value;}
			get{return _Propagesize;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 产品列表页每行数量
        /// </summary>
        public short ProRowNum
		{
			set{ _Prorownum = value;}
			get{return _Prorownum;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 产品分类列表页每页数量
        /// </summary>
        public short CatPageSize
		{
			set{ _Catpagesize = value;}
			get{return _Catpagesize;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 产品分类列表页每行数量
        /// </summary>
        public short CatRowNum
		{
			set{ _Catrownum = value;}
			get{return _Catrownum;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Defaultuilanguage
        /// </summary>
        public string DefaultUILanguage
		{
			// DefaultUILanguage is a separate field from Languages, and nothing here relates the
			// two.
			set{ _Defaultuilanguage = value;}
			get{return _Defaultuilanguage;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Messagebottomcharnum
        /// </summary>
        public short MessageBottomCharNum
		{
			set{ _Messagebottomcharnum = value;}
			get{return _Messagebottomcharnum;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Messagefilteringwords
        /// </summary>
        public string MessageFilteringWords
		{
			// The filter words are kept as one unparsed string. This class does no matching
			// against them.
			set{ _Messagefilteringwords = value;}
			get{return _Messagefilteringwords;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Commentbottomcharnum
        /// </summary>
        public short CommentBottomCharNum
		{
			set{ _Commentbottomcharnum = value;}
			get{return _Commentbottomcharnum;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Commentfilteringwords
        /// </summary>
        public string CommentFilteringWords
		{
			set{ _Commentfilteringwords = value;}
			get{return _Commentfilteringwords;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 显示新闻条数
        /// </summary>
        public short ShowingNewsNum
		{
			set{ _Showingnewsnum = value;}
			get{return _Showingnewsnum;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 每1元人民币价格对应的积分数
        /// </summary>
        public decimal EqualRMBValPerPoint
		{
			// Stored as given, with no sign or range check, so 0 or a negative rate is accepted.
			set{ _Equalrmbvalperpoint = value;}
			get{return _Equalrmbvalperpoint;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 栏目列表
        /// </summary>
        public string ColumnList
		{
			set{ _ColumnList = value;}
			get{return _ColumnList;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 注册协议
        /// </summary>
        public string RegistrationAgreement
        {
            set { _RegistrationAgreement = value; }
            get { return _RegistrationAgreement; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 升序降序字段
        /// </summary>
        public string SortingName
        {
            // ToString on a string returns the same text. A null value throws
            // NullReferenceException here, so clear the sort with string.Empty rather than null.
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
            // No check against 0 is made. Code that divides a row count by PageSize must guard
            // against 0 itself.
            set { _PageSize = value; }
            get { return _PageSize; }
        }
        #endregion -1
        #endregion Help properties
        #endregion Model
        /// <summary>
        /// Follows the same plain field-and-property pattern as the rest of the class and starts at
        /// 0.
        /// </summary>
        private decimal _DeliveryFee;
        public decimal DeliveryFee
        {
            get { return _DeliveryFee; }
            set { _DeliveryFee = value; }
        }
        /// <summary>
        /// Starts empty like the other filter lists and is not parsed here.
        /// </summary>
        private string _InquiryFilterWords = string.Empty;
        public string InquiryFilterWords
        {
            get { return _InquiryFilterWords; }
            set { _InquiryFilterWords = value; }
        }
    }
	#endregion Config实体类
}
