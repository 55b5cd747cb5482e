/*
 * Public page that writes the hot-product list HTML during Render. The sort column and direction
 * come from two hidden inputs, with the direction converted by Util.ChangeStrToBool, so the values
 * posted back decide the ordering.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public class HotProduct : System.Web.UI.Page
    {
        protected HtmlForm formserv;
        protected HtmlInputHidden hidSortField;
        protected HtmlInputHidden hidSortType;

        protected void Page_Load(object sender, EventArgs e)
        {


        }
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteHotProductFile(hidSortField.Value, Util.ChangeStrToBool(hidSortType.Value)));
            base.Render(writer);
        }
    }
}
