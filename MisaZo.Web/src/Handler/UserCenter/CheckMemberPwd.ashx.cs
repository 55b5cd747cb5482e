/*
 * Password check endpoint. CheckFront requires a logged-in member and runs
 * Member.CheckMemberPassword from AjaxProccess. The delegate and the login flag are both set
 * before AjaxProccess is called.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Ajax;
namespace MisaZo.Web.Handler.UserCenter
{
    /// <summary>
    ///CheckMemberPwd 的摘要说明
    /// </summary>
    public class CheckMemberPwd : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();
            CheckFront check = new CheckFront();
            check.Method = new MethodAction(member.CheckMemberPassword);
            check.IsNeedMemberLogin = true;
            check.AjaxProccess(context);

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
