using System;

namespace MisaZo.Entity
{
	/// <summary>
	/// 预存款记录属性
	/// </summary>
	public class PayRecord
	{
        int _AutoId;				//自动编号
        /// <summary>
        /// The amount is in the currency named by CurrencyName. ValueInRMB holds the RMB equivalent
        /// separately, so a 100-unit deposit can carry any RMB value the caller sets.
        /// </summary>
        decimal _Depositnum;			//充值金额
        string _Paymodename = System.String.Empty;		//充值方式
        string _Currencyname = System.String.Empty;			//充值币种
        decimal _Valueinrmb;		//人民币折合金额
        string _Memberid = System.String.Empty;			//会员ID
        /// <summary>
        /// Defaults to DateTime.MinValue when not set.
        /// </summary>
        DateTime _Depositingtime;		//充值时间
        string _Backremarks = System.String.Empty;		//后台备注
        string _languages = System.String.Empty;		//语言版本
		//用于数据库查询的属性
		string _ColumnList = System.String.Empty;//要获取的数据
		string _SortingName = System.String.Empty;//排序字段
		int _PageIndex = 1;//	
		/// <summary>
		/// Querying defaults to page 1 with one row per page.
		/// </summary>
		int _PageSize = 1;//

        public PayRecord()
		{

		}

        /// <summary>
        /// This only sets the id; the other fields keep their defaults.
        /// </summary>
        public PayRecord(int AutoId)
		{
			this._AutoId=AutoId;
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
		/// 获取或设置充值方式
		/// </summary>
        public string PayModeName
		{
			get{return _Paymodename;}
			set{_Paymodename=value;}
		}
		/// <summary>
		/// 获取或设置充值金额
		/// </summary>
		public decimal DepositNum
		{
			get{return _Depositnum;}
			set{_Depositnum=value;}
		}
		/// <summary>
		/// 获取或设置充值币种
		/// </summary>
        public string CurrencyName
		{
			get{return _Currencyname;}
			set{_Currencyname=value;}
		}
		/// <summary>
		/// 获取或设置人民币折合金额
		/// </summary>
		public decimal ValueInRMB
		{
			get{return _Valueinrmb;}
			set{_Valueinrmb=value;}
		}
		/// <summary>
		/// 获取或设置会员ID
		/// </summary>
        public string MemberId
		{
			get{return _Memberid;}
			set{_Memberid=value;}
		}
		/// <summary>
		/// 获取或设置充值时间
		/// </summary>
		public DateTime DepositingTime
		{
			get{return _Depositingtime;}
			set{_Depositingtime=value;}
		}
		/// <summary>
		/// 获取或设置后台备注
		/// </summary>
        public string BackRemarks
		{
			get{return _Backremarks;}
			set{_Backremarks=value;}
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
				// A null value throws NullReferenceException at ToString.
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
		
		private bool _IsPlus;
		public bool IsPlus
		{
			set{ _IsPlus = value;}
			get{return _IsPlus;}
		}
	}
}
