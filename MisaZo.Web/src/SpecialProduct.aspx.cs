/*
 * Writes the special-product HTML from ProduceHtmlPage.WriteSpecialProductFile into the response,
 * then calls base.Render so the page's own markup comes after it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;
using MisaZo.Logic;
using MisaZo.Common;
namespace MisaZo.Web
{
    public class SpecialProduct : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteSpecialProductFile());
            base.Render(writer);
        }
    }
}
