/*
 * Holds one IP blocking rule: the address to block, an on/off switch, the blocking window and a
 * reason, plus language and query-paging fields. The getters and setters copy values straight
 * through, so the class neither parses the address nor checks that the window is in order.
 */
using System;


namespace MisaZo.Entity
{
    ///<summary>


    ///IP访问配置实体类


    ///</summary>

    public class IPAccessConfig
    {
        private int _AutoId;
        /// <summary>
        /// Kept as plain text; any string, including one that is not an IP address, is stored as
        /// given.
        /// </summary>
        private string _Iptoshield = string.Empty;
        /// <summary>
        /// Null until assigned, so three states exist: true, false and not set.
        /// </summary>
        private bool? _Isshielded;
        /// <summary>
        /// Both ends of the window default to DateTime.MinValue, so an untouched instance has a
        /// start and end at the same value.
        /// </summary>
        private DateTime _Shieldstarttime;
        private DateTime _Shieldendtime;
        /// <summary>
        /// Starts as an empty string, so a rule created without a reason reads "" rather than null.
        /// </summary>
        private string _Shieldreason = string.Empty;

        private string _Languages = string.Empty;
        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        /// <summary>
        /// Page index and size both start at 1.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageSize = 1;
        public IPAccessConfig() { }
        public IPAccessConfig(int AutoId) { _AutoId = AutoId; }
        public string Languages
        {
            set { _Languages = value; }
            get { return _Languages; }
        }

        #region model

        public int AutoId
        {
            set { _AutoId = value; }
            get { return _AutoId; }
        }
        /// <summary>
        /// 要屏蔽的ip地址
        /// </summary>

        public string IpToShield
        {
            set { _Iptoshield = value; }
            get { return _Iptoshield; }
        }
        /// <summary>
        /// 屏蔽开关
        /// </summary>

        public bool? IsShielded
        {
            set { _Isshielded = value; }
            get { return _Isshielded; }
        }
        /// <summary>
        /// 屏蔽开始时间
        /// </summary>

        public DateTime ShieldStartTime
        {
            set { _Shieldstarttime = value; }
            get { return _Shieldstarttime; }
        }
        /// <summary>
        /// 屏蔽结束时间
        /// </summary>

        public DateTime ShieldEndTime
        {
            set { _Shieldendtime = value; }
            get { return _Shieldendtime; }
        }
        /// <summary>
        /// 屏蔽原因
        /// </summary>

        public string ShieldReason
        {
            set { _Shieldreason = value; }
            get { return _Shieldreason; }
        }

        public string ColumnList
        {
            get { return _ColumnList; }
            set { _ColumnList = value; }
        }


        public string SortingName
        {
            get { return _SortingName; }
            // Null input throws NullReferenceException because ToString is called on it.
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
