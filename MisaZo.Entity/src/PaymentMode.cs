using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 付款方式属性
	/// </summary>
	public class PaymentMode
	{
        int _AutoId;					//自动编号
        string _Paymentmodename = System.String.Empty;			//支付方式名称
        int _Sortingvalue;						//排序值
        string _Paymentmodedetails = System.String.Empty;		//支付方式描述
        string _Backremarks = System.String.Empty;				//后台备注
        DateTime _Addingtime;					//添加时间
        DateTime _Alteringtime;					//更新时间
        /// <summary>
        /// This is nullable: null means the enabled state was not given, which is not the same as
        /// disabled.
        /// </summary>
        Boolean? _Isopen;						//是否启用
        string _languages = System.String.Empty;				//语言版本
        /// <summary>
        /// The account, payee, bank and logo fields hold the details for RMB bank transfer. They
        /// stay empty strings for other payment modes.
        /// </summary>
        string _AccountId = System.String.Empty;					//人民币汇款 账户ID
        string _Payee = System.String.Empty;						//人民币汇款 收款人
        string _BankName = System.String.Empty;				//人民币汇款 银行名称
        string _BankLogo = System.String.Empty;					//人民币汇款 银行 LOGO

        string _SmallBankLogo = System.String.Empty;				//人民币汇款 银行小 LOGO
		
		//用于数据库查询的属性
		string _ColumnList = System.String.Empty;//要获取的数据
		string _SortingName = System.String.Empty;//排序字段
		/// <summary>
		/// Querying defaults to page 1 with one row per page until the caller changes it.
		/// </summary>
		int _PageIndex = 1;//	
		int _PageSize = 1;//

        public PaymentMode()
		{

		}

        /// <summary>
        /// This only sets the id; all other fields keep their defaults.
        /// </summary>
        public PaymentMode(int AutoId)
		{
			this._AutoId=AutoId;
		}
		/// <summary>
		/// 人民币汇款 银行小 LOGO
		/// </summary>
        public string SmallBankLogo
		{
			get{return _SmallBankLogo;}
			set{_SmallBankLogo=value;}
		}
		/// <summary>
		/// 获取或设置人民币汇款 账户ID
		/// </summary>
        public string AccountId
		{
			get{return _AccountId;}
			set{_AccountId=value;}
		}
		/// <summary>
		/// 获取或设置人民币汇款 收款人
		/// </summary>
        public string Payee
		{
			get{return _Payee;}
			set{_Payee=value;}
		}
		/// <summary>
		/// 获取或设置人民币汇款 银行名称
		/// </summary>
        public string BankName
		{
			get{return _BankName;}
			set{_BankName=value;}
		}
		/// <summary>
		/// 获取或设置人民币汇款 银行 LOGO
		/// </summary>
        public string BankLogo
		{
			get{return _BankLogo;}
			set{_BankLogo=value;}
		}
		/// <summary>
		/// 获取或设置语言版本
		/// </summary>
        public string Languages
		{
			get{return _languages;}
			set{_languages=value;}
		}
		/// <summary>
		/// 获取或设置自动编号
		/// </summary>
		public int AutoId
		{
			get{return _AutoId;}
			set{_AutoId=value;}
		}
		/// <summary>
		/// 获取或设置支付方式名称
		/// </summary>
        public string PaymentModeName
		{
			get{return _Paymentmodename;}
			set{_Paymentmodename=value;}
		}
		/// <summary>
		/// 获取或设置排序值
		/// </summary>
		public int SortingValue
		{
			get{return _Sortingvalue;}
			set{_Sortingvalue=value;}
		}
		/// <summary>
		/// 获取或设置支付方式描述
		/// </summary>
        public string PaymentModeDetails
		{
			get{return _Paymentmodedetails;}
			set{_Paymentmodedetails=value;}
		}
		/// <summary>
		/// 获取或设置后台备注
		/// </summary>
        public string BackRemarks
		{
			get{return _Backremarks;}
			set{_Backremarks=value;}
		}
		/// <summary>
		/// 获取或设置添加时间
		/// </summary>
		public DateTime AddingTime
		{
			get{return _Addingtime;}
			set{_Addingtime=value;}
		}
		/// <summary>
		/// 获取或设置更新时间
		/// </summary>
		public DateTime AlteringTime
		{
			get{return _Alteringtime;}
			set{_Alteringtime=value;}
		}
		/// <summary>
		/// 获取或设置是否启用
		/// </summary>
		public bool? IsOpen
		{
			get{return _Isopen;}
			set{_Isopen=value;}
		}
		//--------------------------
		/// <summary>
		/// 获取或设置数据列表
		/// </summary>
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
		/// <summary>
		/// 获取或设置排序字段
		/// </summary>
		public string SortingName
		{
			get
			{
				return _SortingName;
			}
			set
			{
				// A null value throws NullReferenceException at ToString instead of being stored.
				_SortingName =value.ToString();
			}
		}
		/// <summary>
		/// 获取或设置页数索引
		/// </summary>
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
		/// <summary>
		/// 获取或设置单页记录数目
		/// </summary>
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
		
	}
}
