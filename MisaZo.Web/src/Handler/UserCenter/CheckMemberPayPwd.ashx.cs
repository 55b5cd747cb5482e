/*
 * Ajax endpoint that runs Member.CheckMemberPayPassword through CheckFront.AjaxProccess with
 * IsNeedMemberLogin set to true.
 */
using System.Web;
using MisaZo.Ajax;

namespace MisaZo.Web.Handler.UserCenter
{
    public class CheckMemberPayPwd : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Member member = new MisaZo.Ajax.Member();
            CheckFront cf = new CheckFront();
            cf.Method = member.CheckMemberPayPassword;
            // The flag is set before AjaxProccess, which runs the method.
            cf.IsNeedMemberLogin = true;
            cf.AjaxProccess(context);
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
