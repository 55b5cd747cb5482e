using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 运送方式属性
	/// </summary>
	public class DeliveryMode
	{
        int _AutoId;					//自动编号
        string _Deliverymodename = System.String.Empty;		//运送方式名称
        int _Sortingvalue;				//排序值
        string _Description = System.String.Empty;				//描述
        string _Backremarks = System.String.Empty;				//后台备注
        DateTime _Addingtime;				//添加时间
        DateTime _Alteringtime;				//更新时间
        string _Availableareas = System.String.Empty;			//可用地区
        /// <summary>
        /// Nullable: null means the enabled state was not given, which is distinct from false.
        /// </summary>
        Boolean? _Isopen;					//是否启用
        string _Deliverypic = System.String.Empty;				//图片路径
        /// <summary>
        /// StartingWeight and DefaultFee set the base charge. PlusFeeWeight and DefaultPlusFee set
        /// the step charge beyond it. All four start at 0 until set.
        /// </summary>
        decimal _StartingWeight;			//起始重量
        decimal _PlusFeeWeight;			//续增重量
        decimal _DefaultFee;				//默认运费
        decimal _DefaultPlusFee;			//默认续费费用
        /// <summary>
        /// Orders reaching this total are meant to ship free. At the default of 0, any total
        /// reaches it.
        /// </summary>
        decimal _NoChargeConsumingNum;	//免运费的订单消费总额
        string _languages = System.String.Empty; //语言版本
        /// <summary>
        /// Per-area fee settings kept as one string; this class does not parse them.
        /// </summary>
        string _AreaChargeConfig = System.String.Empty;       //地区运费设置

		//用于数据库查询的属性
		string _ColumnList = System.String.Empty;//要获取的数据
		string _SortingName = System.String.Empty;//排序字段
		int _PageIndex = 1;//	
		/// <summary>
		/// Querying defaults to page 1 with one row per page.
		/// </summary>
		int _PageSize = 1;//

        public DeliveryMode()
		{

		}

        /// <summary>
        /// This only sets the id; the other fields keep their defaults.
        /// </summary>
        public DeliveryMode(int AutoId)
		{
			this._AutoId=AutoId;
		}
		/// <summary>
		/// 免运费的订单消费总额
		/// </summary>
		public decimal NoChargeConsumingNum
		{
			get{return _NoChargeConsumingNum;}
			set{_NoChargeConsumingNum=value;}
		}
		/// <summary>
		/// 获取或设置地区运费设置
		/// </summary>
        public string AreaChargeConfig
		{
			get{return _AreaChargeConfig;}
			set{_AreaChargeConfig=value;}
		}
		/// <summary>
		/// 获取或设置默认续费费用
		/// </summary>
		public decimal DefaultPlusFee
		{
			get{return _DefaultPlusFee;}
			set{_DefaultPlusFee=value;}
		}
		/// <summary>
		/// 获取或设置默认运费
		/// </summary>
		public decimal DefaultFee
		{
			get{return _DefaultFee;}
			set{_DefaultFee=value;}
		}
		/// <summary>
		/// 获取或设置续增重量
		/// </summary>
		public decimal PlusFeeWeight
		{
			get{return _PlusFeeWeight;}
			set{_PlusFeeWeight=value;}
		}
		/// <summary>
		/// 获取或设置起始重量
		/// </summary>
		public decimal StartingWeight
		{
			get{return _StartingWeight;}
			set{_StartingWeight=value;}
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
		/// 获取或设置运送方式名称
		/// </summary>
        public string DeliveryModeName
		{
			get{return _Deliverymodename;}
			set{_Deliverymodename=value;}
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
		/// 获取或设置描述
		/// </summary>
        public string Description
		{
			get{return _Description;}
			set{_Description=value;}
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
		/// 获取或设置可用地区
		/// </summary>
        public string AvailableAreas
		{
			get{return _Availableareas;}
			set{_Availableareas=value;}
		}
		/// <summary>
		/// 获取或设置是否启用
		/// </summary>
		public bool? IsOpen
		{
			get{return _Isopen;}
			set{_Isopen=value;}
		}
		/// <summary>
		/// 获取或设置图片路径
		/// </summary>
        public string DeliveryPic
		{
			get{return _Deliverypic;}
			set{_Deliverypic=value;}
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
				// A null sort name throws NullReferenceException at ToString.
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
