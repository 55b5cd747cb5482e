/*
 * Member password change endpoint. CheckFront is told that a login is required and is given
 * Member.EditMemberPassword as its method, and AjaxProccess handles the request. The order of the
 * two settings does not matter, as both precede AjaxProccess.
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
    /// EditMemberPwd 的摘要说明
    /// </summary>
    public class EditMemberPwd : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();
            CheckFront check = new CheckFront();
            check.IsNeedMemberLogin = true;
            check.Method = new MethodAction(member.EditMemberPassword);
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
