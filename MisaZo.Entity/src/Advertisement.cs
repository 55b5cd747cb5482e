/*
 * Holds one advertisement record as a mutable set of properties, each a direct get/set over a
 * private field with no validation or side effects. Callers fill an instance field by field, or
 * seed it through the AutoId constructor, then read the values back; call order does not matter.
 * String fields start as empty strings, so readers get text rather than null unless a caller
 * assigns null. PageIndex and PageSize start at 1 and are carried alongside the record's own data.
 */
using System;
namespace MisaZo.Entity
{
    #region Advertisement实体类
    /// <summary>
    /// Advertisement实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Advertisement
    {
        #region Model
        private int _AutoId;
        /// <summary>
        /// Every string field here starts as string.Empty, so a new instance returns empty text,
        /// not null, from each string property.
        /// </summary>
        private string _Catname = string.Empty;
        private int _Type;
        private string _Width = string.Empty;
        private string _Height = string.Empty;
        private string _Link = string.Empty;
        private string _Picpath = string.Empty;
        /// <summary>
        /// A nullable bool has three states: null until assigned, then true or false. Readers of
        /// IsOpen must handle null, for example with GetValueOrDefault().
        /// </summary>
        private System.Nullable<bool> _Isopen;
        private int _Sortingvalue;
        private string _Linktext = string.Empty;
        private string _languages = string.Empty;
        private string _SmallPicPath =string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Both paging values start at 1 rather than the int default of 0, so an untouched instance
        /// reports 1 and 1.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageSize = 1;
        /// <summary>
        /// This field, like _Type, _Sortingvalue and _AutoId, has no initialiser and reads 0 until
        /// set.
        /// </summary>
        private int _ShowMethodId ;
        /// <summary>
        /// Both dates start at DateTime.MinValue and are never filled in automatically. A reader
        /// cannot tell an unset date from one explicitly set to that value.
        /// </summary>
        private DateTime _StartDate ;
        private DateTime _EndDate ;
        private string _ShowPages=string.Empty;
        private string _AltWords = string.Empty;
        private string _FontSize = string.Empty;
        private string _Content = string.Empty;
        private string _FlashUrl =string.Empty;
        public Advertisement()
        { }
        /// <summary>
        /// Sets only the identifier, and every other field keeps its initialiser. For example, new
        /// Advertisement(7) has AutoId 7, PageIndex 1 and an empty CatName.
        /// </summary>
        public Advertisement(int AutoId)
        {
            _AutoId = AutoId;
        }
        public string FlashUrl
        {
            get
            {
                return _FlashUrl;
            }
            set
            {
                _FlashUrl = value;
            }
        }
        public DateTime StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                _StartDate = value;
            }
        }

        public string Content
        {
            get
            {
                return _Content;
            }
            set
            {
                _Content = value;
            }
        }
        public DateTime EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                _EndDate = value;
            }
        }
        public string AltWords
        {
            get
            {
                return _AltWords;
            }
            set
            {
                _AltWords = value;
            }
        }
        public string FontSize
        {
            get
            {
                return _FontSize;
            }
            set
            {
                _FontSize = value;
            }
        }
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
        public string ShowPages
        {
            get
            {
                return _ShowPages;
            }
            set
            {
                _ShowPages = value;
            }
        }
        public int ShowMethodId
        {
            get
            {
                return _ShowMethodId;
            }
            set
            {
                _ShowMethodId = value;
            }
        }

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
        public string SmallPicPath
        {
             // The accessors only store and return the reference. Assigning null here makes the
             // property return null despite the empty-string initialiser.
             set { _SmallPicPath = value; }
            get { return _SmallPicPath; }
        }
        #region Help properties
        public string Languages
        {
            set { this._languages = value; }
            get { return this._languages; }
        }
        #region -1
        /// <summary>
        /// AutoId
        /// </summary>
        public int AutoId
        {
            // Stays 0 after the parameterless constructor. Only the int constructor or this setter
            // changes it.
            set { _AutoId = value; }
            get { return _AutoId; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Catname
        /// </summary>
        public string CatName
        {
            set { _Catname = value; }
            get { return _Catname; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Type
        /// </summary>
        public int Type
        {
            set { _Type = value; }
            get { return _Type; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Width
        /// </summary>
        public string Width
        {
            set { _Width = value; }
            get { return _Width; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Height
        /// </summary>
        public string Height
        {
            set { _Height = value; }
            get { return _Height; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Link
        /// </summary>
        public string Link
        {
            set { _Link = value; }
            get { return _Link; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Picpath
        /// </summary>
        public string PicPath
        {
            set { _Picpath = value; }
            get { return _Picpath; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 是否启用
        /// </summary>
        public System.Nullable<bool> IsOpen
        {
            // Returns the stored nullable as it is, with no fallback to false.
            set { _Isopen = value; }
            get { return _Isopen; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 排序值
        /// </summary>
        public int SortingValue
        {
            set { _Sortingvalue = value; }
            get { return _Sortingvalue; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 链接描述
        /// </summary>
        public string LinkText
        {
            set { _Linktext = value; }
            get { return _Linktext; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 栏目列表
        /// </summary>
        public string ColumnList
        {
            set { _ColumnList = value; }
            // Kept as plain text, with no parsing or splitting in this class.
            get { return _ColumnList; }
        }
        #endregion -1
        #endregion Help properties
        #endregion Model
    }
    #endregion Advertisement实体类
}
