/*
 * Pay-password edit page for members. Only the first, non-postback load runs the login check, and
 * Render writes the HTML built by ProduceHtmlPage.WriteUserPayPasswordEditFile ahead of whatever
 * base.Render emits.
 */
using System;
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
    /// 支付密码修改
    /// </summary>
    public class UserPayPassWordEdit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack == false)
            {
                Util.CheckMemberLogStatusAndRedirect();
            }
        }
        protected override void Render(HtmlTextWriter writer)
        {
            string strResult = MisaZo.Web.Html.ProduceHtmlPage.WriteUserPayPasswordEditFile();

            writer.Write(strResult);
            base.Render(writer);
        }
    }
}
