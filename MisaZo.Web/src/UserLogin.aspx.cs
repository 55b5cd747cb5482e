/*
 * Handles the login page's client callback. The argument carries the user name, password and check
 * code separated by '|'. The check code is compared with the session copy, the hashed password is
 * looked up, and a status string is stored for the callback result. On a match, the member is
 * signed in with a cookie lasting the configured number of days. Render writes the generated login
 * HTML ahead of the page's own output.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using MisaZo.Web.UI;
using MisaZo.Common;
using MisaZo.Config;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
	/// <summary>
    /// 前台登陆类
	/// </summary>
    public partial class UserLogin : Page, ICallbackEventHandler
    {
        /// <summary>
        /// Holds the status set by RaiseCallbackEvent; ASP.NET calls GetCallbackResult after it in
        /// the same request, so that call returns this value.
        /// </summary>
        string CallBackValue = string.Empty;

        #region IsCallback Events
        /// <summary>
        /// 结果
        /// </summary>
        /// <returns></returns>
        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            string _arg = Server.UrlDecode(eventArgument);

            // The decoded argument must have at least three '|'-separated parts, or reading index
            // 2 throws IndexOutOfRangeException.
            string userName = _arg.Split('|')[0];
            string userPassWord = _arg.Split('|')[1];
            string checkCode = _arg.Split('|')[2];

            string result = string.Empty;

            string vmemberId = userName;
            string vmemberPassWord = userPassWord;
            string vmemberCheckCode = checkCode;
            //验证验证码
            bool isCheckPass = false;
            if (System.Web.HttpContext.Current.Session["CheckCode"] != null)
            {
                // Only the session copy is lowercased, so a stored code of "AB12" matches only
                // "ab12" from the client. If no code is in session, isCheckPass stays false and
                // the check-code error branch below runs.
                string checkCodeInSession = System.Web.HttpContext.Current.Session["CheckCode"].ToString().ToLower();
                if (vmemberCheckCode == checkCodeInSession)
                {
                    isCheckPass = true;
                }
                else
                {
                    isCheckPass = false;
                    result = "-5";
                }
            }

            if (isCheckPass)
            {    
                if(!string.IsNullOrEmpty(vmemberId)
                   && !string.IsNullOrEmpty(vmemberPassWord))
                {
                    //前端传回真是密码，需要加密和数据库中对比
                    Member _colle = new Member();
                    _colle.MemberId= vmemberId;
               
                   
                    _colle.Password = Util.EncryptPassword(vmemberPassWord, "MD5");
                    // The search result is read as follows: above zero means a match, -1 means not
                    // activated, and anything else means a bad account.
                    int i = Shop.SearchUIMember(_colle);
                    //匹配成功，存cookie
                    if (i > 0)
                    {
                        TimeSpan _loginValidityDate;

                        // For example, a cycle setting of 7 gives a login lasting seven days.
                        _loginValidityDate = TimeSpan.FromDays(Global.MemberCookieCycleNum);

                        Util.MemberLogin(vmemberId, "", _loginValidityDate, Shop.GetRankDiscountByMemberId(new Member(vmemberId)));

                        // "0" tells the client the login succeeded.
                        result = "0";
                    }
                    else if(i==-1)//此用户尚未激活
                    {
                        result = "-1";
                    }
                    else if (i < -1)//帐号 密码不匹配
                    {
                        Util.UIAlert("您的帐号有误!请重新输入!", "UserLogin.aspx");
                        result = "-2";
                    }
                    else
                    {
                        Util.UIAlert("您的帐号有误!请重新输入!", "UserLogin.aspx");
                        result = "-2";
                    }
                }
                else
                {
                    Util.UIAlert("您的帐号有误!请重新输入!", "UserLogin.aspx");
                    result = "-2";
                }
            } 
            else
            {//验证码错误
                Util.UIAlert("您输入的验证码不正确!请重新输入!", "UserLogin.aspx");
                result = "-2";
            }

            CallBackValue = result;

        }
        #endregion

        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 输出静态页
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            // The generated page HTML is written first, and the page's controls render after it.
            writer.Write(ProduceHtmlPage.WriteUserLoginFile());
            base.Render(writer);
        }

        #endregion
        /// <summary>
        /// html
        /// </summary>
        protected string html = "</body></html>";
    }
}
