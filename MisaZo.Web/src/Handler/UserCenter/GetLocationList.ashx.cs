/*
 * Serves location lists to any visitor. CheckFront runs Member.GetLocationList with
 * IsNeedMemberLogin set to false, whereas GetCurrentCity requires a login.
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
    public class GetLocationList : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();


            CheckFront check = new CheckFront();
            check.Method = new MethodAction(member.GetLocationList);
            check.IsNeedMemberLogin = false;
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
