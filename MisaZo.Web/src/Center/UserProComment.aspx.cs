/*
 * Member product comment page. The first load runs the member login check, and rendering writes
 * the comment HTML from ProduceHtmlPage before the page's own output.
 */
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;
using System;
using System.Web.UI;

namespace MisaZo.Web.Center
{
    public class UserProComment : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserProCommentFile());
            base.Render(writer);
        }
    }
}
