/*
 * Holds one membership rank: its name, the spending and points thresholds, a discount rate, a
 * rights list, a sort value, timestamps and remarks, with language and query-paging fields. Every
 * member stores its value as given, and the class keeps no rule linking thresholds, discount and
 * rank order.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// MemberRank:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class MemberRank
	{
		public MemberRank()
		{}
        public MemberRank(int AutoId) { _AutoId = AutoId; }
		#region Model
		private int _AutoId;
		private string _Rankname="";
		/// <summary>
		/// Decimal with a default of 0; no minimum is enforced.
		/// </summary>
		private decimal _Needconsumingmoney;
		/// <summary>
		/// Stored without range checks, so the class does not fix whether the rate is a fraction or
		/// a percentage.
		/// </summary>
		private decimal _Discount;
		private DateTime _Addingtime;
		private DateTime _Alteringtime;
		private int _Sortingvalue;
		/// <summary>
		/// A single string; its format is left to the code that fills and reads it.
		/// </summary>
		private string _Rightslist="";
		private string _Remarks="";

		private string _languages = string.Empty;
        /// <summary>
        /// An auto-property with no initializer, so it starts at 0 and is independent of
        /// NeedConsumingMoney.
        /// </summary>
        public int NeedPointsNum { get; set; } 
		public string Languages 
		{
			set{ _languages=value;}
			get{return _languages;}
		}
		public int AutoId
		{
			set{ _AutoId=value;}
			get{return _AutoId;}
		}
		/// <summary>
		/// 等级名称
		/// </summary>
		public string RankName
		{
			set{ _Rankname=value;}
			get{return _Rankname;}
		}
		/// <summary>
		/// 升级所需消费金额
		/// </summary>
		public decimal NeedConsumingMoney
		{
			set{ _Needconsumingmoney=value;}
			get{return _Needconsumingmoney;}
		}
		/// <summary>
		/// 折扣率
		/// </summary>
		public decimal Discount
		{
			set{ _Discount=value;}
			get{return _Discount;}
		}
		/// <summary>
		/// 权利列表
		/// </summary>
		public string RightsList
		{
			set{ _Rightslist=value;}
			get{return _Rightslist;}
		}
		/// <summary>
		/// 添加日期
		/// </summary>
		public DateTime AddingTime
		{
			set{ _Addingtime=value;}
			get{return _Addingtime;}
		}
		/// <summary>
		/// 编辑时间
		/// </summary>
		public DateTime AlteringTime
		{
			set{ _Alteringtime=value;}
			get{return _Alteringtime;}
		}
		/// <summary>
		/// 排序值
		/// </summary>
		public int SortingValue
		{
			set{ _Sortingvalue=value;}
			get{return _Sortingvalue;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remarks
		{
			set{ _Remarks=value;}
			get{return _Remarks;}
		}

        private string _ColumnList = string.Empty;
        public string ColumnList
        {
            get { return _ColumnList; }
            set { _ColumnList = value; }
        }
        private string _SortingName = string.Empty;
        public string SortingName
        {
            get { return _SortingName; }
            // Throws NullReferenceException when assigned null, because ToString is called on the
            // value.
            set { _SortingName = value.ToString(); }
        }
        private int _PageIndex = 1;
        public int PageIndex
        {
            get { return _PageIndex; }
            set { _PageIndex = value; }
        }

        /// <summary>
        /// Starts at 1 like PageIndex; both accept zero or negative values unchanged.
        /// </summary>
        private int _PageSize = 1;
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
		#endregion Model

	}
}
