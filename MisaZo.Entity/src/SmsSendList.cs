/*
 * Records one outgoing text message: the account id, mobile number, content, send time and
 * returned info, plus column-list and paging fields; the properties are plain field wrappers.
 */
using System;

namespace MisaZo.Entity
{
    public class SmsSendList
    {
        private int _AutoId;
        private int _AccountId;
        /// <summary>
        /// Has no initializer, so Mobile reads null on a new instance while Content and BackInfo
        /// read "".
        /// </summary>
        private string _mobile;
        private string _Content = string.Empty;
        /// <summary>
        /// Not nullable, so an unset time reads DateTime.MinValue.
        /// </summary>
        private DateTime _SendTime;
        private string _BackInfo = string.Empty;

        /// <summary>
        /// This class has no SortingName or Languages member, only the column list and paging.
        /// </summary>
        private string _ColumnList = string.Empty;
        private int _PageIndex = 1;
        private int _PageSize = 1;

        public SmsSendList() { }
        public SmsSendList(int AutoId) { _AutoId = AutoId; }
        #region model

        public int AutoId
        {
            set { _AutoId = value; }
            get { return _AutoId; }
        }
        public int AccountId
        {
            set { _AccountId = value; }
            get { return _AccountId; }
        }
        public string Mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }
        public string Content
        {
            set { _Content = value; }
            get { return _Content; }
        }
        public DateTime SendTime
        {
            set { _SendTime = value; }
            get { return _SendTime; }
        }
        public string BackInfo
        {
            set { _BackInfo = value; }
            get { return _BackInfo; }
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
    }
}
