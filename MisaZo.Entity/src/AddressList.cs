/*
 * Holds one delivery address-book entry as a plain mutable record. Each public property reads and
 * writes its own private backing field with no validation, conversion or side effect. The
 * extension region adds list-query settings (columns, sort field, page number and page size) that
 * travel on the same object, so one instance can serve both as a row and as a query argument.
 * Nothing in the class ties the fields to one another, so any consistency between them is up to
 * the callers that fill and read it.
 */
using System;

namespace MisaZo.Entity
{
    /// <summary>
    /// 配送地址簿管理
    /// </summary>
    public class AddressList
    {
        /// <summary>
        /// Stays 0 until assigned, because neither the field nor any constructor gives it a value;
        /// only the implicit parameterless constructor exists for this class.
        /// </summary>
        private int _AutoId;
        private string _MemberId = string.Empty;//会员编号
        /// <summary>
        /// An integer reference to a delivery area record; nothing here checks that such an area
        /// exists, and 0 is what an unfilled instance reports.
        /// </summary>
        private int _DeliveryAreaId;//配送区域自动编号
        private string _Consignee = string.Empty;//收货人
        private string _ZipCode = string.Empty;//邮编
        private string _CellPhone = string.Empty;//手机号码
        private string _Fax = string.Empty;//传真号码
        private string _Tel = string.Empty;//电话号码
        private string _Address = string.Empty;//地址
        private string _Email = string.Empty;//Email
        /// <summary>
        /// Both timestamps start as DateTime.MinValue and are never stamped automatically when
        /// other properties change; callers must set them.
        /// </summary>
        private DateTime _AddingTime;//添加时间
        private DateTime _AlteringTime;//修改时间
        /// <summary>
        /// Like the other string fields it starts as string.Empty, but the setter stores null
        /// unchanged, so the getter can return null after an explicit null assignment.
        /// </summary>
        private string _Remarks = string.Empty;

        /// <summary>
        /// 自动编号
        /// </summary>
        public int AutoId
        {
            set { this._AutoId = value; }
            get { return this._AutoId; }
        }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberId
        {
            set { this._MemberId = value; }
            get { return this._MemberId; }
        }
        /// <summary>
        /// 配送区域自动编号
        /// </summary>
        public int DeliveryAreaId
        {
            set { this._DeliveryAreaId = value; }
            get { return this._DeliveryAreaId; }
        }
        /// <summary>
        /// 收货人
        /// </summary>
        public string Consignee
        {
            set { this._Consignee = value; }
            get { return this._Consignee; }
        }
        /// <summary>
        /// 邮编
        /// </summary>
        public string ZipCode
        {
            set { this._ZipCode = value; }
            get { return this._ZipCode; }
        }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string CellPhone
        {
            set { this._CellPhone = value; }
            get { return this._CellPhone; }
        }
        /// <summary>
        /// 传真号码
        /// </summary>
        public string Fax
        {
            set { this._Fax = value; }
            get { return this._Fax; }
        }
        /// <summary>
        /// 电话号码
        /// </summary>
        public string Tel
        {
            set { this._Tel = value; }
            get { return this._Tel; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            set { this._Address = value; }
            get { return this._Address; }
        }
        /// <summary>
        /// Email
        /// </summary>
        public string Email
        {
            set { this._Email = value; }
            get { return this._Email; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddingTime
        {
            set { this._AddingTime = value; }
            get { return this._AddingTime; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime AlteringTime
        {
            set { this._AlteringTime = value; }
            get { return this._AlteringTime; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            set { this._Remarks = value; }
            get { return this._Remarks; }
        }

        #region 扩展属性

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Paging defaults to page 1 with 1 row per page; neither setter rejects zero or negative
        /// values, so callers own the range.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageSize = 1;

        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortingName
        {
            // Calling ToString on the incoming value means assigning null throws a
            // NullReferenceException instead of storing null, unlike every other string setter in
            // this class.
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
        /// <summary>
        /// 列表所要显示的列 
        /// </summary>
        public string ColumnList
        {
            set { _ColumnList = value; }
            get { return this._ColumnList; }
        }
        #endregion
    }
}
