/*
 * Renders the drug-bible article page. It fills the /Template/drugbibleinfo.htm template through
 * ProduceHtmlPage.WriteArticleInfoFile and writes the result ahead of the page's own output.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    /// <summary>
    /// DrugBibleInfo 的摘要说明
    /// </summary>
    public partial class DrugBibleInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The category name, the template path and four $-delimited markers are passed as
            // given. How the markers are replaced is decided inside WriteArticleInfoFile.
            writer.Write(ProduceHtmlPage.WriteArticleInfoFile("医药宝典", "/Template/drugbibleinfo.htm", "$misazo_drugbibletitle$ ", "$misazo_biddingareatitle$", "$misazo_drugbiblecontent$", "$misazo_biddingareacontent$"));
            base.Render(writer);
        }
    }
}
