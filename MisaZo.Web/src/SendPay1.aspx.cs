/*
 * Public page that passes the orderId query value to HtmlPay.SendPay when one is present and does
 * nothing otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.Html;
namespace MisaZo.Web
{
    public class SendPay1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["orderId"] != null)
            {
                HtmlPay.SendPay(Request.QueryString["orderId"].ToString());
            }
        }
    }
}
