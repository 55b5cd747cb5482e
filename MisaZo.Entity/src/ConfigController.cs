using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 环境配置属性
	/// </summary>
	public class ConfigController
	{
        /// <summary>
        /// Shop-wide switches and limits, stored as one object. Apart from the strings, nothing
        /// here has a default, so every bool starts false and every int starts at 0 until loaded.
        /// </summary>
        int _RecommendedPointNum;	//推荐人一次性添加积分数额
        bool _Isrecommendopen;		//开启推荐人一次性添加积分功能
        bool _Ispromotionopen;		//开启推广积分分成管理功能
        /// <summary>
        /// This is the number of yuan needed for one point. At 10, a spend of 50 yuan gives 5
        /// points; 0 here would make any division by it fail.
        /// </summary>
        int _Promotionpointnum;			//推广人设置每多少元换取一个积分
        bool _IsAutoUpdating;	//开启积分服务自动更新积分等级
        bool _Isneedenroll;		//是否要求新会员注册时填写推荐人
        bool _Ismustverify;		//是否强制开通会员前先验证Email
        bool _Isshowshopnotice;	//是否开启商店通知
        bool _Ismagazinesubscribeopen;//开启订阅申请
        bool _Subscribeconfirm;		//订阅申请是否需要人工核实
        bool _Unsubscribeconfirmopen;	//开启退订申请
        /// <summary>
        /// Despite the name, this flag records whether unsubscribe requests need manual checking,
        /// not a kind of unsubscribe.
        /// </summary>
        bool _Unsubscribetype;			//退订申请是否需要人工核实
        bool _Votesystemopen;	//开启调查系统
        bool _Invoiceopen;		//开启发票系统
        /// <summary>
        /// This is a switch for fixed delivery time slots, not a time value.
        /// </summary>
        bool _Receivingtime;	//是否开启收货地址固定时间段
        bool _Couponopen;		//启用优惠卷系统
        bool _Userupgradeopen;	//启用会员升级系统
        bool _Pointconversionopen;	//启用积分兑换系统
        bool _Depositsconversionopen;	//启用预存款转换
        bool _Userpaymentopen;	//开启恶意订单自动关闭设置
        /// <summary>
        /// The limit is in minutes, so 30 means half an hour. It sits alongside UserPaymentOpen in
        /// this class.
        /// </summary>
        int _Userpaymenttime;	//余额支付限制时间分钟
        bool _Uirightclickopen;	//开启界面右键菜单
        bool _Loginmistakelimitsopen;//开启登陆错误限制
        bool _Friendslinkopen;	//开启友情链接
        bool _Transfertoshoppageopen;//开启购物转移到购物页面
        /// <summary>
        /// This caps the number of saved delivery addresses. Its default is 0 when not loaded.
        /// </summary>
        int _Receivingaddceiling;		//收货地址保存数量上限
        /// <summary>
        /// A bool, so only two upgrade modes can be told apart.
        /// </summary>
        bool _Memberupgradepattern;	//会员升级模式
        bool _Commentopen;		//开启商品评论
        bool _Messageleavingopen;	//开启网站留言
        bool _Issiteopen;		//开启网站
        /// <summary>
        /// Holds the text kept for when the site is closed; it stays an empty string until set.
        /// </summary>
        string _Closereason = System.String.Empty;	//网站关闭缘由
        string _languages = System.String.Empty;			//语言版本
		//用于数据库查询的属性
		string _ColumnList = System.String.Empty;//要获取的数据
		string _SortingName = System.String.Empty;//排序字段
		int _PageIndex = 1;//	
		int _PageSize = 1;//

        public ConfigController()
		{

		}

        /// <summary>
        /// Despite its position, this constructor's only argument sets the referral point amount,
        /// not an id.
        /// </summary>
        public ConfigController(int RecommendedPointNum)
		{
			this._RecommendedPointNum=RecommendedPointNum;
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
		/// 获取或设置推荐人一次性添加积分数额
		/// </summary>
		public int RecommendedPointNum
		{
			get{return _RecommendedPointNum;}
			set{_RecommendedPointNum=value;}
		}
		/// <summary>
		/// 获取或设置开启推荐人一次性添加积分功能
		/// </summary>
		public bool IsRecommendOpen
		{
			get{return _Isrecommendopen;}
			set{_Isrecommendopen=value;}
		}
		/// <summary>
		/// 获取或设置开启推广积分分成管理功能
		/// </summary>
		public bool IsPromotionOpen
		{
			get{return _Ispromotionopen;}
			set{_Ispromotionopen=value;}
		}
		/// <summary>
		/// 获取或设置推广人设置每多少元换取一个积分
		/// </summary>
		public int PromotionPointNum
		{
			get{return _Promotionpointnum;}
			set{_Promotionpointnum=value;}
		}
		/// <summary>
		/// 获取或设置开启积分服务自动更新积分等级
		/// </summary>
		public bool IsAutoUpdating
		{
			get{return _IsAutoUpdating;}
			set{_IsAutoUpdating=value;}
		}
		/// <summary>
		/// 获取或设置是否要求新会员注册时填写推荐人
		/// </summary>
		public bool IsNeedEnroll
		{
			get{return _Isneedenroll;}
			set{_Isneedenroll=value;}
		}
		/// <summary>
		/// 获取或设置是否强制开通会员前先验证Email
		/// </summary>
		public bool IsMustVerify
		{
			get{return _Ismustverify;}
			set{_Ismustverify=value;}
		}
		/// <summary>
		/// 获取或设置是否开启商店通知
		/// </summary>
		public bool IsShowShopNotice
		{
			get{return _Isshowshopnotice;}
			set{_Isshowshopnotice=value;}
		}
		/// <summary>
		/// 获取或设置开启订阅申请
		/// </summary>
		public bool IsMagazineSubscribeOpen
		{
			get{return _Ismagazinesubscribeopen;}
			set{_Ismagazinesubscribeopen=value;}
		}
		/// <summary>
		/// 获取或设置订阅申请是否需要人工核实
		/// </summary>
		public bool SubscribeConfirm
		{
			get{return _Subscribeconfirm;}
			set{_Subscribeconfirm=value;}
		}
		/// <summary>
		/// 获取或设置开启退订申请
		/// </summary>
		public bool UnsubscribeConfirmOpen
		{
			get{return _Unsubscribeconfirmopen;}
			set{_Unsubscribeconfirmopen=value;}
		}
		/// <summary>
		/// 获取或设置退订申请是否需要人工核实
		/// </summary>
		public bool UnsubscribeType
		{
			get{return _Unsubscribetype;}
			set{_Unsubscribetype=value;}
		}
		/// <summary>
		/// 获取或设置开启调查系统
		/// </summary>
		public bool VoteSystemOpen
		{
			get{return _Votesystemopen;}
			set{_Votesystemopen=value;}
		}
		/// <summary>
		/// 获取或设置开启发票系统
		/// </summary>
		public bool InvoiceOpen
		{
			get{return _Invoiceopen;}
			set{_Invoiceopen=value;}
		}
		/// <summary>
		/// 获取或设置是否开启收货地址固定时间段
		/// </summary>
		public bool ReceivingTime
		{
			get{return _Receivingtime;}
			set{_Receivingtime=value;}
		}
		/// <summary>
		/// 获取或设置启用优惠卷系统
		/// </summary>
		public bool CouponOpen
		{
			get{return _Couponopen;}
			set{_Couponopen=value;}
		}
		/// <summary>
		/// 获取或设置启用会员升级系统
		/// </summary>
		public bool UserUpgradeOpen
		{
			get{return _Userupgradeopen;}
			set{_Userupgradeopen=value;}
		}
		/// <summary>
		/// 获取或设置启用积分兑换系统
		/// </summary>
		public bool PointConversionOpen
		{
			get{return _Pointconversionopen;}
			set{_Pointconversionopen=value;}
		}
		/// <summary>
		/// 获取或设置启用预存款系统
		/// </summary>
		public bool DepositsConversionOpen
		{
			get{return _Depositsconversionopen;}
			set{_Depositsconversionopen=value;}
		}
		/// <summary>
		/// 获取或设置开启恶意订单自动关闭设置
		/// </summary>
		public bool UserPaymentOpen
		{
			get{return _Userpaymentopen;}
			set{_Userpaymentopen=value;}
		}
		/// <summary>
		/// 获取或设置余额支付限制时间分钟
		/// </summary>
		public int UserPaymentTime
		{
			get{return _Userpaymenttime;}
			set{_Userpaymenttime=value;}
		}
		/// <summary>
		/// 获取或设置开启界面右键菜单
		/// </summary>
		public bool UIRightClickOpen
		{
			get{return _Uirightclickopen;}
			set{_Uirightclickopen=value;}
		}
		/// <summary>
		/// 获取或设置开启登陆错误限制
		/// </summary>
		public bool LoginMistakeLimitsOpen
		{
			get{return _Loginmistakelimitsopen;}
			set{_Loginmistakelimitsopen=value;}
		}
		/// <summary>
		/// 获取或设置开启友情链接
		/// </summary>
		public bool FriendsLinkOpen
		{
			get{return _Friendslinkopen;}
			set{_Friendslinkopen=value;}
		}
		/// <summary>
		/// 获取或设置开启购物转移到购物页面
		/// </summary>
		public bool TransferToShopPageOpen
		{
			get{return _Transfertoshoppageopen;}
			set{_Transfertoshoppageopen=value;}
		}
		/// <summary>
		/// 获取或设置收货地址保存数量上限
		/// </summary>
		public int ReceivingAddCeiling
		{
			get{return _Receivingaddceiling;}
			set{_Receivingaddceiling=value;}
		}
		/// <summary>
		/// 获取或设置会员升级模式
		/// </summary>
		public bool MemberUpgradePattern
		{
			get{return _Memberupgradepattern;}
			set{_Memberupgradepattern=value;}
		}
		/// <summary>
		/// 获取或设置开启商品评论
		/// </summary>
		public bool CommentOpen
		{
			get{return _Commentopen;}
			set{_Commentopen=value;}
		}
		/// <summary>
		/// 获取或设置开启网站留言
		/// </summary>
		public bool MessageLeavingOpen
		{
			get{return _Messageleavingopen;}
			set{_Messageleavingopen=value;}
		}
		/// <summary>
		/// 获取或设置开启网站
		/// </summary>
		public bool IsSiteOpen
		{
			get{return _Issiteopen;}
			set{_Issiteopen=value;}
		}
		/// <summary>
		/// 获取或设置网站关闭原因
		/// </summary>
        public string CloseReason
		{
			get{return _Closereason;}
			set{_Closereason=value;}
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
