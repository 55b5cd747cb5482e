/*
 * Changes the status of one order for the member who owns it. The order loaded by AutoId must
 * exist and belong to the member in the cookie; otherwise the user is sent to the order list. A
 * Roler value of "1" passes true to the update and any other value passes false. The order list is
 * shown afterwards.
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
using MisaZo.Entity;
using MisaZo.Web.Html;
using MisaZo.Plugin.Pay;
namespace MisaZo.Web
{
    public partial class UpdateOrderStaus : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            using (System.Data.DataSet ds = Shop.GetOrderInfo(int.Parse(Request["AutoId"].ToString())))
            {
                if (!Util.IsMemberLogged() || !Util.CheckDataSet(ds) || ds.Tables[0].Rows[0]["MemberId"].ToString() != MisaZoCookie.ReadMemberId())
                {
                    // Redirect ends the response, so the update below does not run.
                    Response.Redirect("UserOrderList.aspx");
                }
            }
            if (Request["Roler"].ToString()=="1")
            {
                Shop.UpdateOrderStaus(int.Parse(Request["AutoId"].ToString()), true);
            }
            else
            {
                Shop.UpdateOrderStaus(int.Parse(Request["AutoId"].ToString()), false);
            }
            Response.Redirect("UserOrderList.aspx");
            
        }
    }
}
