/*
 * Product list page that needs no login. Render builds its HTML with
 * ProduceHtmlPage.WriteProductFile, passing an empty string, false and the category id.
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

namespace MisaZo.Web
{
    public class _ProductList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The cateId query value is read and converted to an int here in Render rather than in
            // the empty Page_Load.
            int catID = Util.GetPageParamsAndToInt("cateId");
            writer.Write(ProduceHtmlPage.WriteProductFile("", false, catID));
            base.Render(writer);
        }

    }
}
