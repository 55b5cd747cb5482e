/*
 * HTTP handler that hands Member.FindPwd to a CheckFront wrapper, whose AjaxProccess runs it
 * against the current request context.
 */
using System.Web;
using System.Web.Services;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Ajax;
namespace MisaZo.Web.Handler.Member
{
    /// <summary>
    /// FindPwd 的摘要说明
    /// </summary>
    public class FindPwd : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Member mem = new MisaZo.Ajax.Member();
            CheckFront clMem = new CheckFront();
            // IsNeedMemberLogin is not set here, so CheckFront's default applies.
            clMem.Method = mem.FindPwd;
            clMem.AjaxProccess(context);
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
