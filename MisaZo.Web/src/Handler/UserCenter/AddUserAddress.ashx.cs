/*
 * Ajax endpoint that adds a member address by running Member.AddAddress through CheckFront with
 * member login required.
 */
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using MisaZo.Ajax;

namespace MisaZo.Web.Handler.UserCenter
{
    /// <summary>
    /// AddUserAddress 的摘要说明
    /// </summary>
    public class AddUserAddress : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            ///创建一个对象
            MisaZo.Ajax.Member m = new MisaZo.Ajax.Member();
            ///创建一个检查登录的对象
            CheckFront chkFront = new CheckFront();
            // Both the method and the login flag are set before AjaxProccess, which receives the
            // whole request context.
            chkFront.Method = new MethodAction(m.AddAddress);
            chkFront.IsNeedMemberLogin = true;
            chkFront.AjaxProccess(context);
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
