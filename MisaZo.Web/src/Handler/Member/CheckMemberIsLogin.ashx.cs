/*
 * Endpoint that creates a member AJAX helper and lets its CheckMemberIsLogin method handle the
 * request through the context. Unlike the handlers that go through CheckFront, it sets no login
 * requirement of its own.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Ajax;

namespace MisaZo.Web.Handler.Member
{
    /// <summary>
    /// 检测会员是否已经登录
    /// </summary>
    public class CheckMemberIsLogin : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();
            member.CheckMemberIsLogin(context);
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
