/*
 * Member page for requesting items that are out of stock. The first load runs the login check, and
 * Render writes the generated page HTML before the normal markup. An ASP.NET client callback
 * submits a new request: RaiseCallbackEvent stores its message in CallBackValue, which
 * GetCallbackResult returns to the browser in the same callback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Timers;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Web
{
    public partial class UserItemShortage : System.Web.UI.Page, ICallbackEventHandler
    {
        string CallBackValue = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();

            }
        }
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(MisaZo.Web.Html.ProduceHtmlPage.WriteUserItemShortageFile());
            base.Render(writer);
        }

        #region ICallbackEventHandler 成员

        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            // The argument is three ^-separated fields: product name, needed quantity and remarks.
            // For example, "Tea^5^boxed" gives name Tea, quantity 5 and remark boxed.
            string prename = eventArgument.Split('^')[0];
            decimal num = Util.ChangeStrToDecimal(eventArgument.Split('^')[1].ToString());
            string remark = eventArgument.Split('^')[2];
            string memberid = MisaZo.Common.MisaZoCookie.ReadMemberId();
            // Without a member id in the cookie the callback reports failure before anything is
            // stored.
            if (string.IsNullOrEmpty(memberid))
            {
                CallBackValue = "添加失败！";
                return;
            }
            string pic = string.Empty;
            ItemShortage iteminfo = new ItemShortage();
            iteminfo.MemberId = memberid;
            iteminfo.NeedNum = num;
            iteminfo.ProInNeedName = prename;
            // No picture is gathered here, so ProPic is stored as an empty string.
            iteminfo.ProPic = pic;
            iteminfo.Remarks = remark;
            if (Logic.Shop.AddItemShortage(iteminfo) > 0)
            {
                CallBackValue = "添加成功！";
                // After a successful insert the page HTML is produced again, and its return value
                // is not used.
                MisaZo.Web.Html.ProduceHtmlPage.WriteUserItemShortageFile();
            }
            else
            {
                CallBackValue = "添加失败！";
            }
        }
        #endregion
    }
}
