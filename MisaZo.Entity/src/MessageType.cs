/*
 * Describes a message category with a theme name, an open flag, a language and two timestamps,
 * each stored and returned unchanged through its property. Sort, column and paging settings for
 * list queries sit alongside. There is no explicit constructor, so instances come only from the
 * implicit parameterless one, with every field at its default.
 */
using System;

namespace MisaZo.Entity
{
    /// <summary>
    /// 留言类别
    /// </summary>
    public class MessageType
    {
        /// <summary>
        /// Stays 0 until assigned, since no constructor takes an id.
        /// </summary>
        private int _AutoId;
        private string _ThemeName = string.Empty;
        private DateTime _AddingTime;
        /// <summary>
        /// Both timestamps start at DateTime.MinValue and change only when a caller sets them.
        /// </summary>
        private DateTime _AlteringTime;
        /// <summary>
        /// Three-state: null until set, which is distinct from false.
        /// </summary>
        private bool? _IsOpen;
        private string _Languages = string.Empty;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int AutoId
        {
            set { this._AutoId = value; }
            get { return this._AutoId; }
        }
        /// <summary>
        /// 主题名称
        /// </summary>
        public string ThemeName
        {
            set { this._ThemeName = value; }
            get { return this._ThemeName; }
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
        public DateTime AlteringTime
        {
            set { this._AlteringTime = value; }
            get { return this._AlteringTime; }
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
        /// 语种
        /// </summary>
        public string Languages
        {
            set { this._Languages = value; }
            get { return this._Languages; }
        }

        #region 扩展属性

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Page index and size default to 1; any int, including 0 or negatives, is accepted.
        /// </summary>
        private int _PageSize = 1;

        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortingName
        {
            // Null input throws NullReferenceException from ToString instead of being stored.
            set { this._SortingName = value.ToString(); }
            get { return this._SortingName; }
        }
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
