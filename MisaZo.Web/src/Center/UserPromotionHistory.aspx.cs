/*
 * Member promotion history page. Only the first, non-postback load runs the login check, and every
 * render writes the HTML from ProduceHtmlPage.WriteUserPromotioinList.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Web.Html;

namespace MisaZo.Web.Center
{
    /// <summary>
    /// 我的促销活动
    /// </summary>
    public class UserPromotionHistory : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack == false)
            {
                //判断用户是否已经登录
                Util.CheckMemberLogStatusAndRedirect();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string strResult = MisaZo.Web.Html.ProduceHtmlPage.WriteUserPromotioinList();
            // Writing before base.Render puts the generated HTML ahead of the page's own markup.
            writer.Write(strResult);
            base.Render(writer);
        }

    }
}
