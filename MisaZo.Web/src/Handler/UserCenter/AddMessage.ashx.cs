/*
 * Passes a message post to CheckFront, with Products.AddMessage as the operation and member login
 * required, and AjaxProccess then handles the request. IsReusable is false, so ASP.NET makes a new
 * handler for each request.
 */
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Ajax;


namespace MisaZo.Web.Handler.UserCenter
{
    public class AddMessage : System.Web.IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Products Prod = new MisaZo.Ajax.Products();//公共函数或属性加载基类
            MisaZo.Ajax.CheckFront ck = new MisaZo.Ajax.CheckFront();//检测前台公共类
            ck.Method = Prod.AddMessage;//对此次操作定义方法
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
