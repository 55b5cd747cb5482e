/*
 * Recharge endpoint that routes the request through CheckFront to the member method for recharge
 * cards, Member.AddMemberBalanceUseRechargeCard, with a member login required. Both settings are
 * made before AjaxProccess is called.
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
    /// 会员使用充值卡充值
    /// </summary>
    public class AddMemberBalanceUseRechargeCard : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Ajax.Member member = new Ajax.Member();
            CheckFront check = new CheckFront();
            check.Method = new MethodAction(member.AddMemberBalanceUseRechargeCard);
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
