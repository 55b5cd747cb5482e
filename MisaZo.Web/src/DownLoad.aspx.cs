/*
 * Renders the file-list page from ProduceHtmlPage.WriteFileListFile and answers client callbacks
 * that check a member's id and password. ASP.NET first calls RaiseCallbackEvent, which stores
 * "true" or "false" in CallBackValue, and then GetCallbackResult, which returns that value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Web.Html;
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web
{
    public partial class DownLoad : System.Web.UI.Page,System.Web.UI.ICallbackEventHandler
    {
        private string CallBackValue = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// 重写页面Render事件
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            // The generated HTML is written ahead of whatever the page's own markup renders.
            writer.Write(ProduceHtmlPage.WriteFileListFile());
            base.Render(writer);
        }

        /// <summary>
        /// 异步调用结果返回值
        /// </summary>
        /// <returns>返回值</returns>
        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        /// <summary>
        /// 异步调用方法
        /// </summary>
        /// <param name="eventArgument">传递的参数</param>
        public void RaiseCallbackEvent(string eventArgument)
        {
            // The argument is expected as "memberId|password"; one without a '|' throws on the
            // second index.
            string MemberId = eventArgument.Split('|')[0];
            string Pwd = eventArgument.Split('|')[1];

            Member member = new Member();
            member.MemberId = MemberId;
            // The password is hashed with Util.EncryptPassword using "MD5" before the check, and a
            // CheckMember result above zero counts as a match.
            member.Password = Util.EncryptPassword(Pwd, "MD5");
            bool result = Shop.CheckMember(member,false) > 0;

            if (result == true)
            {
                CallBackValue = "true";
            }
            else
            {
                CallBackValue = "false";
            }

            TimeSpan cooikesaveTime = TimeSpan.FromDays(1);
            // The cookie is written in both outcomes, with the member id, an empty second value
            // and a one-day lifetime.
            MisaZoCookie.WriteMemberFileCookie(MemberId,"", cooikesaveTime);
        }
    }
}
