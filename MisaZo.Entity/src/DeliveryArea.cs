/*
 * Holds a delivery region's name, visibility flag, sort value and language, each exposed through a
 * pass-through property. Column, sort and paging settings for list queries sit on the same object.
 * The int constructor sets only AutoId, and all other values keep their field defaults.
 */
namespace MisaZo.Entity
{
    /// <summary>
    /// 配送区域管理
    /// </summary>
    public class DeliveryArea
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DeliveryArea() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public DeliveryArea(int AutoId)
        {
            // Only AutoId is filled; AreaName stays string.Empty, ShowStatus null and SortingValue
            // 0.
            this._AutoId = AutoId;
        }

        private int _AutoId;
        private string _Areaname = string.Empty;//地区名称
        /// <summary>
        /// A nullable flag: null until set, which is distinct from an explicit false.
        /// </summary>
        private bool? _Showstatus;//显示状态
        /// <summary>
        /// A plain int that defaults to 0; duplicate and negative values are accepted without
        /// checks.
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
        /// 地区名称
        /// </summary>
        public string AreaName
        {
            set { this._Areaname = value; }
            get { return this._Areaname; }
        }
        /// <summary>
        /// 显示状态
        /// </summary>
        public bool? ShowStatus
        {
            set { this._Showstatus = value; }
            get { return this._Showstatus; }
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
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Page index and size both start at 1; no setter bounds them.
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
            // ToString on null throws NullReferenceException, so this setter cannot hold null
            // while the other string setters can.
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
