/*
 * Records one member spending entry: member id, order id, amount, time and language, each behind a
 * pass-through property with no checks. Paging, sort and column-list settings ride on the same
 * object for list queries. The int constructor pre-fills only AutoId.
 */
using System;

namespace MisaZo.Entity
{
    /// <summary>
    /// 会员消费记录管理
    /// </summary>
    public class ConsumeRecord
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ConsumeRecord() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public ConsumeRecord(int AutoId)
        {
            this._AutoId = AutoId;
        }

        private int _AutoId;
        private string _Memberid = string.Empty;//会员编号
        private string _Orderid = string.Empty;//订单号
        /// <summary>
        /// Decimal keeps amounts exact; the setter accepts any value, including zero or negative
        /// amounts.
        /// </summary>
        private decimal _Consumesum;//消费金额 
        /// <summary>
        /// Starts at DateTime.MinValue until assigned; it is not stamped at construction.
        /// </summary>
        private DateTime _Occuringtime;//发生时间
        /// <summary>
        /// Defaults to string.Empty; the setter stores whatever string it is given, null included.
        /// </summary>
        private string _languages = string.Empty;//语种

        /// <summary>
        /// 语种
        /// </summary>
        public string Languages
        {
            set { this._languages = value; }
            get { return this._languages; }
        }
        /// <summary>
        /// 自动编号
        /// </summary>
        public int AutoId
        {
            set { this._AutoId = value; }
            get { return this._AutoId; }
        }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberId
        {
            set { this._Memberid = value; }
            get { return this._Memberid; }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId
        {
            set { this._Orderid = value; }
            get { return this._Orderid; }
        }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal ConsumeSum
        {
            set { this._Consumesum = value; }
            get { return this._Consumesum; }
        }
        /// <summary>
        /// 发生时间
        /// </summary>
        public DateTime OccuringTime
        {
            set { this._Occuringtime = value; }
            get { return this._Occuringtime; }
        }

        #region 扩展属性

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        private int _PageSize = 1;

        /// <summary>
        /// 列表所要显示的列 
        /// </summary>
        public string ColumList
        {
            // Exposed as ColumList, not ColumnList as on the sibling records, so code that sets it
            // by property name must use this spelling.
            set { _ColumnList = value; }
            get { return this._ColumnList; }
        }
        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortingName
        {
            // Assigning null throws NullReferenceException from ToString rather than storing null.
            set { this._SortingName = value.ToString(); }
            get { return this._SortingName; }
        }
        /// <summary>
        /// 分页当前页码
        /// </summary>
        public int PageIndex
        {
            // Defaults to 1 with no lower bound enforced; the same holds for PageSize below.
            set { this._PageIndex = value; }
            get { return this._PageIndex; }
        }
        /// <summary>
        /// 分页每页条数
        /// </summary>
        public int PageSize
        {
            set { this._PageSize = value; }
            get { return this._PageSize; }
        }
        #endregion
    }
}
