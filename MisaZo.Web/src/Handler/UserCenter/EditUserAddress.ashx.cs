/*
 * Ajax endpoint that runs Member.EditAddress through CheckFront.AjaxProccess with
 * IsNeedMemberLogin set to true.
 */
using System.Web;
using MisaZo.Ajax;

namespace MisaZo.Web.Handler.UserCenter
{
    public class EditUserAddress : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Member member = new MisaZo.Ajax.Member();
            CheckFront cf = new CheckFront();
            cf.Method = member.EditAddress;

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
