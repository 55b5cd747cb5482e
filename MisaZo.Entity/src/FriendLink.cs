/*
 * Represents a friendly link entry that is either text or image based, with its URL, optional
 * picture path, an enabled status, sort value and add and edit times; the properties only wrap
 * private fields. The two bool? fields have three states, so null means the flag was never set,
 * which is distinct from false. Query helpers (ColumnList, SortingName, PageIndex, PageSize)
 * travel with the record on the same object.
 */
using System;


namespace MisaZo.Entity
{
    ///<summary>


    ///友情链接实体类


    ///</summary>

    public class FriendLink
    {
        private int _AutoId;
        /// <summary>
        /// Nullable, so a new instance reports neither link kind until a value is assigned.
        /// </summary>
        private bool? _linktype;
        private string _linktext = string.Empty;
        private string _linkurl = string.Empty;
        /// <summary>
        /// Starts empty, and nothing ties it to linkType: a text link can still carry a picture
        /// path, and an image link can leave it blank.
        /// </summary>
        private string _Picpath = string.Empty;
        /// <summary>
        /// Null until set, following the same three-state rule as _linktype.
        /// </summary>
        private bool? _Linkstatus;
        /// <summary>
        /// Defaults to 0; any int, including a negative one, is accepted.
        /// </summary>
        private int _Sortingvalue;
        /// <summary>
        /// Both timestamps read DateTime.MinValue until assigned, and AlteringTime is not updated
        /// when other properties change.
        /// </summary>
        private DateTime _Addingtime;
        private DateTime _Alteringtime;
        private string _languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        private int _PageSize = 1;
        public FriendLink() { }
        /// <summary>
        /// Sets only the id; every other field keeps its initializer or type default.
        /// </summary>
        public FriendLink(int AutoId) { _AutoId = AutoId; }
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
        /// 链接类型 0 为文字链接 1为图片链接
        /// </summary>

        public bool? linkType
        {
            set { _linktype = value; }
            get { return _linktype; }
        }
        /// <summary>
        /// 链接文字
        /// </summary>

        public string linkText
        {
            set { _linktext = value; }
            get { return _linktext; }
        }
        /// <summary>
        /// 链接地址
        /// </summary>

        public string linkUrl
        {
            set { _linkurl = value; }
            get { return _linkurl; }
        }
        /// <summary>
        /// 图片路径
        /// </summary>

        public string PicPath
        {
            set { _Picpath = value; }
            get { return _Picpath; }
        }
        /// <summary>
        /// 友情链接状态
        /// </summary>

        public bool? LinkStatus
        {
            set { _Linkstatus = value; }
            get { return _Linkstatus; }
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
        /// 添加时间
        /// </summary>

        public DateTime AddingTime
        {
            set { _Addingtime = value; }
            get { return _Addingtime; }
        }
        /// <summary>
        /// 编辑时间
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
            // ToString leaves a non-null string unchanged and throws NullReferenceException for
            // null, so this setter refuses null while linkText and linkUrl accept it.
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
