/*
 * HTTP handler that routes the request through CheckFront to the member action that edits the SMS
 * pay confirmation status, with member login required. IsReusable is false, so instances are not
 * pooled.
 */
using MisaZo.Ajax;
using System.Web;

namespace MisaZo.Web.Handler.UserCenter
{
    public class EditMemberSmsConfirmPayStatus : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Member myaction = new MisaZo.Ajax.Member();

            CheckFront front = new CheckFront();
            front.Method = myaction.EditMemberSmsConfirmPayStatus;
            front.IsNeedMemberLogin = true;
            front.AjaxProccess(context);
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
