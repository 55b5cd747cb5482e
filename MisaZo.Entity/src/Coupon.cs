/*
 * Models a coupon: serial number, the member who used it, a usage flag, a validity window, face
 * value, remaining balance and remarks, with paging and sorting settings for list queries.
 * Properties pass straight through to private fields. No rule here keeps Balance within FaceValue
 * or StartTime before EndTime, so those relations are the callers' job.
 */
using System;

namespace MisaZo.Entity
{
    /// <summary>
    /// 点券
    /// </summary>
    public class Coupon
    {
        private int _AutoId;
        private string _Serialnum=string.Empty;
        private string _Userid=string.Empty;
        /// <summary>
        /// Null until set, which is distinct from false; code reading IsUsed must decide how to
        /// treat the unset case.
        /// </summary>
        private bool? _Isused;
        /// <summary>
        /// Both ends of the validity window start at DateTime.MinValue, so an unfilled coupon has
        /// StartTime equal to EndTime.
        /// </summary>
        private DateTime _Starttime;
        private DateTime _Endtime;
        /// <summary>
        /// Starts at -1.00 instead of 0, so a Coupon from either constructor reports FaceValue
        /// -1.00 until assigned, while Balance starts at 0.
        /// </summary>
        private decimal _Facevalue = -1.00M;
        private decimal _Balance;
        private string _Remarks=string.Empty;
        private string _languages = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Coupon() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public Coupon(int AutoId)
        {
            // Only the identifier is filled; FaceValue keeps its -1.00 starting value and IsUsed
            // stays null.
            this._AutoId = AutoId;
        }

        /// <summary>
        /// 语种
        /// </summary>
        public string Languages
        {
            set { this._languages = value; }
            get { return this._languages; }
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
        /// 点券编号
        /// </summary>
        public string SerialNum
        {
            set { this._Serialnum = value; }
            get { return this._Serialnum; }
        }
        /// <summary>
        /// 点券是否已经使用
        /// </summary>
        public bool? IsUsed
        {
            set { this._Isused = value; }
            get { return this._Isused; }
        }
        /// <summary>
        /// 点券启用时间
        /// </summary>
        public DateTime StartTime
        {
            set { this._Starttime = value; }
            get { return this._Starttime; }
        }
        /// <summary>
        /// 点券结束时间
        /// </summary>
        public DateTime EndTime
        {
            set { this._Endtime = value; }
            get { return this._Endtime; }
        }
        /// <summary>
        /// 点券面值
        /// </summary>
        public decimal FaceValue
        {
            set { this._Facevalue = value; }
            get { return this._Facevalue; }
        }
        /// <summary>
        /// 点券余额
        /// </summary>
        public decimal Balance
        {
            set { this._Balance = value; }
            get { return this._Balance; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            set { this._Remarks = value; }
            get { return this._Remarks; }
        }
        /// <summary>
        /// 使用点券的会员编号
        /// </summary>
        public string UserId
        {
            // Holds whatever member id string is given; nothing links it to IsUsed, so one can be
            // set without the other.
            get { return _Userid; }
            set { _Userid = value; }
        }

        #region 扩展属性

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Page index and size start at 1; the setters accept any int, including 0 or negatives.
        /// </summary>
        private int _PageSize = 1;

        /// <summary>
        /// 列表所要显示的列 
        /// </summary>
        public string ColumnList
        {
            set { _ColumnList = value; }
            get { return this._ColumnList; }
        }
        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortingName
        {
            // Null input throws NullReferenceException through ToString, whereas the other string
            // setters here store null as is.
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
        #endregion
    }
}
