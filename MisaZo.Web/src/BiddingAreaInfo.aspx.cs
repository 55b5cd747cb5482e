/*
 * Public page whose output comes from ProduceHtmlPage.WriteArticleInfoFile. It passes the category
 * name 招投标区, the biddingareainfo.htm template and four $-delimited tokens, and anything
 * base.Render produces follows that text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;
using MisaZo.Entity;
using MisaZo.Logic;
namespace MisaZo.Web
{
    public class BiddingAreaInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteArticleInfoFile("招投标区", "/Template/biddingareainfo.htm", "$misazo_drugbibletitle$ ", "$misazo_biddingareatitle$", "$misazo_drugbiblecontent$", "$misazo_biddingareacontent$"));
            base.Render(writer);
        }
    }
}
