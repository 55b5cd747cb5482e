/*
 * Describes one logged error: its message, the page URL where it happened, the time and the client
 * IP, plus a language tag and paging fields; every property is a direct read and write of its
 * private field.
 */
using System;


namespace MisaZo.Entity
{
    ///<summary>


    ///错误日志实体类


    ///</summary>

    public class ErrorLog
    {
        private int _AutoId;
        private string _ErrorInfo = string.Empty;
        private string _ErrorPageUrl = string.Empty;
        /// <summary>
        /// Left at DateTime.MinValue unless a caller sets OcceringTime, because the class does not
        /// stamp the current time itself.
        /// </summary>
        private DateTime _OcceringTime;
        private string _ErrorIP = string.Empty;

        private string _Languages = string.Empty;
        /// <summary>
        /// Each new instance starts with paging values of 1, and assignments are not range-checked.
        /// </summary>
        private int _PageIndex=1;
        private int _PageSize=1;
        /// <summary>
        /// No SortingName member exists on this class, so only a column list and a page can travel
        /// with an error log.
        /// </summary>
        private string _ColumnList=string.Empty;
        public ErrorLog() { }
        public ErrorLog(int AutoId) { _AutoId = AutoId; }
        #region model
        /// <summary>
        /// 错误信息
        /// </summary>

        public string ErrorInfo
        {
            set { _ErrorInfo = value; }
            get { return _ErrorInfo; }
        }
        /// <summary>
        /// 错误所在，页面的url地址
        /// </summary>

        public string ErrorPageUrl
        {
            set { _ErrorPageUrl = value; }
            get { return _ErrorPageUrl; }
        }
        /// <summary>
        /// 错误发生时间
        /// </summary>

        public DateTime OcceringTime
        {
            set { _OcceringTime = value; }
            get { return _OcceringTime; }
        }
        /// <summary>
        /// 错误时间所发生的ip地址
        /// </summary>

        public string ErrorIP
        {
            set { _ErrorIP = value; }
            get { return _ErrorIP; }
        }

        public string Languages
        {
            set { _Languages = value; }
            get { return _Languages; }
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


        public string ColumnList
        {
            get { return _ColumnList; }
            set { _ColumnList = value; }
        }
        #endregion model
    }
}
