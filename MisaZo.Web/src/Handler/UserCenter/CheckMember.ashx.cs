/*
 * Routes the request to Member.CheckMemberId through CheckFront and leaves the login requirement
 * at CheckFront's default. The handler keeps no state, and IsReusable is false, so each request
 * gets a new instance.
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
    /// CheckMember 的摘要说明
    /// </summary>
    public class CheckMember : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();
            CheckFront check = new CheckFront();
            check.Method = new MethodAction(member.CheckMemberId);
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
