/*
 * Plain page with an empty Page_Load that runs no server-side logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_SaleTargetAnalyse : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
