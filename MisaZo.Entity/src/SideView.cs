/*
 * Holds one side-view image entry for a product: the product id, large and small image paths, a
 * sort value and add and edit dates, plus language and query-paging fields. The class stores the
 * link to the product only as an int and neither loads nor checks that product.
 */
using System;


namespace MisaZo.Entity
{
    public class SideView
    {
        private int _AutoId;
        /// <summary>
        /// Defaults to 0, so an entry not yet linked reports product id 0.
        /// </summary>
        private int _Proid;
        /// <summary>
        /// Unset dates read DateTime.MinValue, and AlteringTime is not refreshed when other
        /// properties change.
        /// </summary>
        private DateTime _Addingtime;
        private DateTime _Alteringtime;
        /// <summary>
        /// Any int is stored, and the class does nothing to order several views of one product.
        /// </summary>
        private int _Sortingvalue;
        /// <summary>
        /// Both paths start empty and are independent, so one may be set while the other stays "".
        /// </summary>
        private string _Largeviewpath = string.Empty;
        private string _Smallviewpath = string.Empty;
        private string _languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Page index and size start at 1 for each new instance.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageSize = 1;
        public SideView() { }
        public SideView(int AutoId) { _AutoId = AutoId; }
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
        /// 商品的id
        /// </summary>
        public int ProId
        {
            set { _Proid = value; }
            get { return _Proid; }
        }
        /// <summary>
        /// 侧视图大图
        /// </summary>
        public string LargeViewPath
        {
            set { _Largeviewpath = value; }
            get { return _Largeviewpath; }
        }
        /// <summary>
        /// 侧视图小图
        /// </summary>
        public string SmallViewPath
        {
            set { _Smallviewpath = value; }
            get { return _Smallviewpath; }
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
        /// 排序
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
            // Assigning null throws NullReferenceException from the ToString call, whereas the
            // other string setters keep null.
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
