/*
 * Ajax endpoint that passes the request to CheckFront with MisaZo.Ajax.Member.AddMember as the
 * method to run, leaving IsNeedMemberLogin at CheckFront's default.
 */
using System.Web;
using MisaZo.Ajax;

namespace MisaZo.Web.Handler.Member
{
    public class Add : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Member m = new MisaZo.Ajax.Member();
            CheckFront cf = new CheckFront();
            cf.Method = m.AddMember;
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
