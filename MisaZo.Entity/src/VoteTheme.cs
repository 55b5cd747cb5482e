/*
 * Represents one survey topic: its text, an open switch, add and edit times and a sort value, plus
 * language and query-paging fields. The class only stores these values and holds none of the
 * topic's options or votes.
 */
using System;


namespace MisaZo.Entity
{
    ///<summary>


    ///调查主题实体类


    ///</summary>

    public class VoteTheme
    {
        private int _AutoId;
        private string _Themecontent = string.Empty;
        /// <summary>
        /// Null until assigned, so a topic can be open, closed or not set.
        /// </summary>
        private bool? _Themeopen;
        /// <summary>
        /// Stays at DateTime.MinValue until set, and AlteringTime is not updated when other
        /// properties change.
        /// </summary>
        private DateTime _Addingtime;
        private DateTime _Alteringtime;
        /// <summary>
        /// Defaults to 0, and duplicates and negatives are accepted.
        /// </summary>
        private int _Sortingvalue;

        private string _languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Paging starts at page 1 with a size of 1.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageSize = 1;
        public VoteTheme() { }
        /// <summary>
        /// Sets only the id, leaving the topic text empty and the open switch null.
        /// </summary>
        public VoteTheme(int AutoId) { _AutoId = AutoId; }
        public string Languages
        {
            set { _languages = value; }
            get { return _languages; }
        }

        #region model

        public int AutoId
        {
            set { _AutoId = value; }
            get { return _AutoId; }
        }
        /// <summary>
        /// 主题内容
        /// </summary>

        public string ThemeContent
        {
            set { _Themecontent = value; }
            get { return _Themecontent; }
        }
        /// <summary>
        /// 主题开关
        /// </summary>

        public bool? ThemeOpen
        {
            set { _Themeopen = value; }
            get { return _Themeopen; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>

        public DateTime AddingTime
        {
            set { _Addingtime = value; }
            get { return _Addingtime; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>

        public DateTime AlteringTime
        {
            set { _Alteringtime = value; }
            get { return _Alteringtime; }
        }
        /// <summary>
        /// 排序值
        /// </summary>

        public int SortingValue
        {
            set { _Sortingvalue = value; }
            get { return _Sortingvalue; }
        }

        public string ColumnList
        {
            get { return _ColumnList; }
            set { _ColumnList = value; }
        }


        public string SortingName
        {
            get { return _SortingName; }
            // ToString on null throws NullReferenceException, so SortingName cannot be set to
            // null.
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
    }
}
