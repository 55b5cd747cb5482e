/*
 * Runs the member area of the shop: static helpers read form fields from
 * HttpContext.Current.Request and the member id from MisaZoCookie, call MisaZo.Logic.Shop for
 * storage, and either return HTML fragments for a page to insert or answer with alert scripts and
 * redirects. The helpers that take an out count render one page of rows as ul lists, then reuse
 * the same query model with a count(*) column list to report the total across all pages.
 * Registration, login, profile edits and password reset all pass "MD5" to Util.EncryptPassword, so
 * values stored by one path compare with values computed by another. Password recovery is a
 * three-call sequence, FindMemberId, then FindPwdHint, then EditPwd, linked by the FindPwdMemberId
 * session entry. Login also reads the CheckCode session entry for its captcha.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Pay;
using MisaZo.Plugin;
using MisaZo.Config;

namespace MisaZo.Web.Html
{
    public partial class HtmlUser : System.Web.UI.Page
    {
        #region 用户注册
        /// <summary>
        /// 用户注册
        /// </summary>
        public static void AddMember()
        {
            // Builds a Member entirely from request fields, rejects a clashing user name, inserts
            // the record, then mails a notice, writes a login log and a member cookie, and
            // redirects to RegInfo.htm.
            Member pMember = new Member();
            //后台会员管理字段
            pMember.AddingTime = System.DateTime.Now;
            pMember.Address = HttpContext.Current.Request["txtAddress"].ToString();
            pMember.BirthDay = HttpContext.Current.Request["txtBirthDay"].ToString();
            pMember.CellPhone = HttpContext.Current.Request["txtCellPhone"].ToString();
            pMember.Email = HttpContext.Current.Request["txtEmail"].ToString();
            pMember.FullName = HttpContext.Current.Request["txtFullName"].ToString();
            pMember.Introduction = HttpContext.Current.Request["txtIntroduction"].ToString();
            // Only the result of Util.EncryptPassword with "MD5" is kept; MemberLogin and EditPwd
            // call it with the same argument, so the stored value and the value computed at login
            // compare directly.
            pMember.Password = Util.EncryptPassword(HttpContext.Current.Request["txtPassword"].ToString(), "MD5");
            pMember.IsVerified = false;
            pMember.IsBanned = false;
            pMember.LastLogingTime = System.DateTime.Now;
            pMember.LoginNum = 0;
            pMember.MemberId = HttpContext.Current.Request["txtUserName"].ToString();
            pMember.Msn = HttpContext.Current.Request["txtMSN"].ToString();
            // Origin joins the three region fields with fixed suffixes: Province "A", City "B" and
            // District "C" give "A省B市C". Empty fields still leave the suffixes, giving "省市".
            pMember.Origin = HttpContext.Current.Request["Province"].ToString() + ("省") + HttpContext.Current.Request["City"].ToString() + ("市") + HttpContext.Current.Request["District"].ToString();
            pMember.PwdHint = HttpContext.Current.Request["txtPwdHint"].ToString();
            pMember.PwdHintAnswer = HttpContext.Current.Request["txtPwdHintAnswer"].ToString();
            pMember.QQ = HttpContext.Current.Request["txtQQ"].ToString();
            pMember.RecommendManId = HttpContext.Current.Request["txtRecommendManId"].ToString();
            // When the form leaves the recommender blank, the value from
            // MisaZoCookie.ReadPromotionUserId is used instead, so the recommender can come from
            // the cookie as well as from the form.
            if (pMember.RecommendManId.Length == 0) pMember.RecommendManId = MisaZoCookie.ReadPromotionUserId();
            pMember.RegIp = Util.GetUserIP();
            // Sex becomes true only when rblSex converts to 1; every other converted value gives
            // false.
            if (Util.ChangeStrToInt(HttpContext.Current.Request["rblSex"].ToString()) == 1)
            {
                pMember.Sex = true;
            }
            else
            {
                pMember.Sex = false;
            }
            pMember.Telephone = HttpContext.Current.Request["txtTelephone"].ToString();
            pMember.ZipCode = HttpContext.Current.Request["txtZipCode"].ToString();

            // CheckMember is asked with false before any insert; a result above 0 is treated as a
            // clashing user name, an alert script is written to the response and the method
            // returns with nothing saved.
            if (MisaZo.Logic.Shop.CheckMember(pMember, false) > 0)
            {
                HttpContext.Current.Response.Write("<script>alert('用户名重复导致注册失败!请重新操作.');history.href('UserReg.aspx')</script>");
                return;
            }
            // AddMember above 0 counts as success; only then are the mail, the log and the cookie
            // handled, otherwise an error script is queued through Util.ExecuteServerScript.
            if (MisaZo.Logic.Shop.AddMember(pMember) > 0)
            {
                // The body fragment is built once and used both as the mail content and as the
                // content of the stored SendMail record.
                string regBody = CreateRegBody(pMember.MemberId, pMember.FullName, pMember.Email, pMember.RegIp);
                //发送Email
                string smtpServer = string.Empty;
                string mailFrom = string.Empty;
                string mailPwd = string.Empty;
                string SiteDomain = string.Empty;
                // Mail settings come from the cache under "EmailConfig" for the member's language;
                // if nothing is cached the whole mail step is skipped, but the log, cookie and
                // redirect below still run.
                object cachedObj = Global.GetCachedData("EmailConfig", MisaZoCookie.ReadMemberLanguage());
                if (cachedObj != null)
                {
                    EmailConfig ec = (EmailConfig)cachedObj;
                    mailFrom = ec.Email;
                    mailPwd = ec.Pwd;
                    smtpServer = ec.SmtpServer;
                    // The cached "Config" entry for the same language is cast directly; its
                    // SiteDomain becomes the link placed at the foot of the mail by SendEmail.
                    MisaZo.Entity.Config Config = (MisaZo.Entity.Config)Global.GetCachedData("Config", MisaZoCookie.ReadMemberLanguage());
                    SiteDomain = Config.SiteDomain;
                    bool isSended = SendEmail(mailFrom, pMember.Email, "新会员注册", regBody, mailPwd, smtpServer, SiteDomain);
                    // A record of the message is stored through AddSendMail only when SendEmail
                    // reports success; a failed send leaves no record and does not stop the
                    // registration.
                    if (isSended)
                    {
                        SendMail sm = new SendMail();
                        sm.Content = regBody;
                        sm.Languages = MisaZoCookie.ReadMemberLanguage();
                        sm.Receiver = mailFrom;
                        sm.Sender = mailFrom;
                        sm.Title = "新会员注册";
                        MisaZo.Logic.Shop.AddSendMail(sm);
                    }
                }
                // The new member is treated as logged in right away, so a successful member login
                // is logged before the cookie is written.
                LoginLog Model = new LoginLog();
                Model.LogResult = "登录成功!";
                Model.IsMember = true;
                MisaZo.Logic.Shop.AddLoginLog(Model);
                // TimeSpan(24, 20, 20) is 24 hours, 20 minutes and 20 seconds, so the cookie
                // written below lasts one day plus 20 minutes 20 seconds.
                TimeSpan timeSpan = new TimeSpan(24, 20, 20);
                MisaZoCookie.WriteMemberCookie(pMember.MemberId, MisaZoCookie.ReadMemberLanguage(), timeSpan);
                // Response.Redirect ends the current response, so this is the last step of a
                // successful registration.
                HttpContext.Current.Response.Redirect("RegInfo.htm");
            }
            else
            {
                // The error script is only reached when AddMember returns 0 or less after the name
                // check passed.
                Util.ExecuteServerScript("ReError", "alert('未知错误导致注册失败!请重新操作.');history.href('UserReg.aspx')");
            }
        }

        /// <summary>
        /// 创建注册内容
        /// </summary>
        /// <param name="regId">账号</param>
        /// <param name="regName">姓名</param>
        /// <param name="regEmail">邮箱</param>
        /// <param name="regIp">注册Ip</param>
        public static string CreateRegBody(string regId, string regName, string regEmail, string regIp)
        {
            // Builds the plain registration summary: account, name, email, IP and the current
            // time, one per line with br breaks, inside one div with a 5px margin; the values are
            // appended as given.
            StringBuilder sbRegBody = new StringBuilder();
            sbRegBody.Append("<div style='margin:5px;'>");
            sbRegBody.Append("账号:");
            sbRegBody.Append(regId);
            sbRegBody.Append("<br/>");
            sbRegBody.Append("姓名:");
            sbRegBody.Append(regName);
            sbRegBody.Append("<br/>");
            sbRegBody.Append("邮箱:");
            sbRegBody.Append(regEmail);
            sbRegBody.Append("<br/>");
            sbRegBody.Append("Ip:");
            sbRegBody.Append(regIp);
            sbRegBody.Append("<br/>");
            sbRegBody.Append("时间:");
            // DateTime.Now.ToString() follows the server's current culture, so the time text in
            // the mail changes with server settings.
            sbRegBody.Append(System.DateTime.Now.ToString());
            sbRegBody.Append("<br/>");
            sbRegBody.Append("</div>");
            return sbRegBody.ToString();
        }
        /// <summary>
        /// 新用户注册发送邮件
        /// </summary>
        /// <param name="mailFrom">发送邮箱</param>
        /// <param name="mailTo">收件邮箱</param>
        /// <param name="mailTitle">邮件主题</param>
        /// <param name="mailBody">邮件正文</param>
        /// <param name="mailPwd">发件邮箱密码</param>
        /// <param name="smtpServer">Smtp地址</param>
        public static bool SendEmail(string mailFrom, string mailTo, string mailTitle, string mailBody, string mailPwd, string smtpServer, string siteDomain)
        {
            // Wraps the body fragment into a full XHTML page: an inline style block, a bordered
            // box with a heading, the body, then a link whose href and visible text are both
            // siteDomain.
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
            sb.Append("<html xmlns='http://www.w3.org/1999/xhtml' ><head><style>");
            sb.Append(".bgstyle{ width: 90%;height: 15%; margin: 0px auto; margin-bottom:20px; border:1px solid #96C2F1; background-color: #EFF7FF;font-size:11px;}\n");
            sb.Append(".bgstyle h5{margin: 1px;background-color: #B2D3F5;height: 24px;font-size:12px;color:#6699cc}</style>\n");
            sb.Append("</head><body><div class='bgstyle'><h5>网站新会员注册");
            sb.Append("</h5>");
            sb.Append(mailBody);
            sb.Append("<a target='_blank' href='");
            sb.Append(siteDomain);
            sb.Append("'>[");
            sb.Append(siteDomain);
            sb.Append("]</a>");
            sb.Append("</div></body></html>");
            // This Mail.SendMail overload returns an int; only 0 is taken as sent, any other value
            // makes the method return false.
            int flag = Mail.SendMail(mailFrom, mailTo, mailTitle, sb.ToString(), mailPwd, smtpServer);
            if (flag == 0)
            {
                return true;
            }
            else 
            {
                return false;
            }
        }
        #endregion
        #region 检查会员ID是否可用
        /// <summary>
        /// 检查会员ID是否可用
        /// </summary>
        public static bool CheckMemberId(string MemberId, string Email, bool roler)
        {
            // Returns true when the id is free: a CheckMember result of 0 or less gives true,
            // above 0 gives false. FindMemberId passes false for roler and reads true as no
            // matching member.
            Member pMember = new Member();
            pMember.MemberId = MemberId;
            pMember.Email = Email;
            if (MisaZo.Logic.Shop.CheckMember(pMember, roler) > 0)
                return false;
            return true;
        }
        #endregion

        #region 修改会员资料
        /// <summary>
        /// 修改会员资料
        /// </summary>
        public static void EditMember()
        {
            // Rebuilds the logged-in member's profile from the form and saves it through
            // EditUIMemberId; the member id comes from the cookie, never from a form field, so
            // only the current member's record is targeted.
            Member pMember = new Member();
            string BirthDay = HttpContext.Current.Request["txtBirthDay"].ToString();
            // An empty birthday is replaced by the current date-time string rather than being
            // saved empty.
            pMember.BirthDay = string.IsNullOrEmpty(BirthDay) ? System.DateTime.Now.ToString() : BirthDay;
            pMember.CellPhone = HttpContext.Current.Request["txtCellPhone"].ToString();
            pMember.Email = HttpContext.Current.Request["txtEmail"].ToString();
            pMember.FullName = HttpContext.Current.Request["txtFullName"].ToString();
            pMember.Introduction = HttpContext.Current.Request["txtIntroduction"].ToString();
            pMember.Msn = HttpContext.Current.Request["txtMSN"].ToString();
            pMember.OtherContactMethod = HttpContext.Current.Request["txtOtherContactMethod"].ToString();
            // The stored record is loaded so blank password and blank hint answer fields keep
            // their stored values instead of being overwritten with empty text.
            Member stored = GetMemberInfo();
            // A typed password is hashed as at registration; a blank one reuses stored.Password,
            // which already holds the hashed value, so it is not hashed a second time.
            if (HttpContext.Current.Request["txtPassword"].ToString() != "")
            {
                pMember.Password = Util.EncryptPassword(HttpContext.Current.Request["txtPassword"].ToString(), "MD5");
            }
            else 
            {
                pMember.Password = stored.Password;
            }
            pMember.PwdHint = HttpContext.Current.Request["txtPwdHint"].ToString();
            string PwdHintAnswer = HttpContext.Current.Request["txtPwdHintAnswer"].ToString();
            // Only the hint answer falls back to the stored value; the hint question itself is
            // always taken from the form, even when blank.
            pMember.PwdHintAnswer = string.IsNullOrEmpty(PwdHintAnswer) ? stored.PwdHintAnswer : PwdHintAnswer;
            pMember.QQ = HttpContext.Current.Request["txtQQ"].ToString();
            pMember.Telephone = HttpContext.Current.Request["txtTelePhone"].ToString();


            pMember.Address = HttpContext.Current.Request["txtAddress"].ToString();
            pMember.ZipCode = HttpContext.Current.Request["txtZipCode"].ToString();
            pMember.CompanyName = HttpContext.Current.Request["txtCompanyName"].ToString();
            pMember.FirmContactMethod = HttpContext.Current.Request["txtFirmContactMethod"].ToString();
            pMember.FirmIntroduction = HttpContext.Current.Request["txtFirmIntroduction"].ToString();
            pMember.MemberId =  MisaZoCookie.ReadMemberId();
            pMember.Fax = HttpContext.Current.Request["txtFax"].ToString();
            //更新操作
            int resultId = MisaZo.Logic.Shop.EditUIMemberId(pMember);
            if (resultId > 0)
            {
                Util.UIAlert("修改成功", "userinfo.aspx", null);
            }
            else
            {
                Util.UIAlert("修改失败", "userinfo.aspx", null);
            }
        }
        #endregion

        #region 会员登录
        /// <summary>
        /// 会员登录
        /// </summary>
        public static void MemberLogin(string Url)
        {

            // Reads account, password and captcha from the request; the captcha is lowercased here
            // and the session code is lowercased below, so "AbC" typed against a stored "abc"
            // matches.
            string txtAccount = HttpContext.Current.Request["txtAccount"].ToString();
            string txtPassword = HttpContext.Current.Request["txtPassword"].ToString();
            string txtVerificationCode = HttpContext.Current.Request["txtVerificationCode"].ToString().ToLower();
            bool flag = false;
            // When the session holds no CheckCode, flag stays false and the captcha error is shown
            // even if account and password are right.
            if (HttpContext.Current.Session["CheckCode"] != null)
            {
                string verCode = HttpContext.Current.Session["CheckCode"].ToString().ToLower();
                if (txtVerificationCode == verCode)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            if (flag == true)
            {
                // An empty account or password skips the database lookup and shows the generic
                // account error.
                if (!string.IsNullOrEmpty(txtAccount) && !string.IsNullOrEmpty(txtPassword))
                {

                    Member pMember = new Member();
                    pMember.MemberId = txtAccount;
                    // The typed password is hashed with the same "MD5" argument used at
                    // registration before SearchUIMember compares it.
                    pMember.Password = Util.EncryptPassword(txtPassword, "MD5");

                    // The result picks the branch: above 0 logs in, exactly -1 reports a banned
                    // account, and 0 or any value below -1 both give the same account error.
                    int resultId = MisaZo.Logic.Shop.SearchUIMember(pMember);

                    if (resultId > 0)
                    {
                        // The cookie lifetime is Global.MemberCookieCycleNum whole days; a value
                        // of 7 gives a seven-day TimeSpan.
                        TimeSpan timeSpan = TimeSpan.FromDays(Global.MemberCookieCycleNum);

                        // Util.MemberLogin receives the account, an empty second argument, the
                        // lifetime and the rank discount looked up for this member; the browser is
                        // then sent to the Url chosen by the caller.
                        Util.MemberLogin(txtAccount, "", timeSpan, MisaZo.Logic.Shop.GetRankDiscountByMemberId(new Member(txtAccount)));
                        HttpContext.Current.Response.Redirect(Url);

                    }
                    else if (resultId == -1)
                    {
                        Util.UIAlert("您的帐号已被禁用!暂时不能登录使用!", "UserLogin.aspx", null);
                        return;
                    }
                    else if (resultId < -1)
                    {
                        Util.UIAlert("您的帐号有误!请重新输入!", "UserLogin.aspx", null);
                        return;
                    }
                    else
                    {
                        Util.UIAlert("您的帐号有误!请重新输入!", "UserLogin.aspx", null);
                        return;
                    }
                }
                else
                {
                    Util.UIAlert("您的帐号有误!请重新输入!", "UserLogin.aspx", null);
                    return;
                }
            }
            else
            {
                Util.UIAlert("您输入的验证码不正确!请重新输入!", "UserLogin.aspx", null);
                return;
            }
        }
        #endregion
        #region 读取主页中的会员订单信息
        /// <summary>
        /// 读取主页中的会员订单信息
        /// </summary>
        public static string GetMemberOrderList(out int recordCount)
        {
            // Renders the member's uncanceled orders, up to 16 rows with six columns, and reports
            // the total in recordCount; the model is changed for counting only after the rows are
            // rendered, so this order of steps matters.
            recordCount = 0;
            StringBuilder tempStr = new StringBuilder();
            OrderInfo oi = new OrderInfo();
            oi.MemberId = MisaZoCookie.ReadMemberId();
            oi.ColumnList = "[AutoId],[OrderId],[PayModeId],[TotalCost],[OrderStatusId],[AddingTime]";
            oi.IsCanceled = false;
            oi.PageSize = 16;
            using (DataSet ds = MisaZo.Logic.Shop.SearchOrderInfo(oi))
            {
                if (ds != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];
                        tempStr.Append("<ul>");
                        // Each order is one ul: the OrderId linked to OrderSummary.aspx by AutoId,
                        // pay mode name, total cost, status name, time and a cancel link that
                        // calls the page's UrlInfo script with AutoId.
                        tempStr.Append("<li class=\"col1\">\r\n<a href=\"OrderSummary.aspx?orderid=" + dr["AutoId"].ToString() + "\">" + dr["OrderId"].ToString() + "</a></li>\r\n");
                        // dr["orderid"] reads the OrderId column, because DataColumnCollection
                        // finds column names without regard to letter case.
                        tempStr.Append("<li class=\"col2\">" + HtmlContent.GetOrderPayModeName(dr["orderid"].ToString()) + "</li>\r\n");
                        tempStr.Append("<li class=\"col3\">" + dr["TotalCost"].ToString() + "</li>\r\n");

                        tempStr.Append("<li class=\"col4\">" + MisaZo.Logic.Shop.GetStatusName(Util.ChangeStrToInt(dr["OrderStatusId"].ToString())) + "</li>\r\n");
                       
                        tempStr.Append("<li class=\"col5\">" + dr["AddingTime"].ToString() + "</li>\r\n");
                        tempStr.Append("<li class=\"col6\"><a href=\"javascript:UrlInfo('" + dr["AutoId"].ToString() + "')\">取消</a></li>\r\n");
                        tempStr.Append("</ul>\r\n");
                    }
                }
            }
            // The count reuses the model with MemberId and IsCanceled still set, so it counts the
            // same uncanceled orders across all pages: 40 orders render 16 rows but give
            // recordCount 40.
            oi.ColumnList = "count(*)";
            oi.PageIndex = 1;
            oi.PageSize = 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchOrderInfo(oi))
            {
                // If the count query fails Util.CheckDataSet, recordCount keeps the 0 set on
                // entry.
                if (Util.CheckDataSet(ds))
                {
                    recordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            return tempStr.ToString();

        }

        #endregion

        #region 订单相关操作
        /// <summary>
        /// 获取会员订单详细
        /// </summary>
        public static OrderInfo GetMemberOrderInfo()
        {
            // Loads one order by the orderId page parameter; only positive ids are looked up, and
            // when the id is not positive or no row comes back the caller gets an OrderInfo
            // holding only default values.
            OrderInfo oi = new OrderInfo();
            if (Util.GetPageParamsAndToInt("orderId") > 0)
            {
                // The lookup uses the numeric AutoId carried in the page, the same value
                // GetMemberOrderList puts in its OrderSummary link, not the OrderId text shown to
                // members.
                using (DataSet ds = MisaZo.Logic.Shop.GetOrderInfo(Util.GetPageParamsAndToInt("orderId")))
                {
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables[0].Rows[0];
                            // Numeric, decimal, boolean and date columns go through the Util
                            // converters; text columns are copied as they are.
                            oi.AutoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
                            oi.OrderId = dr["OrderId"].ToString();
                            oi.PICode = dr["PICode"].ToString();
                            oi.TotalCost = Util.ChangeStrToDecimal(dr["TotalCost"].ToString());
                            oi.ReceiveSum = Util.ChangeStrToDecimal(dr["ReceiveSum"].ToString());
                            oi.MemberRemarks = dr["MemberRemarks"].ToString();
                            oi.PayModeId = Util.ChangeStrToInt(dr["PayModeId"].ToString());
                            oi.ShipingModeId = Util.ChangeStrToInt(dr["ShipingModeId"].ToString());
                            oi.OrderStatusId = Util.ChangeStrToInt(dr["OrderStatusId"].ToString());
                            oi.IsCanceled = Util.ChangeStrToBool(dr["IsCanceled"].ToString());
                            oi.DeliveryTime = Util.ConvertToDateTime(dr["DeliveryTime"].ToString());
                            oi.DeliveryManId = Util.ChangeStrToInt(dr["DeliveryManId"].ToString());
                            oi.ConsigneeName = dr["ConsigneeName"].ToString();

                            oi.Address = dr["Address"].ToString();
                            oi.ZipCode = dr["ZipCode"].ToString();
                            oi.Telephone = dr["Telephone"].ToString();
                            oi.CellPhone = dr["CellPhone"].ToString();
                            oi.Fax = dr["Fax"].ToString();
                            oi.Email = dr["Email"].ToString();
                            oi.AddingTime = Util.ConvertToDateTime(dr["AddingTime"].ToString());
                            oi.AlteringTime = Util.ConvertToDateTime(dr["AlteringTime"].ToString());
                            oi.BackRemarks = dr["BackRemarks"].ToString();
                            oi.ExpressBillCode = dr["ExpressBillCode"].ToString();
                            oi.PaidFlag = Util.ChangeStrToBool(dr["PaidFlag"].ToString());
                            oi.IsPayByCard = Util.ChangeStrToBool(dr["IsPayByCard"].ToString());
                            oi.RelatingCoupons = dr["RelatingCoupons"].ToString();
                            oi.PointsDonation = Util.ChangeStrToInt(dr["PointsDonation"].ToString());
                            oi.GoodsFee = Util.ChangeStrToDecimal(dr["GoodsFee"].ToString());
                            oi.PointHandled = Util.ChangeStrToBool(dr["PointHandled"].ToString());
                        }
                    }
                }
            }
            return oi;
        }
        #endregion

        #region 会员优惠券的HTML类
        /// <summary>
        /// 会员优惠券
        /// </summary>
        public static string GetMemberCoupon(out int recordCount)
        {
            // Renders up to 16 of the member's coupons and reports the total in recordCount, using
            // the same rows-then-count order as the order list.
            recordCount = 0;
            StringBuilder tempStr = new StringBuilder();
            Coupon coupon = new Coupon();
            coupon.UserId = MisaZoCookie.ReadMemberId();
            coupon.ColumnList = "*";
            coupon.PageSize = 16;
            using (DataSet ds = MisaZo.Logic.Shop.SearchCoupon(coupon))
            {
                if (ds != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];
                        tempStr.Append("<ul>");
                        tempStr.Append("<li class=\"col1\">" + dr["SerialNum"].ToString() + "</li>\r\n");
                        tempStr.Append("<li class=\"col2\">" + dr["FaceValue"].ToString() + "</li>\r\n");
                        tempStr.Append("<li class=\"col3\">" + dr["Balance"].ToString() + "</li>\r\n");
                        // bool.Parse accepts "True" or "False" in any letter case and throws
                        // FormatException on other text, so IsUsed must hold a boolean value.
                        tempStr.Append("<li class=\"col4\">" + ((bool.Parse(dr["IsUsed"].ToString())) ? "已使用" : "未使用") + "</li>\r\n");

                        // Validity is judged only by EndTime against the server clock: an EndTime
                        // of yesterday shows 已过期, any later time shows 正常, whatever IsUsed says.
                        if (Util.ConvertToDateTime(dr["EndTime"].ToString()) < System.DateTime.Now)
                        {
                            tempStr.Append("<li class=\"col4\">已过期</li>\r\n");
                        }
                        else
                        {
                            tempStr.Append("<li class=\"col5\">正常</li>\r\n");
                        }
                        tempStr.Append("<li class=\"col6\">" + dr["StartTime"].ToString() + "</li>\r\n");
                        tempStr.Append("<li class=\"col7\">" + dr["EndTime"].ToString() + "</li>\r\n");
                        tempStr.Append("</ul>\r\n");
                    }
                }
            }
            // The count keeps the UserId filter, so recordCount covers all of the member's
            // coupons, not only the 16 rendered.
            coupon.ColumnList = "count(*)";
            coupon.PageIndex = 1;
            coupon.PageSize = 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchCoupon(coupon))
            {
                if (Util.CheckDataSet(ds))
                {
                    recordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            return tempStr.ToString();
        }
        #endregion

        #region 收货人信息HTML类
        /// <summary>
        /// 会员地址HTML类
        /// </summary>
        public static string GetAddList(out int recordCount)
        {
            // Renders up to 16 of the member's consignee addresses with view, edit and delete
            // links, and reports the total in recordCount.
            recordCount = 0;
            StringBuilder tempStr = new StringBuilder();
            AddressList al = new AddressList();
            al.MemberId = MisaZoCookie.ReadMemberId();
            al.ColumnList = "*";
            al.PageSize = 16;
            using (DataSet ds = MisaZo.Logic.Shop.GetAddressList(al))
            {
                if (ds != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];
                        tempStr.Append("<ul>");
                        // DeliveryAreaId is parsed with int.Parse and turned into an area name by
                        // GetDeliveryAreaName, one extra lookup per row.
                        tempStr.Append("<li class=\"col1\" style=\"text-align:center;\">" + MisaZo.Logic.Shop.GetDeliveryAreaName(int.Parse(dr["DeliveryAreaId"].ToString())) + "</li>\r\n");
                        tempStr.Append("<li class=\"col2\" style=\"text-align:center;\">" + dr["Consignee"].ToString() + "</li>\r\n");
                        tempStr.Append("<li class=\"col3\" style=\"text-align:center;\">" + dr["CellPhone"].ToString() + "</li>\r\n");
                        tempStr.Append("<li class=\"col4\" style=\"text-align:center;\">" + dr["Email"].ToString() + "</li>\r\n");
                        tempStr.Append("<li class=\"col5\" style=\"text-align:center;\">" + dr["AddingTime"].ToString() + "</li>\r\n");
                        // The edit link passes AutoId under the key "addresid", the key
                        // GetMemberAddressList reads; the delete link calls the page's DelMsg
                        // script with the same AutoId.
                        tempStr.Append("<li class=\"col6\" style=\"text-align:left;\"><a href=\"UserAddressUpdate.aspx?addresid=" + dr["AutoId"].ToString() + "\">查看/编辑</a>&nbsp;<a href=\"javascript:DelMsg('" + dr["AutoId"].ToString() + "')\">删除</a></li>\r\n");
                        tempStr.Append("</ul>\r\n");
                    }
                }
            }
            al.ColumnList = "count(*)";
            al.PageIndex = 1;
            al.PageSize = 1;
            // Rows come from GetAddressList while the count comes from SearchAddressList; both
            // receive the same model carrying the member id.
            using (DataSet ds = MisaZo.Logic.Shop.SearchAddressList(al))
            {
                if (Util.CheckDataSet(ds))
                {
                    recordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            return tempStr.ToString();
        }
        /// <summary>
        /// 获取会员收货人信息
        /// </summary>
        public static AddressList GetMemberAddressList()
        {
            // Loads one of the member's addresses, chosen by the addresid page parameter, into an
            // AddressList model.
            AddressList pModel = new AddressList();
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            pModel.ColumnList = "*";
            // A result of -100 from GetPageParamsAndToInt is replaced by 0 before it becomes
            // AutoId; every other value is used as returned.
            pModel.AutoId = Util.GetPageParamsAndToInt("addresid") == -100 ? 0 : Util.GetPageParamsAndToInt("addresid");
            // The search filters by the cookie member and AutoId; the first row is copied into the
            // same model, and with no row the model keeps only MemberId, ColumnList and AutoId.
            using (DataSet ds = MisaZo.Logic.Shop.SearchAddressList(pModel))
            {
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        pModel.AutoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
                        pModel.DeliveryAreaId = Util.ChangeStrToInt(dr["DeliveryAreaId"].ToString());
                        pModel.Consignee = dr["Consignee"].ToString();
                        pModel.ZipCode = dr["ZipCode"].ToString();
                        pModel.CellPhone = dr["CellPhone"].ToString();
                        pModel.Fax = dr["Fax"].ToString();
                        pModel.Tel = dr["Tel"].ToString();
                        pModel.Address = dr["Address"].ToString();
                        pModel.Email = dr["Email"].ToString();
                        pModel.Remarks = dr["remarks"].ToString();
                    }
                }
            }
            return pModel;
        }
        #endregion

        #region 获取会员地址列表(支持2个DIV)
        /// <summary>
        /// 获取会员地址列表
        /// </summary>
        public static string GetMemberAddressListStr()
        {

            // Returns a dropdown of all the member's addresses, or an add-address link when there
            // are none.
            AddressList pModel = new AddressList();
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            StringBuilder sb = new StringBuilder();
            using (DataSet ds = MisaZo.Logic.Shop.GetAddressList(pModel))
            {
                if (Util.CheckDataSet(ds))
                {
                    // Choosing an entry navigates to shippingaddress.aspx with addresid set to the
                    // chosen AutoId, the parameter GetMemberAddressList reads.
                    sb.Append("<select onchange='window.location=\"shippingaddress.aspx?addresid=\"+this.options[this.selectedIndex].value' id='ddlMemberAddressList'>");
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];
                        // Option text is the consignee in brackets followed by the address, as
                        // "(Consignee)Address", and the value is the row's AutoId.
                        sb.Append("<option value=" + dr["autoid"].ToString() + ">(" + dr["Consignee"].ToString() + ")" + dr["Address"].ToString() + "</option>");
                    }
                    sb.Append("</select>");
                }
                else 
                {
                    // When Util.CheckDataSet rejects the result, a link to AddConsigneeInfo.aspx
                    // is returned instead of a select.
                    sb.Append("<a href=\"AddConsigneeInfo.aspx\">添加收货地址</a>");
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 添加和修改添加收货人信息
        /// <summary>
        /// 添加收货人信息
        /// </summary>
        public static void AddressList()
        {
            // Saves a new consignee address for the cookie member from the form, stamping
            // AddingTime with the current time.
            AddressList pModel = new AddressList();
            pModel.AddingTime = System.DateTime.Now;
            pModel.Address = HttpContext.Current.Request["txtAddress"].ToString();
            pModel.CellPhone = HttpContext.Current.Request["txtCellPhone"].ToString();
            pModel.Consignee = HttpContext.Current.Request["txtConsignee"].ToString();
            // txtAddressList must hold an integer area id; int.Parse throws FormatException
            // otherwise, before AddList runs, so nothing is saved.
            pModel.DeliveryAreaId = int.Parse(HttpContext.Current.Request["txtAddressList"].ToString());
            pModel.Email = HttpContext.Current.Request["txtEmail"].ToString();
            pModel.Fax = HttpContext.Current.Request["txtFax"].ToString();
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            pModel.Tel = HttpContext.Current.Request["txtTel"].ToString();
            pModel.ZipCode = HttpContext.Current.Request["txtZipCode"].ToString();
            // AddList above 0 queues a success alert; any other result queues a failure alert that
            // steps the browser back.
            if (MisaZo.Logic.Shop.AddList(pModel) > 0)
            {
                Util.ExecuteServerScript("ReError", "alert('添加成功!');history.href('UserAddress.aspx')");
            }
            else
            {
                Util.ExecuteServerScript("ReError", "alert('添加失败!');history.back()");
            }
        }
        /// <summary>
        /// 修改收货人信息
        /// </summary>
        public static void UpdateAddressList()
        {
            // Updates an existing address: the row is picked by the hidden txtAutoId field, the
            // owner comes from the cookie, and AlteringTime is set instead of AddingTime.
            AddressList pModel = new AddressList();
            pModel.AlteringTime = System.DateTime.Now;
            pModel.AutoId = int.Parse(HttpContext.Current.Request["txtAutoId"].ToString());
            pModel.Address = HttpContext.Current.Request["txtAddress"].ToString();
            pModel.CellPhone = HttpContext.Current.Request["txtCellPhone"].ToString();
            pModel.Consignee = HttpContext.Current.Request["txtConsignee"].ToString();
            // Like AutoId above, the area id goes through int.Parse, so a non-integer value throws
            // before EditList runs.
            pModel.DeliveryAreaId = int.Parse(HttpContext.Current.Request["txtAddressList"].ToString());
            pModel.Email = HttpContext.Current.Request["txtEmail"].ToString();
            pModel.Fax = HttpContext.Current.Request["txtFax"].ToString();
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            pModel.Tel = HttpContext.Current.Request["txtTel"].ToString();
            pModel.ZipCode = HttpContext.Current.Request["txtZipCode"].ToString();
            // EditList above 0 queues the success alert, anything else the failure alert with
            // history.back.
            if (MisaZo.Logic.Shop.EditList(pModel) > 0)
            {
                Util.ExecuteServerScript("ReError", "alert('更新成功!');history.href('UserAddress.aspx')");
            }
            else
            {
                Util.ExecuteServerScript("ReError", "alert('更新失败!');history.back()");
            }
        }
        #endregion

        #region 地址的HTML
        /// <summary>
        /// 地址HTML
        /// </summary>
        public static string GetMemberAddressOption()
        {
            // Lists every delivery area returned by GetDeliveryArea(0, true) as an option with
            // AutoId as value and AreaName as text; a null result gives an empty string.
            StringBuilder sb = new StringBuilder();
            using (DataSet dsDeliveryArea = MisaZo.Logic.Shop.GetDeliveryArea(0, true))
            {
                if (dsDeliveryArea != null)
                {
                    for (int i = 0; i < dsDeliveryArea.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = dsDeliveryArea.Tables[0].Rows[i];
                        sb.Append("<option value=\"" + dr["AutoId"].ToString() + "\">" + dr["AreaName"].ToString() + "</option>\r\n");
                    }
                }
                dsDeliveryArea.Dispose();
            }
            return sb.ToString();
        }
        /// <summary>
        /// Same list as the parameterless overload, but the row whose AutoId text equals
        /// Id.ToString() is marked selected; Id 5 selects the row with AutoId "5", and when no row
        /// matches none is selected.
        /// </summary>
        public static string GetMemberAddressOption(int Id)
        {
            StringBuilder sb = new StringBuilder();
            using (DataSet dsDeliveryArea = MisaZo.Logic.Shop.GetDeliveryArea(0, true))
            {
                if (dsDeliveryArea != null)
                {
                    for (int i = 0; i < dsDeliveryArea.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = dsDeliveryArea.Tables[0].Rows[i];
                        if (dr["AutoId"].ToString() == Id.ToString())
                        {
                            sb.Append("<option selected=\"selected\" value=\"" + dr["AutoId"].ToString() + "\">" + dr["AreaName"].ToString() + "</option>\r\n");
                        }
                        else
                        {
                            sb.Append("<option value=\"" + dr["AutoId"].ToString() + "\">" + dr["AreaName"].ToString() + "</option>\r\n");
                        }
                    }
                }
                dsDeliveryArea.Dispose();
            }
            return sb.ToString();
        }
        #endregion

        #region 会员收藏HTML类
        /// <summary>
        /// 会员收藏
        /// </summary>
        public static string GetMemberCollection()
        {
            StringBuilder sbMemberCollection = new StringBuilder();
            MemberCollection pModel = new MemberCollection();
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            return sbMemberCollection.ToString();
        }
        /// <summary>
        /// 删除会员单个收藏
        /// </summary>
        public static bool DelMemberCollection()
        {
            // Deletes one saved item chosen by the "id" page parameter, scoped to the cookie
            // member; true only when the delete reports more than 0 rows.
            MemberCollection pModel = new MemberCollection();
            pModel.AutoId = Util.GetPageParamsAndToInt("id");
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            if (MisaZo.Logic.Shop.DelMemberCollectionByMemberId(pModel) > 0)
            {
                return true;
            }
            return false;
        }
        #endregion


        #region 用户信息管理中的商品短缺信息

        /// <summary>
        /// 读取商品短缺信息
        /// </summary>
        public static string GetMemberItemShortage(out int recordCount)
        {
            // Renders one page of the member's shortage requests, 16 per page, and reports the
            // total in recordCount.
            recordCount = 0;
            StringBuilder sb = new StringBuilder();
            ItemShortage pModel = new ItemShortage();
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            pModel.PageSize = 16;
            pModel.ColumnList = "*";
            // The Page parameter picks the page; zero, negative or missing gives 1, so Page=3 asks
            // for the third page of 16.
            pModel.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchItemShortage(pModel))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];                        
                        sb.Append("<ul>\r\n");
                        sb.Append("<li class=\"col1\">" + dr["ProInNeedName"].ToString() + "</li>\r\n");
                        sb.Append("<li class=\"col2\">" + dr["NeedNum"].ToString() + "</li>\r\n");
                        // AddingTime is reformatted as yyyy-MM-dd, dropping the time of day.
                        sb.Append("<li class=\"col3\">" + Util.ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy-MM-dd") + "</li>\r\n");
                        sb.Append("</ul>\r\n");                      
                    }
                }
            }
            // The count resets paging after the rows are rendered and keeps the member filter, so
            // recordCount covers every page.
            pModel.ColumnList = "count(*)";
            pModel.PageIndex = 1;
            pModel.PageSize = 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchItemShortage(pModel))
            {
                if (Util.CheckDataSet(ds))
                {
                    recordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            
            return sb.ToString();
        }


        #endregion

        #region 订单管理中的产品结算类别信息
        /// <summary>
        /// 用户详细订单
        /// </summary>
        public static string GetMemberOrderDetail()
        {
            // Renders the line items of one order, chosen by the orderId page parameter, one ul
            // per item.
            StringBuilder sbMemberOrderDetail = new StringBuilder();
            // A non-positive orderId redirects to UserOrderInfo.aspx; Response.Redirect ends the
            // response, so no list is produced.
            if (Util.GetPageParamsAndToInt("orderId") > 0)
            {
                OrderDetails pModel = new OrderDetails();
                pModel.OrderAutoId = Util.GetPageParamsAndToInt("orderId");
                using (DataSet ds = MisaZo.Logic.Shop.GetOrderDetailsByOrderAutoId(pModel))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            DataRow dr = ds.Tables[0].Rows[i];
                            sbMemberOrderDetail.Append("<ul>\r\n");
                            // The first column is a 1-based line number: i = 0 shows "1".
                            sbMemberOrderDetail.Append("<li>" + (i + 1).ToString() + "</li>\r\n");
                            // The product name is fetched through HtmlProduct.GetProductName for
                            // each row, one extra lookup per line item.
                            sbMemberOrderDetail.Append("<li>" + HtmlProduct.GetProductName(Util.ChangeStrToInt(dr["ProId"].ToString())) + "</li>\r\n");
                            sbMemberOrderDetail.Append("<li>" + dr["ItemNum"].ToString() + "</li>\r\n");
                            sbMemberOrderDetail.Append("<li>" + dr["IsBuyByPoint"].ToString() + "</li>\r\n");
                            sbMemberOrderDetail.Append("<li>" + dr["FinalSum"].ToString() + "</li>\r\n");
                            sbMemberOrderDetail.Append("<li>" + dr["Weight"].ToString() + "</li>\r\n");
                            sbMemberOrderDetail.Append("<li>" + dr["UnitPrice"].ToString() + "</li>\r\n");
                            sbMemberOrderDetail.Append("<li>" + dr["BackRemarks"].ToString() + "</li>\r\n");
                            sbMemberOrderDetail.Append("<li>" + dr["AddingTime"].ToString() + "</li>\r\n");                            
                            sbMemberOrderDetail.Append("</ul>");
                        }
                    }
                    ds.Dispose();
                }
            }
            else 
            {
                HttpContext.Current.Response.Redirect("UserOrderInfo.aspx");
            }
            return sbMemberOrderDetail.ToString();
        }
        #endregion

        #region 会员信息管理类
        /// <summary>
        /// 读取会员的信息
        /// </summary>
        public static Member GetMemberInfo()
        {
            // Loads the logged-in member's stored profile, chosen by the cookie member id, into a
            // new Member.
            Member pModel = new Member();
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            using (DataSet ds = MisaZo.Logic.Shop.GetMemberByMemberId(pModel))
            {
                Member m = new Member();
                // With no row, an empty Member is returned; EditMember reads its Password and
                // PwdHintAnswer as fallbacks.
                if (Util.CheckDataSet(ds))
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    m.Address = dr["Address"].ToString();
                    // BirthDay is normalised to yyyy-MM-dd text, so the edit form gets a date
                    // without a time part.
                    m.BirthDay = Util.ConvertToDateTime(dr["BirthDay"].ToString()).ToString("yyyy-MM-dd");
                    m.CellPhone = dr["CellPhone"].ToString();
                    m.CompanyName = dr["CompanyName"].ToString();
                    m.Email = dr["Email"].ToString();
                    m.Fax = dr["Fax"].ToString();
                    m.FirmContactMethod = dr["FirmContactMethod"].ToString();
                    m.FirmIntroduction = dr["FirmIntroduction"].ToString();
                    m.FullName = dr["FullName"].ToString();
                    m.Introduction = dr["Introduction"].ToString();
                    m.MemberId = dr["MemberId"].ToString();
                    m.Msn = dr["MSN"].ToString();
                    m.Origin = dr["Origin"].ToString();
                    m.OtherContactMethod = dr["OtherContactMethod"].ToString();
                    // Password holds the stored hashed value, which EditMember writes back
                    // unchanged when the form's password is blank.
                    m.Password = dr["Password"].ToString();
                    m.PwdHint = dr["PwdHint"].ToString();
                    m.PwdHintAnswer = dr["PwdHintAnswer"].ToString();
                    m.QQ = dr["QQ"].ToString();
                    m.Telephone = dr["Telephone"].ToString();
                    m.ZipCode = dr["ZipCode"].ToString();
                    m.AccountBalance = Util.ChangeStrToDecimal(dr["AccountBalance"].ToString());
                    m.IsOpenSmsConfirmPay = Util.ChangeStrToBool(dr["IsOpenSmsConfirmPay"].ToString());
                }
                return m;
            }
        }
        #endregion

        #region 会员评论管理
        /// <summary>
        /// 读取会员评论信息
        /// </summary>
        public static string GetMemberProComment()
        {
            // Walks up to 16 of the member's product comments and emits one ul per row.
            StringBuilder sb = new StringBuilder();
            ProComment pModel = new ProComment();
            pModel.ColumnList = "*";
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            pModel.PageSize = 16;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProComment(pModel))
            {
                if (ds != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];                        
                        sb.Append("<ul>");
                        sb.Append("<li></li>");
                        sb.Append("</ul>");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 添加商品评论
        /// </summary>
        public static bool AddMemberProComment(ProComment pc)
        {

            // True only when AddMemberProComment reports more than 0.
            if (MisaZo.Logic.Shop.AddMemberProComment(pc) > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 收款单管理类
        /// <summary>
        /// 读取会员收款单信息
        /// </summary>
        public static string GetMemberPayRecord(out int recordCount)
        {
            // Renders the member's payment records, up to 16, and reports the total in
            // recordCount.
            recordCount = 0;
            StringBuilder sb = new StringBuilder();
            PayRecord pModel = new PayRecord();
            // Only the three columns that are rendered are requested.
            pModel.ColumnList = @"[PayModeName],[DepositNum],[DepositingTime]";
            pModel.PageSize = 16;
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            using (DataSet ds = MisaZo.Logic.Shop.SearchPayRecord(pModel))
            {
                if (ds != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];
                        sb.Append("<ul>\r\n");
                        sb.Append("<li class=\"col1\">" + dr["PayModeName"].ToString() + "</li>\r\n");
                        sb.Append("<li class=\"col2\">" + dr["DepositNum"].ToString() + "</li>\r\n");
                        sb.Append("<li class=\"col3\">" + dr["DepositingTime"].ToString() + "</li>\r\n");
                        sb.Append("</ul>");
                    }
                }
            }
            // The count keeps the member filter and resets paging, so recordCount covers all
            // records.
            pModel.ColumnList = "count(*)";
            pModel.PageIndex = 1;
            pModel.PageSize = 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchPayRecord(pModel))
            {
                if (Util.CheckDataSet(ds))
                {
                    recordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 会员查看留言
        /// <summary>
        /// 查看留言
        /// </summary>
        public static string GetMemberMessage(out int RecordCount)
        {
            // Renders one page of the member's messages, 10 per page, each followed by its hidden
            // reply block, and reports the total in RecordCount.
            StringBuilder sb = new StringBuilder();
            Message pModel = new Message();
            pModel.MemberId = MisaZoCookie.ReadMemberId();
            pModel.PageSize = 10;
            // Same paging rule as the other lists: a missing or non-positive Page gives page 1.
            pModel.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            pModel.ColumnList = "*";
            using (DataSet ds = MisaZo.Logic.Shop.SearchMessage(pModel))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];
                        sb.Append("<ul>\r\n");
                        // Title is cut to 20 characters and content to 50 for display, while the
                        // full text stays in the span's title attribute.
                        sb.Append("<li  class=\"col1\"><span title=\"" + dr["Title"].ToString() + "\">" + Util.CutString(dr["Title"].ToString(), 20) + "</span></li>\r\n");
                        sb.Append("<li  class=\"col2\"><span title=\"" + dr["Content"].ToString() + "\">" + Util.CutString(dr["Content"].ToString(), 50) + "</span></li>\r\n");
                        // Type is parsed with int.Parse and named by GetMessageTypeById, one extra
                        // lookup per row, which gives 无类型 when no type row exists.
                        sb.Append("<li  class=\"col3\">" + GetMessageTypeById(int.Parse(dr["Type"].ToString())) + "</li>\r\n");
                        sb.Append("<li  class=\"col4\">" + DateTime.Parse(dr["AddingTime"].ToString()).ToString("MM-dd") + "</li>\r\n");
                        // IsReplyed picks the icon: true shows Images/dui.png, false shows
                        // Images/ca.png.
                        sb.Append("<li  class=\"col5\">\r\n<img alt=\"回复状态\" src=\"" + ((bool.Parse(dr["IsReplyed"].ToString())) ? "Images/dui.png" : "Images/ca.png") + "\" /></li>\r\n");
                        // The link id "a" plus AutoId and the block id "ul" plus AutoId are passed
                        // to DropMessages; GetReply emits the matching block next, so AutoId 12
                        // pairs "a12" with "ul12".
                        sb.Append("<li  class=\"col6\">\r\n<a id=\"a" + dr["AutoId"].ToString() + "\" href=\"javascript:DropMessages('a" + dr["AutoId"].ToString() + "','ul" + dr["AutoId"].ToString() + "')\">查看回复</a></li>\r\n");
                        sb.Append("</ul>\r\n");
                        sb.Append(GetReply(int.Parse(dr["AutoId"].ToString())));
                    }
                }
            }
            // The model is switched to counting only after the rows are rendered; the member
            // filter stays in place.
            pModel.PageIndex = 1;
            pModel.PageSize = 1;
            pModel.ColumnList = "Count(*)";
            int iCount = 0;
            using (DataSet ds = MisaZo.Logic.Shop.SearchMessage(pModel))
            {
                if (Util.CheckDataSet(ds))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        iCount = Util.ConvertToInt(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            // RecordCount stays 0 when the count query returns nothing usable.
            RecordCount = iCount;
            return sb.ToString();
        }
        /// <summary>
        /// 获取回复
        /// </summary>
        public static string GetReply(int QuestionId)
        {
            // Builds the hidden reply block for one message, showing only the first reply row
            // returned.
            StringBuilder sb = new StringBuilder();
            using (DataSet ds = MisaZo.Logic.Shop.GetReply(QuestionId))
            {
                if (Util.CheckDataSet(ds))
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // With a reply, the block id comes from the reply row's QuestionId column;
                    // without one, from the QuestionId argument.
                    sb.Append("<ul id=\"ul" + dr["QuestionId"].ToString() + "\" style=\"width: 730px;text-align:center;display:none;\">\r");
                    sb.Append("<li style=\"width: 20%;text-align:center;\">\r");
                    sb.Append("回复人:");
                    sb.Append("</li>");
                    sb.Append("<li style=\"width: 20%\">" + dr["ReplierName"].ToString() + "</li>\r");
                    sb.Append("<li style=\"width: 9%\">登录IP:</li>");
                    sb.Append("<li style=\"width: 15%\">" + dr["Ip"].ToString() + "</li>\r");
                    sb.Append("<li style=\"width: 15%\">回复时间:</li>");
                    sb.Append("<li style=\"width: 30%\">" + Util.ConvertToDateTime(dr["ReplyingTime"].ToString()).ToString("yyyy-MM-dd") + "</li>\r");
                    sb.Append("<li style=\"width: 9%\">回复内容:</li>");
                    sb.Append("<li style=\"width: 90%\">" + dr["ReplyingContent"].ToString() + "</li>\r");
                    sb.Append("</ul>\r");
                }
                else
                {
                    // No reply still yields a hidden block with the expected id, so the toggle
                    // link always has a target.
                    sb.Append("<ul id=\"ul" + QuestionId.ToString() + "\" style=\"display:none;\">\r<li>暂无回复!</li>\r</ul>\r");
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 会员留言类别的HTML类
        /// <summary>
        /// 会员留言类别的HTML类
        /// </summary>
        public static string GetMessageType()
        {
            // Returns option tags for every open message type, value AutoId and text ThemeName.
            StringBuilder sb = new StringBuilder();
            MessageType pModel = new MessageType();
            pModel.PageIndex = 0;
            pModel.ColumnList = "[AutoId],[ThemeName]";
            // Only types with IsOpen true are listed.
            pModel.IsOpen = true;
            using (DataSet ds = MisaZo.Logic.Shop.GetMessagesType(pModel))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];
                        sb.Append("<option value=\"" + dr["AutoId"].ToString() + "\">" + dr["ThemeName"].ToString() + "</option>");
                    }
                }
                else
                {
                    // The fallback option has value "0", which AddMemberMessage rejects as no type
                    // chosen.
                    sb.Append("<option value=\"0\">暂无留言类别</option>");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 根据Id获取留言类名称
        /// </summary>
        public static string GetMessageTypeById(int AutoId)
        {
            // Returns the ThemeName of the first row for this id, or 无类型 when the lookup finds
            // nothing.
            using (DataSet ds = MisaZo.Logic.Shop.GetMessagesType(AutoId))
            {
                if (Util.CheckDataSet(ds))
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    return dr["ThemeName"].ToString();
                }
            }
            return "无类型";
        }
        #endregion

        #region 
        /// <summary>
        /// 会员发表留言
        /// </summary>
        public static void AddMemberMessage()
        {
            // Validates the message form, then stores the message for the cookie member; every
            // outcome ends with an alert that returns to UserMessage.aspx.
            Message pModel = new Message();
            string txtTitle = HttpContext.Current.Request["txtTitle"].ToString();
            string txtContent = HttpContext.Current.Request["txtContent"].ToString();
            string TypeId = HttpContext.Current.Request["TypeId"].ToString();
            // Checks run in order type, title, content, and only the first failure is reported: an
            // empty type and an empty title show only the type message.
            if (TypeId == "0" || TypeId == "")
            {
                Util.UIAlert("对不起!请选择留言类型!", "UserMessage.aspx", null);
                return;
            }
            else if(txtTitle== "")
            {
                Util.UIAlert("对不起!留言标题不能为空!", "UserMessage.aspx", null);
                return;
            }
            else if (txtContent == "")
            {
                Util.UIAlert("对不起!留言内容不能为空!", "UserMessage.aspx", null);
                return;
            }
            else 
            {
                pModel.Title = txtTitle;
                pModel.Content = txtContent;
                pModel.Ip = Util.GetUserIP();
                // The new message is stored already checked, not replied, not shielded, not
                // anonymous and not a subject; Type keeps the raw form string.
                pModel.IsChecked = true;
                pModel.IsReplyed = false;
                pModel.IsShielded = false;
                pModel.IsAnonymous = false;
                pModel.IsSubject = false;
                pModel.Type = TypeId;
                pModel.MemberId = MisaZoCookie.ReadMemberId();
                // AddMessage above 0 is success; both branches alert and return to the same page.
                if (MisaZo.Logic.Shop.AddMessage(pModel) > 0)
                {
                    Util.UIAlert("您已成功留言!", "UserMessage.aspx", null);
                }
                else 
                {
                    Util.UIAlert("留言失败!", "UserMessage.aspx", null);
                }
            }
        }
        #endregion

        #region 发送邮件
        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="Email">邮箱</param>
        public static bool SendMail(string Email)
        {
            // Sends to the given address using the first open mail configuration row: its Email is
            // both sender and login, with its Pwd and SmtpServer; title and body are empty
            // strings.
            using (DataSet ds = MisaZo.Logic.Shop.GetOpenEmailConfig())
            {
                if (Util.CheckDataSet(ds))
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // This is the seven-argument Plugin.Mail.SendMail that returns bool, not the
                    // int-returning call in SendEmail; its result is returned as is, and with no
                    // configuration row the method returns false without sending.
                    if (Plugin.Mail.SendMail(dr["Email"].ToString(), Email, "", "", dr["Email"].ToString(), dr["Pwd"].ToString(), dr["SmtpServer"].ToString()))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }        
        #endregion

        #region 会员找回密码
        /// <summary>
        /// 验证成功
        /// </summary>
        /// <param name="MemberId">会员名称</param>
        /// <param name="Email">会员安全邮箱</param>
        public static string FindMemberId(string MemberId, string Email)
        {
            // First recovery step: confirms the user name and mailbox pair, then returns the hint
            // question form.
            string str = "";
            // CheckMemberId returns true when CheckMember found nothing for this id and email, so
            // true leads to the not-found message.
            if (CheckMemberId(MemberId, Email, false))
            {
                str = "对不起!您输入的用户名不存在!<a href=\"FindPassword.aspx\">点击返回</a>";
            }
            else
            {
                Member m = new Member();
                m.MemberId = MemberId;
                // The hidden txtUserName input carries the user name into the next step's page
                // script.
                string msg = "<li style=\"display:none;\"><input value=\"" + MemberId + "\" type=\"result\" id=\"txtUserName\" /></li>";
                using (DataSet ds = MisaZo.Logic.Shop.GetMemberByMemberId(m))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        string em = ds.Tables[0].Rows[0]["Email"].ToString();
                        // The mailbox is compared exactly with ==, so one that differs only in
                        // letter case gives the wrong-mailbox message.
                        if (em == Email)
                        {
                            DataRow dr = ds.Tables[0].Rows[0];
                            // On a match, the stored hint question is shown with an answer box,
                            // and the button calls the page's FindPwdHint script.
                            msg += "<li><p>密保问题：" + dr["PwdHint"].ToString() + "?</p></li>"
                                + "<li><p>密保答案：<input id=\"txtPwdHintAnswer\" onblur=\"shopmouseout('pPwdHintAnswer','imgPwdHintAnswer')\" onfocus=\"shopmouseclick('pPwdHintAnswer','imgPwdHintAnswer')\" name=\"txtPwdHintAnswer\" type=\"result\" /></p><p id=\"pPwdHintAnswer\" class=\"caption\"><img alt=\"提示\" style=\"display:none;\" id=\"imgPwdHintAnswer\" src=\"../Images/warning.gif\" />请输入密码提示问题答案。</p></li>"
                                + "<li><input type=\"button\" value=\"下一步\" onclick=\"FindPwdHint()\" /></li>";
                            str = msg;
                        }
                        else
                        {
                            str = "对不起!您输入的安全邮箱不正确!<a href=\"FindPassword.aspx\">点击返回</a>";
                        }
                    }
                }
            }
            // If the member lookup returns no row, the result stays an empty string.
            return str;
        }
        /// <summary>
        /// 密码问题答案验证
        /// </summary>
        /// <param name="MemberId">会员名称</param>
        /// <param name="PwdHintAnswer">密保答案</param>
        public static string FindPwdHint(string MemberId, string PwdHintAnswer)
        {
            // Second recovery step: checks the hint answer and, if right, returns the new-password
            // form.
            string str = "";
            Member m = new Member();
            m.MemberId = MemberId;
            using (DataSet ds = MisaZo.Logic.Shop.GetMemberByMemberId(m))
            {
                if (Util.CheckDataSet(ds))
                {
                    string pha = ds.Tables[0].Rows[0]["PwdHintAnswer"].ToString();
                    // The answer is compared exactly, case included, with the stored
                    // PwdHintAnswer.
                    if (pha == PwdHintAnswer)
                    {
                        // This session entry is what EditPwd checks, so a new password is accepted
                        // only after this branch ran for the same MemberId in the same session.
                        HttpContext.Current.Session["FindPwdMemberId"] = MemberId;
                        str += "<li style=\"display:none;\"><input value=\"" + MemberId + "\" type=\"result\" id=\"txtUserName\" /></li>"
                            + "<li><p>登录密码：<input id=\"txtPassWord\" onkeydown=\"pwStrength(this.value)\" onblur=\"shopmouseout('pPassWord','imgPassWord')\" onfocus=\"shopmouseclick('pPassWord','imgPassWord')\" name=\"txtPassWord\" type=\"password\" /></p><p id=\"pPassWord\" class=\"caption\"><img alt=\"提示\" style=\"display:none;\" id=\"imgPassWord\" src=\"../Images/warning.gif\" />密码由6-16个英文字母、数字或符号组成。</p></li>";
                        str += " <li>密码强度：<div style=\"width:123px; margin-left:0px;\"><ul><li id=\"strength_L\" style=\"width:40px;\">低</li><li id=\"strength_M\" style=\"width:40px;\">中</li><li id=\"strength_H\" style=\"width:40px;\">强</li></ul></div></li>"
                            + "<li><p>确认密码<input id=\"txtConfirmPwd\" onblur=\"shopmouseout('pConfirmPwd','imgConfirmPwd')\" onfocus=\"shopmouseclick('pConfirmPwd','imgConfirmPwd')\" name=\"txtConfirmPwd\" type=\"password\" /></p><p id=\"pConfirmPwd\" class=\"caption\"><img alt=\"提示\" style=\"display:none;\" id=\"imgConfirmPwd\" src=\"../Images/warning.gif\" />请再输入一遍密码。</p></li><li>";
                        // The submit button calls the page's FindPwd script, which is expected to
                        // send the new password for EditPwd.
                        str += "<input type=\"button\" value=\"提交\" onclick=\"FindPwd()\" />";
                    }
                    else
                    {
                        // A wrong answer returns a message only; the session entry is left
                        // untouched.
                        str += "对不起!您输入的密保答案不正确!<a href=\"FindPassword.aspx\">点击返回</a>";
                    }
                }
            }
            return str;
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="MemberId">会员名称</param>
        /// <param name="Pwd">密码</param>
        public static string EditPwd(string MemberId, string Pwd)
        {
            // Final recovery step: saves a new password for MemberId if this session passed the
            // hint check for that member.
            string str = "";
            // The session entry must exist and equal MemberId; answering the hint as one member
            // and then posting another member's name fails here.
            if (HttpContext.Current.Session["FindPwdMemberId"] == null || HttpContext.Current.Session["FindPwdMemberId"].ToString() != MemberId)
            {
                return "对不起!您的密码修改失败!<a href=\"FindPassword.aspx\">点击返回</a>";
            }
            // The new password is hashed with "MD5" like at registration so MemberLogin compares
            // it correctly; EditMemberPwd above 0 is success.
            if (MisaZo.Logic.Shop.EditMemberPwd(Util.EncryptPassword(Pwd, "MD5"), MemberId) > 0)
            {
                // The entry is removed only after success, so another change needs the hint answer
                // again, while a failed save still allows a retry.
                HttpContext.Current.Session.Remove("FindPwdMemberId");
                str = @"密码修改成功!<a href=""Index.aspx"">点击返回</a>";
            }
            else
            {
                str = "对不起!您的密码修改失败!<a href=\"FindPassword.aspx\">点击返回</a>";
            }

            return str;
        }
        #endregion

        #region 运营商的商品评论处理
        /// <summary>
        /// 获取运营商的商品评论处理
        /// </summary>
        public static string GetUserProCommend(out int RecordCount)
        {
            // Renders one page of the member's product comments, 16 per page, with product link,
            // thumbnail, status icons and a hidden reply block, and reports the total in
            // RecordCount.
            StringBuilder sb = new StringBuilder();
            string MemberId = MisaZoCookie.ReadMemberId();

            ProComment pModel = new ProComment();
            pModel.MemberId = MemberId;
            pModel.ColumnList = "[AutoId],[ProId],[Title],[Content],[IsChecked],[AddingTime],[IsReplied],[ReplyingContent],[ReplyingTime],[ReplierName],[Ip]";
            pModel.PageSize = 16;
            // Same paging rule: a missing or non-positive Page gives page 1.
            pModel.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProComment(pModel))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow drPro = ds.Tables[0].Rows[i];
                        // Each comment loads its product by ProId, parsed with int.Parse; the
                        // first row supplies name, link and thumbnail, one extra lookup per
                        // comment.
                        using (DataSet pro = MisaZo.Logic.Shop.GetProduct(int.Parse(drPro["ProId"].ToString())))
                        {
                            DataRow pr = pro.Tables[0].Rows[0];
                            sb.Append("<ul>");
                            // The product name is cut to 10 characters for display and kept whole
                            // in the title attribute.
                            sb.Append("<li class=\"col1\"><a href=\"prodetail.aspx?proId=" + pr["AutoId"].ToString() + "\" title='" + pr["proName"].ToString() + "'>" + Util.CutString(pr["proName"].ToString(), 10) + "</li>\r");
                            sb.Append("<li  class=\"col2\"><a target='_blank' href='prodetail.aspx?proId=" + pr["AutoId"].ToString() + "'><img style=\"width:30px;height:30px;\" title='" + pr["proName"].ToString() + "' src=\"" + pr["smallPicPath"].ToString() + "\" alt=\"\" /></a></li>\r");
                            sb.Append("<li  class=\"col3\"><span title=\"" + drPro["Title"].ToString() + "\">" + Util.CutString(drPro["Title"].ToString(), 12) + "</span></li>\r");
                            sb.Append("<li  class=\"col4\"><span title=\"" + drPro["Content"].ToString() + "\">" + Util.CutString(drPro["Content"].ToString(), 30) + "</span> </li>\r");
                            // IsChecked picks the first icon and IsReplied, below, the second;
                            // true shows dui.png, false ca.png.
                            sb.Append("<li  class=\"col5\"><img alt=\"审核状态\" src=\"" + ((bool.Parse(drPro["IsChecked"].ToString()))?"Images/dui.png":"Images/ca.png") + "\" /></li>\r");
                            sb.Append("<li  class=\"col6\">" + DateTime.Parse(drPro["AddingTime"].ToString()).ToString("yyyy-MM-dd") + "</li>\r");
                            sb.Append("<li  class=\"col7\"><img alt=\"审核状态\" src=\"" + ((bool.Parse(drPro["IsReplied"].ToString()))?"Images/dui.png":"Images/ca.png") + "\" /></li>\r");
                            // The link id "a" plus AutoId and the block id "ul" plus AutoId are
                            // passed to DropProCommand; AutoId 8 pairs "a8" with "ul8".
                            sb.Append("<li  class=\"col8\"><a id=\"a" + drPro["AutoId"].ToString() + "\" href=\"javascript:DropProCommand('a" + drPro["AutoId"].ToString() + "','ul" + drPro["AutoId"].ToString() + "')\">查看回复</a></li>\r");
                            sb.Append("</ul>\r");
                            // The reply block is rendered hidden for every comment, replied or
                            // not, with the reply date shown as MM-dd.
                            sb.Append("<ul id=\"ul" + drPro["AutoId"].ToString() + "\" style=\"display:none;\">\r");
                            sb.Append("<li  class=\"col1\">");
                            sb.Append("回复人:");
                            sb.Append("</li>\r");
                            sb.Append("<li  class=\"col2\">" + drPro["ReplierName"].ToString() + "</li>\r");
                            sb.Append("<li  class=\"col3\">登录IP:</li>");
                            sb.Append("<li  class=\"col4\">" + drPro["Ip"].ToString() + "</li>\r");
                            sb.Append("<li  class=\"col5\">回复时间:</li>");
                            sb.Append("<li  class=\"col6\">" + Util.ConvertToDateTime(drPro["ReplyingTime"].ToString()).ToString("MM-dd") + "</li>\r");
                            sb.Append("<li  class=\"col7\">回复内容:<li>");
                            sb.Append("<li  class=\"col8\">" + drPro["ReplyingContent"].ToString() + "</li>\r");
                            sb.Append("</ul>\r");
                        }

                    }
                }
            }
            // Counting starts only after the rows are rendered; the member filter stays, so
            // RecordCount covers all pages.
            pModel.ColumnList = "count(*)";
            pModel.PageIndex = 1;
            pModel.PageSize = 1;
            int iCount = 0;
            using (DataSet ds = MisaZo.Logic.Shop.SearchProComment(pModel))
            {
                if (Util.CheckDataSet(ds))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        iCount = Util.ConvertToInt(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }

            // RecordCount stays 0 when the count query returns nothing usable.
            RecordCount = iCount;
            return sb.ToString();
        }
        #endregion



    }
}
