/*
 * Deletes the address record named by the AutoId request value, but only for a logged-in member
 * whose cookie id matches the record's MemberId, then redirects to UserAddress.aspx.
 */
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
            // A missing or non-numeric AutoId throws here, before any check or redirect.
            using (System.Data.DataSet ds = MisaZo.Logic.Shop.GetAddressListByAutoId(int.Parse(Request["AutoId"].ToString())))
            {
                // Because && short-circuits, Rows[0] is read only after CheckDataSet returns true.
                if (MisaZo.Common.Util.IsMemberLogged() && MisaZo.Common.Util.CheckDataSet(ds) && ds.Tables[0].Rows[0]["MemberId"].ToString() == MisaZo.Common.MisaZoCookie.ReadMemberId())
                {
                    int result = MisaZo.Logic.Shop.DelAddressList(int.Parse(Request["AutoId"].ToString()));
                }
            }
            // This runs whether or not the delete happened.
            Response.Redirect("UserAddress.aspx");
        }
    }
}
