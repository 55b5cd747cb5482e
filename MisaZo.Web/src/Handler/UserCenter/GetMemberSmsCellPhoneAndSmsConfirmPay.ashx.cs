/*
 * Runs Member.GetMemberSmsCellPhoneAndSmsConfirmPay through CheckFront.AjaxProccess with member
 * login required. The class does not implement IRequiresSessionState, so ASP.NET loads no session
 * for this request.
 */
using System.Web;
using MisaZo.Ajax;

namespace MisaZo.Web.Handler.UserCenter
{
    /// <summary>
    /// 获取用户已经生成的短信订单
    /// </summary>
    public class GetMemberSmsCellPhoneAndSmsConfirmPay : System.Web.IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Member m = new MisaZo.Ajax.Member();//公共函数或属性加载基类
            MisaZo.Ajax.CheckFront ck = new MisaZo.Ajax.CheckFront();//检测前台公共类
            ck.Method = m.GetMemberSmsCellPhoneAndSmsConfirmPay;//对此次操作定义方法
            ck.IsNeedMemberLogin = true;//是否需要会员登入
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
