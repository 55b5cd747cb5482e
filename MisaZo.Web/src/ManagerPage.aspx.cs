/*
 * Writes the product-list HTML during Render, the same way the public product page does.
 * hidSortField gives the sort column, and hidSortType, converted to a bool, gives the direction.
 * The HTML is written before base.Render adds the page's own output.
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
    public partial class _ManagerPage : System.Web.UI.Page
    {
        /// <summary>
        /// manager page method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteProductFile(hidSortField.Value, Util.ChangeStrToBool(hidSortType.Value)));
            base.Render(writer);
        }

    }
}
