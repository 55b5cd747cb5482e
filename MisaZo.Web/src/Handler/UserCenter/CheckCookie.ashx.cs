/*
 * Cookie check endpoint. The request goes through CheckFront with a member login required, and
 * Member.CheckCookie does the work once AjaxProccess runs.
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
    /// 检测Cookie是否已经存在
    /// </summary>
    public class CheckCookie : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();
            CheckFront check = new CheckFront();
            check.Method = new MethodAction(member.CheckCookie);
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
