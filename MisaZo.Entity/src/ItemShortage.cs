/*
 * Records a shortage request for an item: the wanted item's name and picture, the quantity needed,
 * the member who asked, remarks, a reply and a unit name, with language and query-paging fields
 * alongside. Each property maps to one field and performs no checks.
 */
using System;

namespace MisaZo.Entity
{
    public class ItemShortage
    {
        private int _AutoId;
        private string _Proinneedname = string.Empty;
        private string _Propic = string.Empty;
        /// <summary>
        /// Decimal, so fractional quantities are allowed; it defaults to 0 and is not
        /// range-checked.
        /// </summary>
        private decimal _Neednum;
        private DateTime _Addingtime;
        /// <summary>
        /// Declared public, so code can write it directly or through MemberId; both reach the same
        /// storage, and no other member reacts to the change.
        /// </summary>
        public string _memberId = string.Empty;
        private string _Remarks = string.Empty;

        private string _languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        private int _PageSize = 1;

        public ItemShortage() { }
        /// <summary>
        /// Only the id is set, and the two string fields declared after the model region stay null
        /// rather than empty.
        /// </summary>
        public ItemShortage(int AutoId) { _AutoId = AutoId; }
        public string Languages
        {
            set { _languages = value; }
            get { return _languages; }
        }

        #region model

        /// <summary>
        /// Wraps the public _memberId field, so a value written to either is seen by both.
        /// </summary>
        public string MemberId
        {
            set { _memberId = value; }
            get { return _memberId; }
        }
        public int AutoId
        {
            set { _AutoId = value; }
            get { return _AutoId; }
        }
        /// <summary>
        /// 缺货商品名称
        /// </summary>
        public string ProInNeedName
        {
            set { _Proinneedname = value; }
            get { return _Proinneedname; }
        }
        /// <summary>
        /// 缺货商品图片
        /// </summary>
        public string ProPic
        {
            set { _Propic = value; }
            get { return _Propic; }
        }
        public decimal NeedNum
        {
            set { _Neednum = value; }
            get { return _Neednum; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddingTime
        {
            set { _Addingtime = value; }
            get { return _Addingtime; }
        }
        public string Remarks
        {
            set { _Remarks = value; }
            get { return _Remarks; }
        }


        public string SortingName
        {
            get { return _SortingName; }
            set { _SortingName = value.ToString(); }
        }


        public string ColumnList
        {
            get { return _ColumnList; }
            set { _ColumnList = value; }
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
        /// <summary>
        /// Has no initializer, so ReplyContent reads null on a new instance, unlike the
        /// string.Empty fields above.
        /// </summary>
        private string _ReplyContent;
        public string ReplyContent
        {
            get { return _ReplyContent; }
            set { _ReplyContent = value; }
        }
        /// <summary>
        /// Also starts null, so UnitName must be treated as possibly null until it is set.
        /// </summary>
        private string _UnitName;
        public string UnitName
        {
            get { return _UnitName; }
            set { _UnitName = value; }
        }
    }
}
