/*
 * Code-behind for an admin error page; it declares only the form control and its Page_Load is
 * empty, so the page shows its markup unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;

using MisaZo.Entity;
using MisaZo.Web.UI;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    public class MisaZo_Error1 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
