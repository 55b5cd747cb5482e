/*
 * Runs Member.CheckVerificationCode through CheckFront.AjaxProccess, with session state enabled by
 * IRequiresSessionState. IsNeedMemberLogin is never set here, so CheckFront's default decides
 * whether login is checked.
 */
using System.Web;
using MisaZo.Ajax;
using MisaZo.Common;

namespace MisaZo.Web.Handler.UserCenter
{
    /// <summary>
    /// 验证验证码
    /// </summary>
    public class CheckVerificationCode : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Member m = new MisaZo.Ajax.Member();//公共函数或属性加载基类
            MisaZo.Ajax.CheckFront ck = new MisaZo.Ajax.CheckFront();//检测前台公共类
            ck.Method = m.CheckVerificationCode;//对此次操作定义方法           
            ck.AjaxProccess(context);//来处理当前进程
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
