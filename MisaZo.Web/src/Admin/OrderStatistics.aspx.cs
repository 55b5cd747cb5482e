/*
 * Code-behind for an admin order-statistics page built on BackPageParent; the page's own Page_Load
 * handler is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
    public partial class MisaZo_OrderStatistics : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
