/*
 * Holds image watermark settings: an image path, a type flag, text, boldness, colours, font family
 * and size, display location, transparency and language. Column, sort and paging settings for list
 * queries sit on the same object. Every property stores and returns its value unchanged, so
 * colour, size and location strings are kept exactly as given and are not parsed here. The int
 * constructor fills only AutoId.
 */
namespace MisaZo.Entity
{
    #region 系统配置-图片水印管理实体
    /// <summary>
    /// 图片水印管理实体
    /// </summary>
    public class PicWaterMark
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PicWaterMark() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public PicWaterMark( int AutoId )
        {
            // Only AutoId is filled; the flags stay null, the strings string.Empty and
            // Transparency 0.
            this._AutoId = AutoId;
        }
        #endregion
        private int _AutoId;
        private string _Picpath = string.Empty;
        /// <summary>
        /// A nullable bool with three states, null being the default for a new instance; this class
        /// does not define which kind of watermark true or false selects.
        /// </summary>
        private bool? _MarkType;
        private string _Textinfo = string.Empty;
        /// <summary>
        /// Three-state as well: null until set, distinct from false.
        /// </summary>
        private bool? _Isblod;
        /// <summary>
        /// Colour strings are kept as free text, and no format is enforced on them.
        /// </summary>
        private string _Watermarkcolor = string.Empty;
        private string _Fontfamily = string.Empty;
        /// <summary>
        /// Font size is held as a string, not a number, so no range or unit check takes place here.
        /// </summary>
        private string _Fontsize = string.Empty;
        private string _Shadowcolor = string.Empty;
        /// <summary>
        /// Free-text location, stored as given with no list of allowed values.
        /// </summary>
        private string _Showlocation = string.Empty;
        /// <summary>
        /// A decimal with no bound; values outside any expected range are stored unchanged.
        /// </summary>
        private decimal _Transparency;
        private string _languages = string.Empty;

        #region public属性
        /// <summary>
        /// 语种
        /// </summary>
        public string Languages
        {
            set{ this._languages = value;}
            get{ return this._languages;}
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
        /// 图片文件路径
        /// </summary>
        public string PicPath
        {
            set { this._Picpath = value; }
            get { return this._Picpath; }
        }
        /// <summary>
        /// 类型标识
        /// </summary>
        public bool? MarkType
        {
            set { this._MarkType = value; }
            get { return this._MarkType; }
        }
        /// <summary>
        /// 文本信息
        /// </summary>
        public string TextInfo
        {
            set { this._Textinfo = value; }
            get { return this._Textinfo; }
        }
        /// <summary>
        /// 字体是否加粗
        /// </summary>
        public bool? IsBlod
        {
            set { this._Isblod = value; }
            get { return this._Isblod; }
        }
        /// <summary>
        /// 文本水印颜色
        /// </summary>
        public string WaterMarkColor
        {
            set { this._Watermarkcolor = value; }
            get { return this._Watermarkcolor; }
        }
        /// <summary>
        /// 字体名称
        /// </summary>
        public string FontFamily
        {
            set { this._Fontfamily = value; }
            get { return this._Fontfamily; }
        }
        /// <summary>
        /// 字体大小
        /// </summary>
        public string FontSize
        {
            set { this._Fontsize = value; }
            get { return this._Fontsize; }
        }
        /// <summary>
        /// 阴影颜色
        /// </summary>
        public string ShadowColor
        {
            set { this._Shadowcolor = value; }
            get { return this._Shadowcolor; }
        }
        /// <summary>
        /// 文本显示位置
        /// </summary>
        public string ShowLocation
        {
            set { this._Showlocation = value; }
            get { return this._Showlocation; }
        }
        /// <summary>
        /// 图片水印透明度
        /// </summary>
        public decimal Transparency
        {
            set { this._Transparency = value; }
            get { return this._Transparency; }
        }
        #endregion

        #region 扩展属性

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Page index and size start at 1; the setters accept any int.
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
    #endregion
} 
