/*
 * Returns the current member's location list through Member.GetCurrentLocationList, which
 * CheckFront runs with a member login required when AjaxProccess processes the request.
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
    ///GetCurrentCity 的摘要说明
    /// </summary>
    public class GetCurrentCity : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();
            CheckFront check = new CheckFront();
            check.Method = new MethodAction(member.GetCurrentLocationList);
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
