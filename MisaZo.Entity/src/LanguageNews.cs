/*
 * Describes a language pack entry: its display name, the XML file name it refers to, an enabled
 * flag and add and edit times, plus query-paging fields. The properties are plain pass-throughs
 * with no checks. Unlike the other entity classes here, it has no Languages property.
 */
using System;


namespace MisaZo.Entity
{
    ///<summary>


    ///语言包新闻实体类


    ///</summary>

    public class LanguageNews
    {
        private int _AutoId;
        private string _LanguageName = string.Empty;
        /// <summary>
        /// Stores only a name; the class does not check that the file exists or has an .xml
        /// extension.
        /// </summary>
        private string _Xmlfilename = string.Empty;
        /// <summary>
        /// A nullable flag, so null means the state was never set, which is separate from false.
        /// </summary>
        private bool? _Isopen;
        /// <summary>
        /// Both timestamps stay at DateTime.MinValue until assigned, and nothing updates
        /// AlteringTime when another property changes.
        /// </summary>
        private DateTime _Addingtime;
        private DateTime _Alteringtime;

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Paging starts at page 1 with size 1 and accepts any int afterwards.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageSize = 1;
        public LanguageNews() { }
        public LanguageNews(int AutoId) { _AutoId = AutoId; }

        #region model

        public int AutoId
        {
            set { _AutoId = value; }
            get { return _AutoId; }
        }
        /// <summary>
        /// 语言名称
        /// </summary>

        public string LanguageName
        {
            set { _LanguageName = value; }
            get { return _LanguageName; }
        }
        /// <summary>
        /// XML文件名称
        /// </summary>

        public string XMLFileName
        {
            set { _Xmlfilename = value; }
            get { return _Xmlfilename; }
        }
        /// <summary>
        /// 是启用
        /// </summary>

        public bool? IsOpen
        {
            set { _Isopen = value; }
            get { return _Isopen; }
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

        public string ColumnList
        {
            get { return _ColumnList; }
            set { _ColumnList = value; }
        }


        public string SortingName
        {
            get { return _SortingName; }
            // Calling ToString on a null value throws NullReferenceException, so this setter
            // rejects null while the other string setters accept it.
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
