/*
 * Email check endpoint that hands the request to Member.CheckEmal through CheckFront. It leaves
 * IsNeedMemberLogin untouched, so the check runs with CheckFront's default for that flag.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Ajax;
namespace MisaZo.Web.Handler.UserCenter
{
    /// <summary>
    /// 检测email是否可用
    /// </summary>
    public class CheckEmail : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();
            CheckFront check = new CheckFront();
            check.Method = new MethodAction(member.CheckEmal);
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
