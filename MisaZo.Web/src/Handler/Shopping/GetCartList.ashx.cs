/*
 * Returns the cart list through CheckFront, with Cart.GetList as the operation and no member login
 * required. Because the class implements IRequiresSessionState, session state is available while
 * AjaxProccess runs.
 */
using System.Web;
using System.Web.SessionState;
using MisaZo.Ajax;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Web.Handler.Shopping
{
    public class GetCartList : IHttpHandler, IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.CheckFront ck = new MisaZo.Ajax.CheckFront();//检测前台公共类
            MisaZo.Ajax.Cart Ct = new MisaZo.Ajax.Cart();//公共函数或属性加载基类
            ck.IsNeedMemberLogin = false;//是否需要会员登入
            ck.Method = Ct.GetList;//对此次操作定义方法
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
