/*
 * A page holding only its form field with an empty load handler; it derives from
 * System.Web.UI.Page rather than BackPageParent, so none of the rights setup of the other admin
 * pages runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MisaZo.Entity;
using MisaZo.Logic;

using MisaZo.Common;
using MisaZo.Web;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class MisaZo_OrderExport : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
