/*
 * Records one favourite entry that links a member id to a product's AutoId, with the time it was
 * added and a language. Sort, paging and column settings for list queries sit on the same object.
 * All properties are pass-throughs with no checks, and the int constructor sets only AutoId.
 */
using System;

namespace MisaZo.Entity
{
    #region 会员收藏夹管理实体
    /// <summary>
    /// 会员收藏夹管理实体
    /// </summary>
    public class MemberCollection
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MemberCollection() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public MemberCollection( int AutoId )
        {
            // Only the entry's own id is set; MemberId stays string.Empty and ProId stays 0.
            this._AutoId = AutoId;
        }
        #endregion
        private int _AutoId;
        private string _Memberid = string.Empty;//会员编号
        /// <summary>
        /// An integer product reference, 0 by default; nothing here checks that the product exists
        /// or stops the same member and product pair being recorded twice.
        /// </summary>
        private int _Proid;//商品Autoid
        /// <summary>
        /// DateTime.MinValue until assigned; it is not stamped at construction.
        /// </summary>
        private DateTime _Addingtime;//添加时间
        private string _Languages = string.Empty;//语种

        #region public属性
        /// <summary>
        /// 语种
        /// </summary>
        public string Languages
        {
            set{ this._Languages = value;}
            get{ return this._Languages;}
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
        /// 商品Autoid
        /// </summary>
        public int ProId
        {
            set { this._Proid = value; }
            get { return this._Proid; }
        }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberId
        {
            set { this._Memberid = value; }
            get { return this._Memberid; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddingTime
        {
            set { this._Addingtime = value; }
            get { return this._Addingtime; }
        }
        #endregion

        #region 扩展属性

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Page index and size start at 1; no setter bounds them.
        /// </summary>
        private int _PageSize = 1;

        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortingName
        {
            // Null input throws NullReferenceException through ToString rather than being stored.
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
    #endregion
}
