/*
 * Represents one news article with its title, body, view count, sort value, add and edit dates,
 * publisher, source, and publish and pin flags, plus language and query-paging fields. Every
 * property is a straight field read and write. Two extra nullable dates, SearchBeginTime and
 * SearchEndTime, sit outside the model region and are distinct from AddingTime and AlteringTime.
 * They are null until set, so a caller can tell an unset bound from a real one.
 */
using System;

namespace MisaZo.Entity
{
    public class News
    {
        private int _AutoId;
        private string _Title = string.Empty;
        private string _Content = string.Empty;
        /// <summary>
        /// Starts at 0, and the class never changes it on its own; only the ViewNumber setter does.
        /// </summary>
        private int _Viewnumber;
        /// <summary>
        /// Any int is accepted, including negatives and values shared with other articles.
        /// </summary>
        private int _Sortingvalue;
        /// <summary>
        /// Not nullable, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _Addingtime;
        private DateTime _Alteringtime;
        private string _Publisher = string.Empty;
        private string _Origin = string.Empty;
        /// <summary>
        /// Both flags are nullable, which makes null, true and false three separate states.
        /// </summary>
        private bool? _Ispublished;
        private bool? _Istop;
        private string _languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Each new instance defaults to page 1 with a page size of 1.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageSize = 1;

        public News() { }
        public News(int AutoId) { _AutoId = AutoId; }
        public string Languages
        {
            set { _languages = value; }
            get { return _languages; }
        }

        #region model
        /// <summary>
        /// 自动编号
        /// </summary>
        public int AutoId
        {
            set { _AutoId = value; }
            get { return _AutoId; }
        }
        /// <summary>
        /// 新闻标题
        /// </summary>
        public string Title
        {
            set { _Title = value; }
            get { return _Title; }
        }
        /// <summary>
        /// 新闻内容
        /// </summary>
        public string Content
        {
            set { _Content = value; }
            get { return _Content; }
        }
        /// <summary>
        /// 浏览次数
        /// </summary>
        public int ViewNumber
        {
            set { _Viewnumber = value; }
            get { return _Viewnumber; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int SortingValue
        {
            set { _Sortingvalue = value; }
            get { return _Sortingvalue; }
        }
        /// <summary>
        /// 添加日期
        /// </summary>
        public DateTime AddingTime
        {
            set { _Addingtime = value; }
            get { return _Addingtime; }
        }
        /// <summary>
        /// 编辑日期
        /// </summary>
        public DateTime AlteringTime
        {
            set { _Alteringtime = value; }
            get { return _Alteringtime; }
        }
        /// <summary>
        /// 发布者
        /// </summary>
        public string Publisher
        {
            set { _Publisher = value; }
            get { return _Publisher; }
        }
        /// <summary>
        /// 来源
        /// </summary>
        public string Origin
        {
            set { _Origin = value; }
            get { return _Origin; }
        }
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool? IsPublished
        {
            set { _Ispublished = value; }
            get { return _Ispublished; }
        }
        /// <summary>
        /// 是否置顶
        /// </summary>
        public bool? IsTop
        {
            set { _Istop = value; }
            get { return _Istop; }
        }

        public string ColumnList
        {
            get { return _ColumnList; }
            set { _ColumnList = value; }
        }


        public string SortingName
        {
            get { return _SortingName; }
            // The ToString call leaves a non-null string unchanged and throws
            // NullReferenceException for null.
            set { _SortingName = value.ToString(); }
        }


        public int PageIndex
        {
            get { return _PageIndex; }
            set { _PageIndex = value; }
        }


        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        #endregion model
        /// <summary>
        /// Nullable, unlike the record's own dates, so null means no lower bound was given.
        /// </summary>
        private DateTime? _SearchBeginTime;
        public DateTime? SearchBeginTime
        {
            get { return _SearchBeginTime; }
            set { _SearchBeginTime = value; }
        }
        /// <summary>
        /// Also nullable; nothing checks that it falls after SearchBeginTime.
        /// </summary>
        private DateTime? _SearchEndTime;
        public DateTime? SearchEndTime
        {
            get { return _SearchEndTime; }
            set { _SearchEndTime = value; }
        }
    }
}
