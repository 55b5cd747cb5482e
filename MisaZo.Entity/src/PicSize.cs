/*
 * Holds one record of picture size settings, plus an auto adaptation flag, language, ColumnList
 * and paging values. The sizes are width and height pairs for thumbnails, the product side view,
 * big and small product pictures, brand, FL, logo and delivery pictures. Every width and height is
 * a string rather than a number and starts empty. This class neither parses nor checks them, so a
 * reader converting one with int.Parse must handle empty or non-numeric text. All properties are
 * plain get/set over private fields.
 */
using System;
namespace MisaZo.Entity
{
	#region PicSize实体类
	/// <summary>
	/// PicSize实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class PicSize
    {
        #region Model
        private int _AutoId;
        /// <summary>
        /// Width and height are separate strings with no pairing rule. Setting one never changes
        /// the other, and no aspect ratio is kept here.
        /// </summary>
        private string _Thumbnailwidth = string.Empty;
        private string _Thumbnailheight = string.Empty;
        private string _Prosideviewwidth = string.Empty;
        private string _Prosideviewheight = string.Empty;
        private string _Probigpicwidth = string.Empty;
        private string _Probigpicheight = string.Empty;
        private string _Prosmallpicwidth = string.Empty;
        private string _Prosmallpicheight = string.Empty;
        /// <summary>
        /// A nullable bool that starts null. Read it with GetValueOrDefault() or a null check,
        /// since null and false are distinct states.
        /// </summary>
        private System.Nullable<bool> _Autoadaptation;
        private string _Brandpicwidth = string.Empty;
        private string _Brandpicheight = string.Empty;
        private string _Flpicwidth = string.Empty;
        private string _Flpicheight = string.Empty;
        private string _Logowidth = string.Empty;
        private string _Logoheight = string.Empty;
        private string _Deliverypicwidth = string.Empty;
        private string _Deliverypicheight = string.Empty;
        private string _Languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        private int _PageSize = 1;
         public PicSize()
		{}


         /// <summary>
         /// Seeds only AutoId. For example, new PicSize(1) has AutoId 1, every size empty and
         /// AutoAdaptation null.
         /// </summary>
         public PicSize(int AutoId)
         {
             _AutoId = AutoId;
         }
        #region Help properties
        public string Languages
        {
            set { this._Languages = value; }
            get { return this._Languages; }
        }
        #region -1
        /// <summary>
        /// AutoId
        /// </summary>
        public int AutoId
		{
			// Stays 0 unless the int constructor or this setter assigns it.
			set{ _AutoId = value;}
			get{return _AutoId;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Thumbnailwidth
        /// </summary>
        public string ThumbnailWidth
		{
			// Stores the text as given. For example, both "120" and "120px" are accepted, and
			// turning either into a number is left to the reader.
			set{ _Thumbnailwidth = value;}
			get{return _Thumbnailwidth;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Thumbnailheight
        /// </summary>
        public string ThumbnailHeight
		{
			set{ _Thumbnailheight = value;}
			get{return _Thumbnailheight;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Prosideviewwidth
        /// </summary>
        public string ProSideViewWidth
		{
			set{ _Prosideviewwidth = value;}
			get{return _Prosideviewwidth;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Prosideviewheight
        /// </summary>
        public string ProSideViewHeight
		{
			set{ _Prosideviewheight = value;}
			get{return _Prosideviewheight;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Probigpicwidth
        /// </summary>
        public string ProBigPicWidth
		{
			set{ _Probigpicwidth = value;}
			get{return _Probigpicwidth;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Probigpicheight
        /// </summary>
        public string ProBigPicHeight
		{
			set{ _Probigpicheight = value;}
			get{return _Probigpicheight;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Prosmallpicwidth
        /// </summary>
        public string ProSmallPicWidth
		{
			set{ _Prosmallpicwidth = value;}
			get{return _Prosmallpicwidth;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Prosmallpicheight
        /// </summary>
        public string ProSmallPicHeight
		{
			set{ _Prosmallpicheight = value;}
			get{return _Prosmallpicheight;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Autoadaptation
        /// </summary>
        public System.Nullable<bool> AutoAdaptation
		{
			// The flag is not linked to the sizes. The width and height properties return the same
			// values whatever this flag holds.
			set{ _Autoadaptation = value;}
			get{return _Autoadaptation;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Brandpicwidth
        /// </summary>
        public string BrandPicWidth
		{
			set{ _Brandpicwidth = value;}
			get{return _Brandpicwidth;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Brandpicheight
        /// </summary>
        public string BrandPicHeight
		{
			set{ _Brandpicheight = value;}
			get{return _Brandpicheight;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Flpicwidth
        /// </summary>
        public string FLPicWidth
		{
			set{ _Flpicwidth = value;}
			get{return _Flpicwidth;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Flpicheight
        /// </summary>
        public string FLPicHeight
		{
			set{ _Flpicheight = value;}
			get{return _Flpicheight;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Logowidth
        /// </summary>
        public string LogoWidth
		{
			// These sizes are separate from the Logo path held on Config, and nothing here ties
			// the two together.
			set{ _Logowidth = value;}
			get{return _Logowidth;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Logoheight
        /// </summary>
        public string LogoHeight
		{
			set{ _Logoheight = value;}
			get{return _Logoheight;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Deliverypicwidth
        /// </summary>
        public string DeliveryPicWidth
		{
			set{ _Deliverypicwidth = value;}
			get{return _Deliverypicwidth;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Deliverypicheight
        /// </summary>
        public string DeliveryPicHeight
		{
			set{ _Deliverypicheight = value;}
			get{return _Deliverypicheight;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// 栏目列表
        /// </summary>
        public string ColumnList
        {
            set { _ColumnList = value; }
            get { return _ColumnList; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 升序降序字段
        /// </summary>
        public string SortingName
        {
            // ToString leaves a non-null string unchanged. A null value throws
            // NullReferenceException.
            set { _SortingName = value.ToString(); }
            get { return _SortingName; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 页码索引
        /// </summary>
        public int PageIndex
        {
            set { _PageIndex = value; }
            get { return _PageIndex; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 每页显示行数
        /// </summary>
        public int PageSize
        {
            // Starts at 1, and 0 or negative values are stored without a check.
            set { _PageSize = value; }
            get { return _PageSize; }
        }
        #endregion -1
        #endregion Help properties
        #endregion Model
    }
	#endregion PicSize实体类
}
