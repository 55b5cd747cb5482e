/*
 * Describes an article category as a plain record of backing fields and pass-through properties,
 * plus paging and column-list settings for list queries. Either constructor can be used; the int
 * overload only pre-fills AutoId and leaves everything else at its field default.
 */
using System;

namespace MisaZo.Entity
{
    /// <summary>
    /// 文章类别管理
    /// </summary>
    public class ArticleType
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ArticleType() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public ArticleType(int AutoId)
        {
            // Only the identifier is set; TypeName stays string.Empty, IsOpen stays null and both
            // timestamps stay DateTime.MinValue.
            this._AutoId = AutoId;
        }

        private int _AutoId;
        private string _TypeName = string.Empty;
        /// <summary>
        /// Nullable, so three states exist: true, false and not set. Not set (null) is the default
        /// for a new instance.
        /// </summary>
        private bool? _IsOpen;
        private DateTime _AddingTime;
        /// <summary>
        /// Starts at DateTime.MinValue; nothing here updates it when TypeName or IsOpen changes.
        /// </summary>
        private DateTime _AlertingTime;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int AutoId
        {
            set { this._AutoId = value; }
            get { return this._AutoId; }
        }
        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName
        {
            set { this._TypeName = value; }
            get { return this._TypeName; }
        }
        /// <summary>
        /// 是否开放
        /// </summary>
        public bool? IsOpen
        {
            set { this._IsOpen = value; }
            get { return this._IsOpen; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddingTime
        {
            set { this._AddingTime = value; }
            get { return this._AddingTime; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime AlertingTime
        {
            set { this._AlertingTime = value; }
            get { return this._AlertingTime; }
        }
        #region 扩展属性

        private string _ColumnList = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Unlike most sibling records, this class offers no SortingName, so list queries built
        /// from it carry only columns and paging. Page and size both default to 1, and neither is
        /// range-checked.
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
