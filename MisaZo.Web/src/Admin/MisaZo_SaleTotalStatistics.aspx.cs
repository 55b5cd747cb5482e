/*
 * Code-behind whose load handler is empty, so the page adds no server-side behaviour beyond its
 * markup and form1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// MisaZo_SaleTotalStatistics 的摘要说明。
    /// </summary>
    public partial class MisaZo_SaleTotalStatistics : System.Web.UI.Page
    {
        

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
