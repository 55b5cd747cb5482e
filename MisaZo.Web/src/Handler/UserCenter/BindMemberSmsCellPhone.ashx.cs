/*
 * Serves an HTTP request by giving a CheckFront wrapper the member method as its delegate and then
 * passing it the context; implementing IRequiresSessionState gives the handler session access.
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
    /// 绑定会员手机短信
    /// </summary>
    public class BindMemberSmsCellPhone : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Binding the SMS phone number requires a logged-in member.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();
            CheckFront check = new CheckFront();
            check.Method = new MethodAction(member.BindMemberSmsCellPhone);
            // The method and login flag are both set before AjaxProccess runs.
            check.IsNeedMemberLogin = true;
            check.AjaxProccess(context);
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET not reuse this handler instance for other
                // requests.
                return false;
            }
        }
    }
}
