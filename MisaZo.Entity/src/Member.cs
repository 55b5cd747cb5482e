/*
 * Represents a registered member with identity, login, contact, company, activity, balance, rank
 * and ban data. Each item is held in a private field behind a pass-through property that neither
 * validates nor converts. The parameterless constructor leaves every field at its default, the int
 * overload fills only AutoId and the string overload fills only MemberId, so a caller can build a
 * lookup object from either key. The paging, sort and column-list settings in the extension region
 * let the same object act as a list query. Two properties, Password and Pwd, share one backing
 * field.
 */
using System;

namespace MisaZo.Entity
{
    /// <summary>
    /// 会员注册管理
    /// </summary>
    public class Member
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Member() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public Member(int AutoId)
        {
            // Every other field keeps its default: strings string.Empty, numbers 0, nullable flags
            // null and dates DateTime.MinValue.
            this._AutoId = AutoId;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="memberId"></param> 
        public Member(string memberId)
        {
            // A null argument is stored as is, replacing the string.Empty default; no other field
            // is touched.
            this._Memberid = memberId;
        }

        private int _AutoId;
        /// <summary>
        /// The string identifier used by the string constructor; it is independent of AutoId, and
        /// nothing here keeps the two in step.
        /// </summary>
        private string _Memberid = string.Empty;//会员编号
        private string _Fullname = string.Empty;//真实姓名
        /// <summary>
        /// Held exactly as assigned, with no transformation in this class. Both the Password and
        /// Pwd properties read and write this one field.
        /// </summary>
        private string _Password = string.Empty;//登陆密码
        private string _Pwdhint = string.Empty;//密码提示
        private string _Pwdhintanswer = string.Empty;//密码提示回答
        private string _Telephone = string.Empty;//电话号码
        private string _Cellphone = string.Empty;//手机号码
        private string _Fax = string.Empty;//传真号码
        private string _Email=string.Empty;//Email
        private string _Origin=string.Empty;//会员来源
        /// <summary>
        /// Nullable, so an unset value (null) is distinct from both true and false; this class does
        /// not define which sex each boolean means.
        /// </summary>
        private bool? _Sex;//性别
        private string _Address = string.Empty;//地址
        private string _Zipcode = string.Empty;//邮政编码
        /// <summary>
        /// Kept as a string, so no date parsing or format check happens here; any text, including
        /// empty, is accepted.
        /// </summary>
        private string _Birthday = string.Empty;//生日
        private string _Qq = string.Empty;//QQ号码
        private string _Msn=string.Empty;//MSN号码
        private string _Othercontactmethod=string.Empty;//其他联系方式
        private string _Companyname=string.Empty;//单位名称
        private string _Firmcontactmethod=string.Empty;//单位联系方式
        private string _Firmintroduction=string.Empty;//公司简介
        private DateTime _Addingtime;//注册时间
        private DateTime _Alteringtime;//修改时间
        /// <summary>
        /// Starts at DateTime.MinValue, which is what a member reports until a login time is
        /// assigned.
        /// </summary>
        private DateTime _Lastlogingtime;//最后一次登陆时间
        /// <summary>
        /// Not incremented by anything in this class; callers must update it alongside
        /// LastLogingTime.
        /// </summary>
        private int _Loginnum;//登陆次数
        private string _Introduction=string.Empty;//个人简介
        /// <summary>
        /// An int reference to a rank record, 0 by default; no check that the rank exists.
        /// </summary>
        private int _Rankid;//会员级别工号
        /// <summary>
        /// Integer points with no bounds; the setter accepts negative values and arithmetic on it
        /// is left to callers.
        /// </summary>
        private int _Pointnum;//会员积分
        /// <summary>
        /// Balance and total spending are decimals so amounts stay exact; nothing here keeps
        /// TotalConsumingSum in step with any spending records.
        /// </summary>
        private decimal _Accountbalance;//账户余额
        private decimal _Totalconsumingsum;//累计消费金额 
        private string _Regip=string.Empty;//注册IP地址
        /// <summary>
        /// Holds another member's identifier as plain text; there is no check that it refers to an
        /// existing member or differs from MemberId.
        /// </summary>
        private string _Recommendmanid=string.Empty;//推荐人
        /// <summary>
        /// Three-state flags: callers must treat null separately from false when testing
        /// verification or ban state.
        /// </summary>
        private bool? _Isverified;//是否认证
        private bool? _Isbanned;//是否锁定
        /// <summary>
        /// BanPeriod is an int whose unit this class does not fix; together with BanTime it
        /// describes a ban, but nothing here computes when a ban ends or clears IsBanned.
        /// </summary>
        private int _Banperiod;//锁定时间
        private DateTime _Bantime;//锁定的时间
        private string _Backremarks=string.Empty;//后台备注
        private string _languages = string.Empty;//语种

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
        /// 会员编号
        /// </summary>
        public string MemberId
        {
            set { this._Memberid = value; }
            get { return this._Memberid; }
        }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string FullName
        {
            set { this._Fullname = value; }
            get { return this._Fullname; }
        }
        /// <summary>
        /// 登陆密码
        /// </summary>
        public string Password
        {
            set { this._Password = value; }
            get { return this._Password; }
        }
        /// <summary>
        /// 密码提示
        /// </summary>
        public string PwdHint
        {
            set { this._Pwdhint = value; }
            get { return this._Pwdhint; }
        }
        /// <summary>
        /// 密码提示回答
        /// </summary>
        public string PwdHintAnswer
        {
            set { this._Pwdhintanswer = value; }
            get { return this._Pwdhintanswer; }
        }
        /// <summary>
        /// 电话号码
        /// </summary>
        public string Telephone
        {
            set { this._Telephone = value; }
            get { return this._Telephone; }
        }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string CellPhone
        {
            set { this._Cellphone = value; }
            get { return this._Cellphone; }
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
        /// Email
        /// </summary>
        public string Email
        {
            set { this._Email = value; }
            get { return this._Email; }
        }
        /// <summary>
        /// 会员来源
        /// </summary>
        public string Origin
        {
            set { this._Origin = value; }
            get { return this._Origin; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public bool? Sex
        {
            set { this._Sex = value; }
            get { return this._Sex; }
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
        /// 邮政编码
        /// </summary>
        public string ZipCode
        {
            set { this._Zipcode = value; }
            get { return this._Zipcode; }
        }
        /// <summary>
        /// 生日
        /// </summary>
        public string BirthDay
        {
            set { this._Birthday = value; }
            get { return this._Birthday; }
        }
        /// <summary>
        /// QQ号码
        /// </summary>
        public string QQ
        {
            set { this._Qq = value; }
            get { return this._Qq; }
        }
        /// <summary>
        /// MSN号码
        /// </summary>
        public string Msn
        {
            set { this._Msn = value; }
            get { return this._Msn; }
        }
        /// <summary>
        /// 其他联系方式
        /// </summary>
        public string OtherContactMethod
        {
            set { this._Othercontactmethod = value; }
            get { return this._Othercontactmethod; }
        }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string CompanyName
        {
            set { this._Companyname = value; }
            get { return this._Companyname; }
        }
        /// <summary>
        /// 单位联系方式
        /// </summary>
        public string FirmContactMethod
        {
            set { this._Firmcontactmethod = value; }
            get { return this._Firmcontactmethod; }
        }
        /// <summary>
        /// 公司简介
        /// </summary>
        public string FirmIntroduction
        {
            set { this._Firmintroduction = value; }
            get { return this._Firmintroduction; }
        }
        /// <summary>
        /// 注册时间
        /// </summary>
        public DateTime AddingTime
        {
            set { this._Addingtime = value; }
            get { return this._Addingtime; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime AlteringTime
        {
            set { this._Alteringtime = value; }
            get { return this._Alteringtime; }
        }
        /// <summary>
        /// 最后一次登陆时间
        /// </summary>
        public DateTime LastLogingTime
        {
            set { this._Lastlogingtime = value; }
            get { return this._Lastlogingtime; }
        }
        /// <summary>
        /// 登陆次数
        /// </summary>
        public int LoginNum
        {
            set { this._Loginnum = value; }
            get { return this._Loginnum; }
        }
        /// <summary>
        /// 个人简介
        /// </summary>
        public string Introduction
        {
            set { this._Introduction = value; }
            get { return this._Introduction; }
        }
        /// <summary>
        /// 会员级别工号
        /// </summary>
        public int RankId
        {
            set { this._Rankid = value; }
            get { return this._Rankid; }
        }
        /// <summary>
        /// 会员积分
        /// </summary>
        public int PointNum
        {
            set { this._Pointnum = value; }
            get { return this._Pointnum; }
        }
        /// <summary>
        /// 账户余额
        /// </summary>
        public decimal AccountBalance
        {
            set { this._Accountbalance = value; }
            get { return this._Accountbalance; }
        }
        /// <summary>
        /// 累计消费金额
        /// </summary>
        public decimal TotalConsumingSum
        {
            set { this._Totalconsumingsum = value; }
            get { return this._Totalconsumingsum; }
        }
        /// <summary>
        /// 注册IP地址
        /// </summary>
        public string RegIp
        {
            set { this._Regip = value; }
            get { return this._Regip; }
        }
        /// <summary>
        /// 推荐人
        /// </summary>
        public string RecommendManId
        {
            set { this._Recommendmanid = value; }
            get { return this._Recommendmanid; }
        }
        /// <summary>
        /// 是否认证
        /// </summary>
        public bool? IsVerified
        {
            set { this._Isverified = value; }
            get { return this._Isverified; }
        }
        /// <summary>
        /// 是否锁定
        /// </summary>
        public bool? IsBanned
        {
            set { this._Isbanned = value; }
            get { return this._Isbanned; }
        }
        /// <summary>
        /// 锁定时间
        /// </summary>
        public int BanPeriod
        {
            set { this._Banperiod = value; }
            get { return this._Banperiod; }
        }
        /// <summary>
        /// 锁定的时间
        /// </summary>
        public DateTime BanTime
        {
            set { this._Bantime = value; }
            get { return this._Bantime; }
        }
        /// <summary>
        /// 后台备注
        /// </summary>
        public string BackRemarks
        {
            set { this._Backremarks = value; }
            get { return this._Backremarks; }
        }

        #region 扩展属性

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Defaults to page 1 with one row per page; zero or negative values are stored without
        /// complaint.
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
            // Assigning null throws NullReferenceException from ToString rather than storing null,
            // unlike the member's other string setters.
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
        /// <summary>
        /// Declared after the extension region but is an ordinary member field; it is null until
        /// set, distinct from false.
        /// </summary>
        private bool? _IsOpenSmsConfirmPay;
        public bool? IsOpenSmsConfirmPay
        {
            get { return _IsOpenSmsConfirmPay; }
            set { _IsOpenSmsConfirmPay = value; }
        }
        /// <summary>
        /// Same field as Password.
        /// </summary>
        public string Pwd
        {
            // Assigning Pwd replaces the value Password returns, and the reverse, so the last
            // write through either name wins.
            set { this._Password = value; }
            get { return this._Password; }
        }
    }
}
