/*
 * Holds one SMS service setting record: account, password, unit price, service URL, an on/off
 * flag, ColumnList and paging values, as plain get/set properties. Nothing here calls the service;
 * the values are only stored and returned.
 */
using System;
namespace MisaZo.Entity
{
	#region Sms实体类
	/// <summary>
	/// Sms实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class Sms
    {
        #region Model
        private int _AutoId;
        private string _Account = string.Empty;
        private string _password = string.Empty;
        private decimal _price;
        private string _ServiceUrl = string.Empty;
        /// <summary>
        /// A nullable bool starting null, so callers must handle null, true and false as distinct
        /// states.
        /// </summary>
        private System.Nullable<bool> _IsOpen;
        /// <summary>
        /// Unlike most of the other entities, this class has no Languages or SortingName field.
        /// </summary>
        private string _ColumnList = string.Empty;
        private int _PageIndex = 1;
         private int _PageSize = 1;
         public Sms()
		{}

         /// <summary>
         /// Seeds only AutoId. For example, new Sms(2) has AutoId 2, Price 0 and IsOpen null.
         /// </summary>
         public Sms(int AutoId)
         {
             _AutoId = AutoId;
         }

        #region Help properties
        #region -1
        /// <summary>
        /// AutoId
        /// </summary>
        public int AutoId
		{
			set{ _AutoId = value;}
			get{return _AutoId;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// Account
        /// </summary>
        public string Account
		{
			set{ _Account = value;}
			get{return _Account;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// password
        /// </summary>
        public string Password
		{
			set{ _password = value;}
			get{return _password;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// price
        /// </summary>
        public decimal Price
		{
			// A decimal starting at 0, with no sign or range check.
			set{ _price = value;}
			get{return _price;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// ServiceUrl
        /// </summary>
        public string ServiceUrl
		{
			// Stored as plain text, and no URI parsing or format check happens here.
			set{ _ServiceUrl = value;}
			get{return _ServiceUrl;}
		}
        #endregion -1
        #region -1
        /// <summary>
        /// IsOpen
        /// </summary>
        public System.Nullable<bool> IsOpen
		{
			set{ _IsOpen = value;}
			get{return _IsOpen;}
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
            set { _PageSize = value; }
            get { return _PageSize; }
        }
        #endregion -1
        #endregion Help properties
        #endregion Model
    }
	#endregion Sms实体类
}
