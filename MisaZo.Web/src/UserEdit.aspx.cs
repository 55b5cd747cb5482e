/*
 * Member profile page. On first load it checks the member's login and, when the request's "action"
 * value is "reg", calls HtmlUser.EditMember. Render then writes ProduceHtmlPage.WriteMemberInfo
 * ahead of the page markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.Html;
using MisaZo.Common;
using MisaZo.Config;

namespace MisaZo.Web
{
    public partial class UserEdit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // Postbacks skip both the login check and the edit call.
            if (!IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();

                if (Request["action"] == "reg")
                {
                    HtmlUser.EditMember();
                }
            }
        }

        /// <summary>
        /// 重写页面Render事件
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteMemberInfo());
            base.Render(writer);
        }
    }
}
