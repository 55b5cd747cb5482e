/*
 * Answers a cart cost request with plain text. Type 2 writes the cart cost summary markup built
 * for the delivery choice. Type 1 writes only the site delivery fee to two decimals, or "0.00"
 * when no delivery is needed. Any other type writes an empty body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public class ACartCostSummary : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            bool blNeedDelivery = Util.ChangeStrToBool(Request["isNeedDelivery"].ToString());
            int iType = Util.ChangeStrToInt(Request["type"].ToString());
            string strResult = string.Empty;
            if (iType == 2)
            {
                strResult = HtmlCart.ShowCartCostSummary(blNeedDelivery);
            }
            else if (iType == 1)
            {
                if (blNeedDelivery)
                {
                    strResult = MisaZo.Web.Html.HtmlContent.GetSiteInfo.DeliveryFee.ToString("0.00");
                }
                else
                {
                    strResult = "0.00";
                }

            }
            Response.Write(strResult);
        }
    }
}
