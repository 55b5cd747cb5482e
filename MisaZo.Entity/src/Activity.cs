/*
 * Holds one discount activity: its title, content, remarks, start and end dates, minimum spend and
 * language tag. Each property reads and writes its own private field with no validation,
 * conversion or cross-field check, so any combination of values can be stored. Besides the
 * record's own data, the object carries ColumnList, SortingName, PageIndex and PageSize, so a
 * column selection, an ordering and a page can travel with it.
 */
using System;


namespace MisaZo.Entity
{
    ///<summary>


    ///优惠活动实体类


    ///</summary>

    public class Activity
    {
        /// <summary>
        /// Stays 0 with the parameterless constructor; only the AutoId constructor or setter
        /// changes it.
        /// </summary>
        private int _AutoId;
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue, and nothing here requires StartTime to be
        /// earlier than EndTime.
        /// </summary>
        private DateTime _Starttime;
        private DateTime _Endtime;
        /// <summary>
        /// Defaults to 0 and accepts negative amounts, since the setter stores any decimal.
        /// </summary>
        private decimal _Bottomconsumecost;
        /// <summary>
        /// String fields start as string.Empty, so a new instance reads "" rather than null, but
        /// the setters still store null if given null.
        /// </summary>
        private string _Content = string.Empty;
        private string _Remarks = string.Empty;
        private string _languages = string.Empty;
        private string _title = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Both paging values start at 1 and are stored as given, so zero or negative values are
        /// not rejected here.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageSize = 1;

        public Activity() { }
        public Activity(int AutoId) { _AutoId = AutoId; }
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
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
        /// 内容
        /// </summary>
        public string Content
        {
            set { _Content = value; }
            get { return _Content; }
        }
        /// <summary>
        /// 优惠起始日期
        /// </summary>
        public DateTime StartTime
        {
            set { _Starttime = value; }
            get { return _Starttime; }
        }
        /// <summary>
        /// 优惠终止日期
        /// </summary>
        public DateTime EndTime
        {
            set { _Endtime = value; }
            get { return _Endtime; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            set { _Remarks = value; }
            get { return _Remarks; }
        }
        /// <summary>
        /// 最低消费额度
        /// </summary>
        public decimal BottomConsumeCost
        {
            set { _Bottomconsumecost = value; }
            get { return _Bottomconsumecost; }
        }

        public string ColumnList
        {
            get { return _ColumnList; }
            set { _ColumnList = value; }
        }


        public string SortingName
        {
            get { return _SortingName; }
            // Calls ToString on the incoming value, which returns the same string when it is
            // non-null but throws NullReferenceException for null, unlike the other string
            // setters.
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
