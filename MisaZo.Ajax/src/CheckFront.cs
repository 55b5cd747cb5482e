/*
 * Wraps an Ajax handler with a member-login gate. A caller sets Method and IsNeedMemberLogin, then
 * calls AjaxProccess, which always sets a plain-text content type and then either refuses the
 * request or invokes the handler.
 */
using System;
using System.Web;
using MisaZo.Common;

namespace MisaZo.Ajax
{
    /// <summary>
    /// Ajax处理方法
    /// </summary>
    /// <param name="context">当前请求</param>
    public delegate void MethodAction(HttpContext context);

    /// <summary>
    /// 检测前台公共类：需要会员登录的请求在未登录时拒绝，否则执行指定的方法
    /// </summary>
    public class CheckFront
    {
        private MethodAction _method;
        private bool _isNeedMemberLogin = false;

        /// <summary>
        /// 此次操作执行的方法
        /// </summary>
        public MethodAction Method
        {
            get { return _method; }
            set { _method = value; }
        }

        /// <summary>
        /// 是否需要会员登入
        /// </summary>
        public bool IsNeedMemberLogin
        {
            get { return _isNeedMemberLogin; }
            set { _isNeedMemberLogin = value; }
        }

        /// <summary>
        /// 处理当前进程
        /// </summary>
        public void AjaxProccess(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // Login is checked only when the flag is set, and the flag defaults to false, so by
            // default the handler runs for any visitor.
            if (_isNeedMemberLogin && !Util.IsMemberLogged())
            {
                //记下来源页面，登录后返回
                MisaZoCookie.WriteLoginUrlCookie(context.Request.UrlReferrer != null ? context.Request.UrlReferrer.ToString() : context.Request.Url.ToString());
                // When there is no referrer, the requested URL itself is remembered for the return
                // after login.
                context.Response.Write(NoLoginMessage);
                return;
            }
            // With no Method assigned, the request ends with an empty body.
            if (_method != null)
            {
                _method(context);
            }
        }

        /// <summary>
        /// 未登录时的回复
        /// </summary>
        public const string NoLoginMessage = "对不起,请登陆后继续本操作!";
    }
}
