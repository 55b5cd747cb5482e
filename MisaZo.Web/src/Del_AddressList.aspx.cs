using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Pay;

namespace MisaZo.Web
{
    public partial class DelAddressList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // AutoId must be present and numeric; otherwise this throws before anything is
            // deleted.
            int result = MisaZo.Logic.Shop.DelAddressList(int.Parse(Request["AutoId"].ToString()));
            Response.Redirect("UserAddress.aspx");
        }
    }
}
