/*
 * Describes a promotional message: title, content, published flag, remarks, sort value, language
 * and two timestamps, with column, sort and paging settings for list queries. Each property only
 * reads or writes its field. The published state is a flag on the record, and nothing here sends
 * or schedules a message. The int constructor sets only AutoId.
 */
using System;

namespace MisaZo.Entity
{
    /// <summary>
    /// 促销短信管理实体
    /// </summary>
    public class PromotionMessage
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PromotionMessage() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public PromotionMessage(int AutoId)
        {
            // Only AutoId is filled; IsPublished stays null and SortingValue stays 0.
            this._AutoId = AutoId;
        }

        private int _AutoId;
        private string _Title = string.Empty;//标题
        private string _Content = string.Empty;//内容
        /// <summary>
        /// Timestamps start at DateTime.MinValue and are not updated when Title or Content changes.
        /// </summary>
        private DateTime _Addingtime;//添加时间
        private DateTime _Alteringtime;//修改时间
        /// <summary>
        /// Three-state: null until assigned, distinct from false.
        /// </summary>
        private bool? _Ispublished;//是否已发部
        private string _Remarks = string.Empty;//备注
        /// <summary>
        /// A per-record int sort key, 0 by default; duplicates and negatives are accepted.
        /// </summary>
        private int _Sortingvalue;//排序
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
        /// 标题
        /// </summary>
        public string Title
        {
            set { this._Title = value; }
            get { return this._Title; }
        }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            set { this._Content = value; }
            get { return this._Content; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddingTime
        {
            set { this._Addingtime = value; }
            get { return this._Addingtime; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime AlteringTime
        {
            set { this._Alteringtime = value; }
            get { return this._Alteringtime; }
        }
        /// <summary>
        /// 是否已发部
        /// </summary>
        public bool? IsPublished
        {
            set { this._Ispublished = value; }
            get { return this._Ispublished; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            set { this._Remarks = value; }
            get { return this._Remarks; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int SortingValue
        {
            set { this._Sortingvalue = value; }
            get { return this._Sortingvalue; }
        }

        #region 扩展属性

        private string _ColumnList = string.Empty;
        /// <summary>
        /// Separate from SortingValue: this holds a sort field name for list queries, while
        /// SortingValue is a number stored on the record, and setting one does not affect the
        /// other.
        /// </summary>
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Page index and size start at 1; no bounds are enforced.
        /// </summary>
        private int _PageSize = 1;

        /// <summary>
        /// 列表所要显示的列 
        /// </summary>
        public string ColumnList
        {
            set { _ColumnList = value; }
            get { return this._ColumnList; }
        }
        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortingName
        {
            // Null input throws NullReferenceException through ToString.
            set { this._SortingName = value.ToString(); }
            get { return this._SortingName; }
        }
        /// <summary>
        /// 分页当前页码
        /// </summary>
        public int PageIndex
        {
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
