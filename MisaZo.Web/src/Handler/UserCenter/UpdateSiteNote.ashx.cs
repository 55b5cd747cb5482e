/*
 * Site note update endpoint for members. CheckFront runs Member.UpdateSiteNote with the login
 * requirement on, the same setup that DelSiteNote uses for deletes.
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
    ///UpdateSiteNote 的摘要说明
    /// </summary>
    public class UpdateSiteNote : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();
            CheckFront check = new CheckFront();
            check.Method = new MethodAction(member.UpdateSiteNote);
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
