/*
 * Marks an order as paid, but only for the logged-in member who owns it. It writes one status code
 * as the whole response: "1" means updated, "-1" means not the owner or the update failed, "-2"
 * means not logged in, "-3" means already paid and "-4" means no order was found.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Caching;
using MisaZo.Entity;
using MisaZo.Web.Html;
using MisaZo.Common;
using MisaZo.Logic;

namespace MisaZo.Web.Center
{
    public class UpdateOrderStaus : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string orderId = string.Empty;
            int success = -100;
            // A missing or non-numeric AutoId throws here, before any status is written.
            int autoId = int.Parse(Request["AutoId"].ToString());
            using (DataSet ds = Shop.GetOrderInfo(autoId))
            {
                if (Util.CheckDataSet(ds))
                {
                    bool Status = Util.ChangeStrToBool(ds.Tables[0].Rows[0]["paidflag"].ToString());
                    if (!Status)
                    {
                        if (Util.IsMemberLogged())
                        {
                            // The order's MemberId is compared with the member id in the cookie. A
                            // mismatch skips the update and gives 0, which is reported as "-1".
                            success = ds.Tables[0].Rows[0]["MemberId"].ToString() == MisaZoCookie.ReadMemberId() ? Shop.UpdateOrderStaus(autoId, true) : 0;
                            if (success > 0)
                            {
                                orderId = "1";
                            }
                            else
                            {
                                orderId = "-1";
                            }
                        }
                        else
                        {
                            orderId = "-2";
                        }
                    }
                    else
                    {
                        orderId = "-3";
                    }
                }
                else
                {
                    orderId = "-4"; 
                }
            }
            Response.Write(orderId);
        }
    }
}
