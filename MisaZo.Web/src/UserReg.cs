/*
 * Renders the registration page by writing the HTML from ProduceHtmlPage.WriteUserRegFile before
 * the page's own output. On a non-postback request whose action parameter is "reg", it calls
 * HtmlUser.AddMember before rendering.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Common;
using MisaZo.Config;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Update;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public class UserReg : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Request["action"] looks in the query string, form, cookies and server variables
                // in turn, so the value can come from any of them.
                if (Request["action"] == "reg")
                {
                    MisaZo.Web.Html.HtmlUser.AddMember();
                }
            }

        }

        /// <summary>
        /// 输出静态页
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserRegFile());
            base.Render(writer);
        }
    }
}
