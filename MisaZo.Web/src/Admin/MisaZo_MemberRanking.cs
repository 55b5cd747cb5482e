/*
 * Admin page deriving from BackPageParent whose Page_Load is empty and calls no base loading.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_MemberRanking : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
