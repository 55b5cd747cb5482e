/*
 * Bare page with an empty Page_Load and no other server-side code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MisaZo.Web
{
    public partial class pagetest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
