/*
 * Shared helpers for the Web Forms pages. They cover lenient string conversions that return fixed
 * fallbacks instead of throwing, request and response helpers, client script output, member and
 * operator login checks, rights checks, GridView and list-control binding, virtual-path file
 * operations and database connection tests. Nearly everything reaches the current request through
 * HttpContext.Current, so these methods need a request in progress. Login state comes from
 * MisaZoCookie, and an operator's rights are a delimited list of integers that JudgeRights
 * searches; the Check* methods stack a login test, a rights test and optional tips on top. Rights
 * checkboxes are found by control name and collected, cleared or disabled through GetRightsLists.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MySql.Data.MySqlClient;

namespace MisaZo.Common
{
    /// <summary>
    /// 公共函数库：类型转换、页面参数、登录状态与权限、文件目录、控件绑定等
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// 全站使用的3DES加密解密实例
        /// </summary>
        public static clsTripleDES triDes = new clsTripleDES();

        /// <summary>
        /// 后台登录页
        /// </summary>
        private const string AdminLoginPage = "/Admin/Login.aspx";
        /// <summary>
        /// 前台会员登录页
        /// </summary>
        private const string MemberLoginPage = "/UserLogin.aspx";

        /// <summary>
        /// Read on each use, so helpers always see the request being handled at that moment; null
        /// outside a request.
        /// </summary>
        private static HttpContext Context
        {
            get { return HttpContext.Current; }
        }

        private static Page CurrentPage
        {
            // Null when there is no request or the handler is not a Page, e.g. a generic handler;
            // page-only helpers then do nothing or write straight to the response.
            get { return HttpContext.Current == null ? null : HttpContext.Current.Handler as Page; }
        }

        #region 类型转换(不能转换时返回缺省值)
        /// <summary>
        /// 字符串转整型，不能转换时返回0
        /// </summary>
        public static int ChangeStrToInt(this string strInt)
        {
            int result;
            // Null or blank gives 0. Surrounding spaces are trimmed, and an out-of-range value
            // such as "3000000000" also gives 0 because TryParse fails.
            return int.TryParse((strInt ?? string.Empty).Trim(), out result) ? result : 0;
        }

        /// <summary>
        /// 字符串转短整型，不能转换时返回0
        /// </summary>
        public static short ChangeStrToShort(this string strSmallInt)
        {
            short result;
            // Same rules as ChangeStrToInt with the short range, so "40000" gives 0.
            return short.TryParse((strSmallInt ?? string.Empty).Trim(), out result) ? result : (short)0;
        }

        /// <summary>
        /// 字符串或位值("1"/"0"、"true"/"false")转布尔，不能转换时返回false
        /// </summary>
        public static bool ChangeStrToBool(this string strOrBit)
        {
            string s = (strOrBit ?? string.Empty).Trim();
            bool result;
            // "True"/"false" in any letter case parse directly; otherwise any nonzero integer is
            // true: "1" and "-1" give true, "0" and "yes" give false.
            if (bool.TryParse(s, out result)) return result;
            int i;
            return int.TryParse(s, out i) && i != 0;
        }

        /// <summary>
        /// 字符串转小数，不能转换时返回0
        /// </summary>
        public static decimal ChangeStrToDecimal(string strDecimal)
        {
            decimal result;
            // Parsed with the current culture's separators; null, blank or unparsable text gives
            // 0.
            return decimal.TryParse((strDecimal ?? string.Empty).Trim(), out result) ? result : 0;
        }

        /// <summary>
        /// 字符串转小数并保留n位小数(四舍五入)
        /// </summary>
        public static decimal ChangeStrToDecimal(string strDecimal, int n)
        {
            // Midpoint rounds away from zero: "2.345" with n = 2 gives 2.35, where banker's
            // rounding would give 2.34.
            return Math.Round(ChangeStrToDecimal(strDecimal), n, MidpointRounding.AwayFromZero);
        }

        public static string ChangeStrToStr(object obj)
        {
            // DBNull's ToString is empty, so a database null also comes back as an empty string.
            return obj == null ? string.Empty : obj.ToString().Trim();
        }

        /// <summary>
        /// 字符串转日期，空串返回DateTime.MinValue(查询时表示不按日期查)，不能转换时返回1900-01-01(各数据库均可保存)
        /// </summary>
        public static DateTime ConvertToDateTime(this string s)
        {
            DateTime result;
            // Three outcomes: blank gives MinValue, unparsable text such as "2x" gives 1900-01-01,
            // anything else the parsed date.
            if ((s ?? string.Empty).Trim().Length == 0) return DateTime.MinValue;
            return DateTime.TryParse((s ?? string.Empty).Trim(), out result) ? result : new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// 仅仅适用于文本框，非强制，空串返回-1(查询时表示不按该值查)，不能转换时返回0
        /// </summary>
        public static decimal ConvertToDecimal(string s)
        {
            // Blank gives the -1 sentinel, while a typed "0" and unparsable text both give 0.
            if ((s ?? string.Empty).Trim().Length == 0) return -1;
            return ChangeStrToDecimal(s);
        }

        public static int ConvertToInt(string s)
        {
            return ChangeStrToInt(s);
        }

        public static bool IsNumber(string str)
        {
            // Only an optional minus and digits, with no length limit, so a 20-digit string passes
            // here yet still becomes 0 in ChangeStrToInt.
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str.Trim(), @"^-?\d+$");
        }

        public static bool IsFloat(string strData)
        {
            // Digits are required on both sides of the point: "1.5" passes, ".5" and "1." do not.
            return !string.IsNullOrEmpty(strData) && Regex.IsMatch(strData.Trim(), @"^-?\d+(\.\d+)?$");
        }

        public static bool CheckEmail(string emailToCheck)
        {
            return !string.IsNullOrEmpty(emailToCheck) && Regex.IsMatch(emailToCheck.Trim(), @"^[\w\-\.]+@[\w\-]+(\.[\w\-]+)+$");
        }

        public static bool CheckNameOrUserId(string stringToCheck)
        {
            // In .NET, \w also matches Unicode letters and underscore, so Chinese characters pass.
            return !string.IsNullOrEmpty(stringToCheck) && Regex.IsMatch(stringToCheck.Trim(), @"^\w+$");
        }

        /// <summary>
        /// 是否为0到100之间的数值(百分比)
        /// </summary>
        public static bool CheckNumRangeHundred(object obj)
        {
            decimal d;
            // Null or non-numeric input gives false; the range is inclusive, so "0" and "100" pass
            // and "100.01" fails.
            if (obj == null || !decimal.TryParse(obj.ToString().Trim(), out d)) return false;
            return d >= 0 && d <= 100;
        }

        public static string TrimSpaces(object o)
        {
            return o == null ? string.Empty : o.ToString().Trim();
        }

        /// <summary>
        /// 截断(不四舍五入)保留n位小数
        /// </summary>
        public static decimal TruncateDecimalNum(decimal num, int n)
        {
            // Example: 1.239 with n = 2 gives 123.9, truncated to 123, then 1.23; negatives
            // truncate toward zero, so -1.239 gives -1.23.
            decimal pow = (decimal)Math.Pow(10, n);
            return Math.Truncate(num * pow) / pow;
        }

        /// <summary>
        /// 人民币金额按汇率(1外币折合人民币数)换算为外币金额
        /// </summary>
        public static decimal GetNonRmbValueFromRmbValue(decimal rmbValue, decimal fROE)
        {
            // A zero rate gives 0 instead of dividing by zero; 100 at a rate of 6.5 gives
            // 15.3846…, truncated to 15.38.
            return fROE == 0 ? 0 : TruncateDecimalNum(rmbValue / fROE, 2);
        }

        public static string ChangeCheckStatusToString(bool b_val_pass)
        {
            return b_val_pass ? "已审核" : "未审核";
        }

        public static bool CheckDataSet(DataSet ds)
        {
            // True only when the first table has at least one row; any other tables are ignored.
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        public static string GetTimeSpanStrByTwoTimePoint(DateTime dtBegin, DateTime dtEnd)
        {
            TimeSpan ts = dtEnd - dtBegin;
            // Uses the component parts, so 1.5 days gives "1天12小时0分0秒"; if the end is earlier,
            // every part is negative.
            return ts.Days + "天" + ts.Hours + "小时" + ts.Minutes + "分" + ts.Seconds + "秒";
        }

        /// <summary>
        /// 起止日期均为有效日期且开始不晚于结束
        /// </summary>
        public static bool DatePatternAllRight(HtmlInputText txtStartDate, HtmlInputText txtEndDate)
        {
            DateTime start, end;
            // Both fields must parse, and equal dates count as valid.
            if (!DateTime.TryParse(txtStartDate.Value.Trim(), out start) || !DateTime.TryParse(txtEndDate.Value.Trim(), out end))
            {
                return false;
            }
            return start <= end;
        }
        #endregion

        #region 字符串处理
        /// <summary>
        /// 截取字符串，超出部分以...表示
        /// </summary>
        public static string CutString(string inputString, int len)
        {
            if (string.IsNullOrEmpty(inputString)) return string.Empty;
            // "..." is added only when text is cut, so the result can be len + 3 characters long.
            return inputString.Length > len ? inputString.Substring(0, len) + "..." : inputString;
        }

        public static string RemoveHTMLTag(string html)
        {
            if (string.IsNullOrEmpty(html)) return string.Empty;
            // Script blocks are removed together with their contents before general tag stripping,
            // which would otherwise leave the script code as text; only &nbsp; is decoded
            // afterwards.
            string s = Regex.Replace(html, @"<script[\s\S]*?</script>", "", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            return s.Replace("&nbsp;", " ");
        }

        /// <summary>
        /// 将内容中的$标记$整体替换为对应的值(标记与值按顺序一一对应)
        /// </summary>
        public static string WholeLengthReplacement(string content, string[] symbolList, string[] replacement)
        {
            StringBuilder builder = new StringBuilder(content ?? string.Empty);
            // Symbols and values pair up by index, and any extra entries in the longer array are
            // ignored: symbol "name" with value "Tom" turns "$name$" into "Tom".
            for (int i = 0; i < symbolList.Length && i < replacement.Length; i++)
            {
                builder.Replace("$" + symbolList[i] + "$", replacement[i]);
            }
            return builder.ToString();
        }

        /// <summary>
        /// 生成优惠券号：前缀加num位随机字母数字
        /// </summary>
        public static string CreateCoupon(string prefix, int num)
        {
            // I, O, 0 and 1 are left out so codes are easy to read: 24 letters plus 8 digits give
            // 32 characters.
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            Random random = new Random(Guid.NewGuid().GetHashCode());
            StringBuilder builder = new StringBuilder(prefix);
            for (int i = 0; i < num; i++)
            {
                builder.Append(chars[random.Next(chars.Length)]);
            }
            return builder.ToString();
        }

        /// <summary>
        /// 密码加密，passwordFormat为"MD5"或"SHA1"，结果为大写十六进制
        /// </summary>
        public static string EncryptPassword(string passwordString, string passwordFormat)
        {
            // A null password is hashed as an empty string.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(passwordString ?? string.Empty, passwordFormat);
        }

        /// <summary>
        /// 地址参数加密：系统默认编码的Base64，"+"转为"%2B"
        /// </summary>
        public static string UrlParamEncrypt(string oriValue)
        {
            // '+' is written as "%2B" because query-string decoding would otherwise turn it into a
            // space; '/' and '=' are left unchanged.
            return Convert.ToBase64String(Encoding.Default.GetBytes(oriValue)).Replace("+", "%2B");
        }

        /// <summary>
        /// 读取地址参数并解密(与UrlParamEncrypt对应)
        /// </summary>
        public static string UrlParamDecrypt(string urlParamName)
        {
            string urlInput = GetPageParams(urlParamName);
            // Request decoding may already have turned "%2B" into "+", and the Replace covers both
            // cases; text that is not valid Base64 makes Convert.FromBase64String throw
            // FormatException.
            return string.IsNullOrEmpty(urlInput.Trim()) ? string.Empty : Encoding.Default.GetString(Convert.FromBase64String(urlInput.Replace("%2B", "+")));
        }

        /// <summary>
        /// 操作日志的表名(原样保存)
        /// </summary>
        public static string ReplaceTableName(string tableName)
        {
            return (tableName ?? string.Empty).Trim();
        }

        /// <summary>
        /// 操作日志的操作类型(原样保存)
        /// </summary>
        public static string SwitchOperationType(string operationType)
        {
            return (operationType ?? string.Empty).Trim();
        }

        public static string GetKnownColorName()
        {
            StringBuilder builder = new StringBuilder();
            foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
            {
                // System colours such as Control or WindowText are left out; the rest are joined
                // with commas in enum order.
                if (Color.FromKnownColor(kc).IsSystemColor) continue;
                if (builder.Length > 0) builder.Append(",");
                builder.Append(kc.ToString());
            }
            return builder.ToString();
        }
        #endregion

        #region 页面参数与客户端
        /// <summary>
        /// 读取页面参数，不存在时返回空字符串
        /// </summary>
        public static string GetPageParams(string paramName)
        {
            // HttpRequest's indexer looks through the query string, form, cookies and server
            // variables in that order; a missing value gives an empty string.
            string value = Context.Request[paramName];
            return value == null ? string.Empty : value.Trim();
        }

        /// <summary>
        /// 读取页面参数并转为整数，不存在或不能转换时返回-100
        /// </summary>
        public static int GetPageParamsAndToInt(string paramName)
        {
            int result;
            // -100 stands for missing or non-integer input, so a real -100 cannot be told apart
            // from those cases.
            return int.TryParse(GetPageParams(paramName), out result) ? result : -100;
        }

        public static int GetRequestAndAlterToInt(string strParam)
        {
            // Unlike GetPageParamsAndToInt, a missing or bad value gives 0 here.
            return ChangeStrToInt(Context.Request[strParam]);
        }

        public static string GetUserIP()
        {
            HttpRequest request = Context.Request;
            // The forwarded header is tried first, then REMOTE_ADDR, then UserHostAddress.
            string ip = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(ip))
            {
                ip = request.ServerVariables["REMOTE_ADDR"];
            }
            if (string.IsNullOrEmpty(ip))
            {
                ip = request.UserHostAddress;
            }
            // A forwarded header can list several addresses separated by commas, and only the
            // first is kept.
            return (ip ?? string.Empty).Split(',')[0].Trim();
        }

        public static string ClientIp()
        {
            return GetUserIP();
        }

        /// <summary>
        /// 请求是否来自本站页面(来源地址的主机与当前主机相同)
        /// </summary>
        public static bool IsValidatorReferer()
        {
            Uri referrer = Context.Request.UrlReferrer;
            // Only the host names are compared, so port and scheme differences still pass; a
            // request without a Referer gives false.
            return referrer != null && string.Equals(referrer.Host, Context.Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }

        public static void SetPageNoCache()
        {
            HttpResponse response = Context.Response;
            response.Buffer = true;
            // An expiry in the past together with no-cache and no-store makes browsers and proxies
            // fetch the page again every time.
            response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
            response.Expires = 0;
            response.CacheControl = "no-cache";
            response.Cache.SetNoStore();
        }

        /// <summary>
        /// 浏览器地址栏/收藏夹图标
        /// </summary>
        public static void HandleBrowerBarInfo()
        {
            Page p = CurrentPage;
            // Needs a Page whose head runs at the server; otherwise nothing is added.
            if (p != null && p.Header != null)
            {
                HtmlLink link = new HtmlLink();
                link.Href = "/favicon.ico";
                link.Attributes["rel"] = "shortcut icon";
                p.Header.Controls.Add(link);
            }
        }
        #endregion

        #region 客户端脚本
        /// <summary>
        /// 向页面注册启动脚本（每段一个 script 块，各自运行）；不在页面中时直接输出
        /// </summary>
        public static void ExecuteServerScript(string keyName, string jsScript)
        {
            Page p = CurrentPage;
            string script = "<script type=\"text/javascript\">" + jsScript + "</script>";
            if (p != null)
            {
                // The tags are already included, so addScriptTags is false; a second registration
                // with the same keyName on one page is ignored.
                p.ClientScript.RegisterStartupScript(p.GetType(), keyName, script, false);
            }
            else
            {
                // Outside a Page the script is written straight into the response at the current
                // position.
                Context.Response.Write(script);
            }
        }

        private static string JsEncode(string str)
        {
            // Backslashes are escaped first so the quote escapes added after them are not doubled.
            // Callers embed the result inside single-quoted JavaScript, and line breaks become \n
            // so the string literal stays on one line.
            return (str ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n");
        }

        /// <summary>
        /// 前台提示后转向url
        /// </summary>
        public static void UIAlert(string strToShow, string url)
        {
            UIAlert(strToShow, url, null);
        }

        /// <summary>
        /// 前台提示后转向url；target为空时在当前窗口打开，否则在指定窗口(如 parent、top)
        /// </summary>
        public static void UIAlert(string strToShow, string url, string target)
        {
            // Example: target "parent" produces "parent.location.href='…'".
            string location = string.IsNullOrEmpty(target) ? "location" : target + ".location";
            // Written straight to the response without ending it, so the rest of the page still
            // renders after the script.
            Context.Response.Write("<script type=\"text/javascript\">alert('" + JsEncode(strToShow) + "');" + location + ".href='" + JsEncode(url) + "';</script>");
        }

        public static void JavaScriptAlertAndGoBack(string strToShow)
        {
            Context.Response.Write("<script type=\"text/javascript\">alert('" + JsEncode(strToShow) + "');history.back();</script>");
            // Ending the response stops the page right after the script, so nothing later in the
            // request is rendered.
            Context.Response.End();
        }

        public static void JavaScriptLocationHref(string url)
        {
            // Unlike JavaScriptAlertAndGoBack, the response is not ended here.
            Context.Response.Write("<script type=\"text/javascript\">location.href='" + JsEncode(url) + "';</script>");
        }
        #endregion

        #region 前台会员登录状态
        public static bool IsMemberLogged()
        {
            // A member counts as logged in whenever the cookie yields a non-empty id.
            return MisaZoCookie.ReadMemberId().Length > 0;
        }

        public static void MemberLogin(string memberId, string language, TimeSpan ts, decimal rankDiscount)
        {
            // Overload for callers without a rank; the rank id is written as 0.
            MisaZoCookie.WriteMemberCookie(memberId, language, ts, rankDiscount, 0);
        }

        public static void MemberLogin(string memberId, string language, TimeSpan ts, decimal rankDiscount, int rankId)
        {
            MisaZoCookie.WriteMemberCookie(memberId, language, ts, rankDiscount, rankId);
        }

        /// <summary>
        /// 会员退出，回到首页
        /// </summary>
        public static void MemberExit()
        {
            MisaZoCookie.ClearMemberCookie();
            // Passing false does not abort the request, so the caller's code keeps running after
            // this call.
            Context.Response.Redirect("/Index.aspx", false);
        }

        /// <summary>
        /// 会员未登录时转到登录页
        /// </summary>
        public static void CheckMemberLogStatusAndRedirect()
        {
            if (!IsMemberLogged())
            {
                // Passing true ends the response, so nothing after this call runs for an anonymous
                // visitor.
                Context.Response.Redirect(MemberLoginPage, true);
            }
        }
        #endregion

        #region 后台操作员登录状态与权限
        public static bool IsOperatorLogged()
        {
            return MisaZoCookie.ReadOperatorId().Length > 0;
        }

        /// <summary>
        /// 权限列表以"|"(或",")分隔，如 "1|2|3|"
        /// </summary>
        public static bool JudgeRights(int rightsId, string rightsList)
        {
            if (string.IsNullOrEmpty(rightsList)) return false;
            string id = rightsId.ToString();
            // Items are compared as trimmed text: with "1|2|3|", 2 matches but 23 does not; with
            // "22, 23", 23 matches. The empty item after a trailing "|" never matches.
            foreach (string item in rightsList.Split('|', ','))
            {
                if (item.Trim() == id) return true;
            }
            return false;
        }

        /// <summary>
        /// 当前登录操作员是否拥有该权限
        /// </summary>
        public static bool JudgeRights(int rightsId)
        {
            // The list is the current operator's, taken from the cookie.
            return JudgeRights(rightsId, MisaZoCookie.ReadOperatorRightsList());
        }

        public static bool CheckLogStatusNoTips()
        {
            return IsOperatorLogged();
        }

        public static bool CheckLogStatus()
        {
            if (IsOperatorLogged()) return true;
            // The tip is shown and false returned; the caller decides whether to stop.
            MsgBox.NonLogTip();
            return false;
        }

        public static bool CheckRightsAndSupplyNoTips(int rightsId)
        {
            return JudgeRights(rightsId);
        }

        public static bool CheckLogStatusAndRightsNoTips(int rightsId)
        {
            // Short-circuits, so rights are not read when nobody is logged in.
            return IsOperatorLogged() && JudgeRights(rightsId);
        }

        public static bool CheckLogStatusAndRights(int rightsId)
        {
            // Login is checked before rights, so a logged-out operator gets only the login tip,
            // never the rights tip.
            if (!CheckLogStatus()) return false;
            if (JudgeRights(rightsId)) return true;
            MsgBox.NonRightsTip();
            return false;
        }

        /// <summary>
        /// 登录已过期时转到后台登录页
        /// </summary>
        public static void CheckLoginExpireStatusAndReAct()
        {
            if (!IsOperatorLogged())
            {
                // The redirect happens in whatever frame made the request, and ending the response
                // stops the page.
                Context.Response.Redirect(AdminLoginPage, true);
            }
        }

        /// <summary>
        /// 未登录时在顶层窗口打开后台登录页(后台为框架页)
        /// </summary>
        public static void ForwardToLogPageIfNonLog()
        {
            if (!IsOperatorLogged())
            {
                // The back office runs in frames, so the script sends the top window to the login
                // page; ending the response stops the current page.
                Context.Response.Write("<script type=\"text/javascript\">top.location.href='" + AdminLoginPage + "';</script>");
                Context.Response.End();
            }
        }

        public static void OperatorExit()
        {
            // Both the operator cookie and the forms authentication ticket are cleared before the
            // top-window script is written.
            MisaZoCookie.ClearOperatorCookie();
            FormsAuthentication.SignOut();
            Context.Response.Write("<script type=\"text/javascript\">top.location.href='" + AdminLoginPage + "';</script>");
        }

        private static Control FindPageControl(string ctrlName)
        {
            Page p = CurrentPage;
            // Page.FindControl searches only the page's own naming container, so controls inside
            // nested containers are not found by plain id.
            return p == null ? null : p.FindControl(ctrlName);
        }

        // 权限控件本身或其直接子控件中的CheckBoxList
        private static System.Collections.Generic.List<CheckBoxList> GetRightsLists(string rightsListCtrlInstanceName)
        {
            System.Collections.Generic.List<CheckBoxList> lists = new System.Collections.Generic.List<CheckBoxList>();
            // Either the control itself is a CheckBoxList, or its direct children are searched;
            // grandchildren are not. A missing control gives an empty list, so callers then do
            // nothing.
            Control ctrl = FindPageControl(rightsListCtrlInstanceName);
            if (ctrl is CheckBoxList)
            {
                lists.Add((CheckBoxList)ctrl);
            }
            else if (ctrl != null)
            {
                foreach (Control c in ctrl.Controls)
                {
                    if (c is CheckBoxList) lists.Add((CheckBoxList)c);
                }
            }
            return lists;
        }

        /// <summary>
        /// 取权限控件中选中的权限值，格式 "1|2|3|"
        /// </summary>
        public static string ChoiceRights(string rightsListCtrlInstanceName)
        {
            StringBuilder builder = new StringBuilder();
            foreach (CheckBoxList cbl in GetRightsLists(rightsListCtrlInstanceName))
            {
                foreach (ListItem item in cbl.Items)
                {
                    // Every selected value is followed by "|", the format JudgeRights parses; with
                    // nothing selected the result is an empty string.
                    if (item.Selected) builder.Append(item.Value.Trim() + "|");
                }
            }
            return builder.ToString();
        }

        public static void ClearRightsList(string rightsListCtrlInstanceName)
        {
            foreach (CheckBoxList cbl in GetRightsLists(rightsListCtrlInstanceName))
            {
                foreach (ListItem item in cbl.Items)
                {
                    // Items that are not enabled keep their state, so rights that
                    // LimitRightsListToOperator locked stay as they were.
                    if (item.Enabled) item.Selected = false;
                }
            }
        }

        // 非admin帐号只能分配自己拥有的权限
        private static void LimitRightsListToOperator(string accountId, string rightsListCtrlInstanceName)
        {
            // "admin", trimmed and in any letter case, skips the restriction and keeps every item
            // enabled.
            if (string.Equals((accountId ?? string.Empty).Trim(), "admin", StringComparison.OrdinalIgnoreCase)) return;
            foreach (CheckBoxList cbl in GetRightsLists(rightsListCtrlInstanceName))
            {
                foreach (ListItem item in cbl.Items)
                {
                    // Each value is parsed and checked against the current operator's rights; a
                    // non-numeric value becomes 0 and is disabled unless 0 is in that list.
                    if (!JudgeRights(ChangeStrToInt(item.Value))) item.Enabled = false;
                }
            }
        }

        public static void JudgeOpeationList(string accountId, string rightsListCtrlInstanceName)
        {
            // The items must already be bound when this runs, since only existing items can be
            // disabled.
            LimitRightsListToOperator(accountId, rightsListCtrlInstanceName);
        }

        public static void JundgeOperationListEdit(string accountId, string rightsListCtrlInstanceName)
        {
            // Same restriction as JudgeOpeationList, called from the edit page.
            LimitRightsListToOperator(accountId, rightsListCtrlInstanceName);
        }
        #endregion

        #region GridView与控件处理
        private static void HideRowControl(GridViewRow row, string ctrlName)
        {
            Control c = row.FindControl(ctrlName);
            // Rows without the control are skipped silently.
            if (c != null) c.Visible = false;
        }

        /// <summary>
        /// 没有该权限时隐藏每行中的指定控件
        /// </summary>
        public static void HideMultiRowControlByRightsId(GridView gridView, string ctrlName, string ctrlType, int rightsId)
        {
            // An operator who has the right sees everything, so nothing is hidden.
            if (JudgeRights(rightsId)) return;
            foreach (GridViewRow row in gridView.Rows)
            {
                HideRowControl(row, ctrlName);
            }
        }

        /// <summary>
        /// 没有该权限时隐藏每行中的指定控件及页面上的批量操作控件
        /// </summary>
        public static void HideMultiRowControlAndBatOpCtrlByRightsId(Page p, GridView gridView, string ctrlName, string ctrlType, int rightsId, string batCtrlName, string batCtrlType)
        {
            if (JudgeRights(rightsId)) return;
            HideMultiRowControlByRightsId(gridView, ctrlName, ctrlType, rightsId);
            // The batch-operation control is looked up on the page that was passed in, not through
            // CurrentPage.
            Control bat = p.FindControl(batCtrlName);
            if (bat != null) bat.Visible = false;
        }

        /// <summary>
        /// 第cellNo列的文本等于value的行隐藏指定控件
        /// </summary>
        public static void HideSingleRowControlByAssignedCellNameAndValue(GridView gridView, string ctrlName, string ctrlType, string value, int cellNo)
        {
            foreach (GridViewRow row in gridView.Rows)
            {
                // Matches the trimmed cell text exactly; a cellNo beyond a row's cells skips that
                // row.
                if (cellNo < row.Cells.Count && row.Cells[cellNo].Text.Trim() == value)
                {
                    HideRowControl(row, ctrlName);
                }
            }
        }

        public static void EmptyGridViewCell(GridView gv, int cellNum)
        {
            // GridView.Rows holds only data rows on the current page, so header and footer cells
            // stay untouched.
            foreach (GridViewRow row in gv.Rows)
            {
                if (cellNum < row.Cells.Count)
                {
                    // Both child controls and plain text are cleared, so templated and bound cells
                    // both end up empty.
                    row.Cells[cellNum].Controls.Clear();
                    row.Cells[cellNum].Text = string.Empty;
                }
            }
        }

        public static void CheckToGiveNonDataTips(GridView gvName, Label lblTips)
        {
            CheckToGiveNonDataTips(gvName, lblTips, "没有找到相关数据！");
        }

        public static void CheckToGiveNonDataTips(GridView gvName, Label lblTips, string strToShow)
        {
            // Checks the rows after binding, so call it after DataBind.
            if (gvName.Rows.Count == 0)
            {
                lblTips.Text = strToShow;
                lblTips.Visible = true;
            }
            else
            {
                lblTips.Visible = false;
            }
        }

        /// <summary>
        /// 清空当前页面上的所有文本框
        /// </summary>
        public static void ClearTextControl()
        {
            Page p = CurrentPage;
            if (p != null) ClearTextControl(p);
        }

        private static void ClearTextControl(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is TextBox) ((TextBox)c).Text = string.Empty;
                else if (c is HtmlInputText) ((HtmlInputText)c).Value = string.Empty;
                else if (c is HtmlTextArea) ((HtmlTextArea)c).Value = string.Empty;
                // Runs through every descendant, including the children of controls that were just
                // cleared.
                if (c.HasControls()) ClearTextControl(c);
            }
        }

        /// <summary>
        /// 多条件搜索：searchType为下拉框选中值，日期有效时chainFlag为true，关键字和日期都无效时allInvalidFlag为true
        /// </summary>
        public static void MultiConditionSearch(DropDownList ddlSearchChains, HtmlInputText txtSearchKeyWords, HtmlInputText txtStartDate, HtmlInputText txtEndDate, out bool chainFlag, out bool allInvalidFlag, out int searchType, out string startDate, out string endDate, out string keyWord)
        {
            // A non-numeric selected value gives search type 0.
            searchType = ChangeStrToInt(ddlSearchChains.SelectedValue);
            keyWord = txtSearchKeyWords.Value.Trim();
            startDate = txtStartDate.Value.Trim();
            endDate = txtEndDate.Value.Trim();
            // With only a start date, or an end before the start, chainFlag is false; if the
            // keyword is also empty, allInvalidFlag is true.
            chainFlag = DatePatternAllRight(txtStartDate, txtEndDate);
            allInvalidFlag = keyWord.Length == 0 && !chainFlag;
        }
        #endregion

        #region 控件绑定
        /// <summary>
        /// 绑定列表控件(下拉框、复选框组、单选框组、列表框)
        /// </summary>
        public static void BindCtrlDDL(DataSet ds, string textField, string valueField, ListControl ddlControlName)
        {
            // With no DataMember set, binding uses the first table in the DataSet.
            ddlControlName.DataSource = ds;
            ddlControlName.DataTextField = textField;
            ddlControlName.DataValueField = valueField;
            ddlControlName.DataBind();
        }

        public static void BindCtrlCBL(DataSet ds, string textField, string valueField, CheckBoxList cblControlName)
        {
            BindCtrlDDL(ds, textField, valueField, cblControlName);
        }

        public static void BindRBL(DataSet ds, string textField, string valueField, RadioButtonList rbl)
        {
            BindCtrlDDL(ds, textField, valueField, rbl);
        }

        public static void BindCtrlLB(DataSet ds, string textField, string valueField, ListBox ddlControlName)
        {
            BindCtrlDDL(ds, textField, valueField, ddlControlName);
        }

        public static void BindCtrlHTMLDDL(DataSet ds, string textField, string valueField, HtmlSelect ddlControlName)
        {
            // HtmlSelect is not a ListControl, so the same binding steps are repeated here.
            ddlControlName.DataSource = ds;
            ddlControlName.DataTextField = textField;
            ddlControlName.DataValueField = valueField;
            ddlControlName.DataBind();
        }
        #endregion

        #region 文件与目录(参数为虚拟路径，DeleteFile为物理路径)
        public static void CreateFolder(string virtualPathAndName)
        {
            string path = Context.Server.MapPath(virtualPathAndName);
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
        }

        public static void DeleteFolder(string virtualPathAndName)
        {
            string path = Context.Server.MapPath(virtualPathAndName);
            // The delete is recursive and removes all contents; a missing folder is ignored.
            if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        public static bool CheckFolderExists(string virtualPathAndName)
        {
            // Null or empty gives false without mapping a path.
            return !string.IsNullOrEmpty(virtualPathAndName) && Directory.Exists(Context.Server.MapPath(virtualPathAndName));
        }

        public static bool CheckFileExists(string virtualPathAndName)
        {
            return !string.IsNullOrEmpty(virtualPathAndName) && File.Exists(Context.Server.MapPath(virtualPathAndName));
        }

        /// <summary>
        /// Takes a physical path, unlike the surrounding methods; false when the file is missing or
        /// the delete throws.
        /// </summary>
        public static bool DeleteFile(string physicalPath)
        {
            try
            {
                if (!File.Exists(physicalPath)) return false;
                File.Delete(physicalPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 在folderName目录下按给定文件名和内容生成文件(UTF-8)，返回文件的虚拟路径，失败返回空字符串
        /// </summary>
        public static string CreateOneFileByGivenFileNameAndContentUI(string fileName, string Content, string folderName)
        {
            try
            {
                // Trailing slashes are collapsed to one, so null gives "/" and the file lands in
                // the site root.
                string folder = (folderName ?? string.Empty).TrimEnd('/', '\\') + "/";
                CreateFolder(folder);
                string url = folder + fileName;
                // Any existing file with that name is overwritten, and Encoding.UTF8 writes a
                // byte-order mark.
                File.WriteAllText(Context.Server.MapPath(url), Content ?? string.Empty, Encoding.UTF8);
                return url;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 复制目录(含子目录)，覆盖已有文件
        /// </summary>
        public static bool CopyDirectory(string sourcePath, string destPath)
        {
            try
            {
                if (!Directory.Exists(sourcePath)) return false;
                if (!Directory.Exists(destPath)) Directory.CreateDirectory(destPath);
                foreach (string file in Directory.GetFiles(sourcePath))
                {
                    // Existing files in the destination are overwritten.
                    File.Copy(file, Path.Combine(destPath, Path.GetFileName(file)), true);
                }
                foreach (string dir in Directory.GetDirectories(sourcePath))
                {
                    // Copying goes depth-first and stops at the first failing subfolder, leaving
                    // files copied so far in place.
                    if (!CopyDirectory(dir, Path.Combine(destPath, Path.GetFileName(dir)))) return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 安装结束：删除安装文件目录和Bin下的安装程序集，转到指定页面
        /// </summary>
        public static void DeleteInstallRedirectUrl(string InstallDirectoryName, string InstallBinDllName, string RedirectUrl)
        {
            string dir = Context.Server.MapPath(InstallDirectoryName);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            string dll = Context.Server.MapPath(InstallBinDllName);
            // Paths are virtual and mapped against the site; removing an assembly from Bin makes
            // ASP.NET restart the application.
            if (File.Exists(dll)) File.Delete(dll);
            // Redirects without ending the response, so the caller's code still runs afterwards.
            Context.Response.Redirect(RedirectUrl, false);
        }
        #endregion

        #region 数据库连接测试
        public static bool TestMYSQL(string connectionString)
        {
            // The connection is created inside CanOpen so that an exception from parsing the
            // string is caught too.
            return CanOpen(() => new MySqlConnection(connectionString));
        }

        public static bool TestMSSql(string connectionString)
        {
            return CanOpen(() => new SqlConnection(connectionString));
        }

        public static bool TestAccess(string connectionString)
        {
            return CanOpen(() => new OleDbConnection(connectionString));
        }

        /// <summary>
        /// A connection string that cannot be parsed or opened gives false.
        /// </summary>
        private static bool CanOpen(Func<System.Data.Common.DbConnection> connect)
        {
            // Any exception from constructing or opening the connection gives false; the using
            // block closes a successful connection straight away.
            try
            {
                using (System.Data.Common.DbConnection conn = connect())
                {
                    conn.Open();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
