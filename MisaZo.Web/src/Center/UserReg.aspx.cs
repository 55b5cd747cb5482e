/*
 * Renders the page from ProduceHtmlPage.WriteUserRegFile without any login check. On the first
 * request it stores the "ref" parameter in a promotion cookie.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Caching;
using MisaZo.Web.Html;
using MisaZo.Common;

namespace MisaZo.Web.Center
{
    public class UserReg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string Promotion_UserID = Util.GetPageParams("ref");
                // An absent or empty ref skips the write entirely.
                if (Promotion_UserID.Length > 0)
                {
                    // The lifetime handed to the cookie is two hours.
                    TimeSpan oneDay = System.TimeSpan.FromHours(2);
                    MisaZo.Common.MisaZoCookie.WritePromotionCookie(Promotion_UserID, oneDay);
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserRegFile());
            base.Render(writer);
        }

    }
}
