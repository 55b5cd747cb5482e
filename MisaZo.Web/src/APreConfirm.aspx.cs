/*
 * Reports, as a bare code in the response body, whether the current member's balance can pay the
 * cart's order. "0" means the balance is enough, "-1" means it is too low, "1" means no member
 * record was found, and "2" means no order matches the cart's order number.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Caching;
using MisaZo.Entity;
using MisaZo.Web.Html;
using MisaZo.Logic;
using MisaZo.Common;


namespace MisaZo.Web
{
    public class APreConfirm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tipStr = "";

            OrderInfo order = HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo());
            string memberId = MisaZoCookie.ReadMemberId();
            if (order != null)
            {
                decimal TotalCost = order.TotalCost;
                Member member = HtmlUser.GetMemberInfo();
                if (member != null)
                {
                    // Equality counts as enough: a balance of 80 against a total of 80 yields "0",
                    // while 79.99 yields "-1".
                    if (member.AccountBalance >= TotalCost)
                    {
                        tipStr = "0";
                    }
                    else
                    {
                        tipStr = "-1";
                    }
                }
                else
                {
                    tipStr = "1";
                }
            }
            else
            {
                tipStr = "2";
            }

            Response.Write(tipStr);
        }
    }
}
