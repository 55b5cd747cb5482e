/*
 * Returns, as plain text, the card numbers and passwords of the recharge cards bought in one
 * order. The member id comes from the cookie, and the order number, product id and quantity come
 * from the request. All of them are passed to Shop.ViewPurchasedRechargeCard, and each returned
 * row becomes one line of output.
 */
using System;
using System.Data;
using System.Linq;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using System.Text;
namespace MisaZo.Web
{
    public class AViewRechargeCard : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string memid = string.Empty;
            string orderNo = string.Empty;
            int proId = 0;
            int buyNum = 0;

            /*** 前台数据引入 ***/
            memid = MisaZoCookie.ReadMemberId();
            orderNo = Request["orderNo"].ToString();
            proId = Util.ChangeStrToInt(Request["proId"].ToString());
            buyNum = Util.GetPageParamsAndToInt("buyNum");

            using (DataSet rechargCard = Shop.ViewPurchasedRechargeCard(proId, memid, orderNo, buyNum))
            {
                StringBuilder str = new StringBuilder();
                // When the data set fails the check, nothing is appended and the response body is
                // empty.
                if (Util.CheckDataSet(rechargCard))
                {
                    foreach (DataRow dr in rechargCard.Tables[0].Rows)
                    {
                        // Each row yields "卡号:<cardNum>  密码:<Cardpwd>" ended by CRLF, so two cards
                        // give two lines.
                        str.Append("卡号:" + dr["cardNum"].ToString() + "  密码:" + dr["Cardpwd"].ToString() + "\r\n");
                    }
                }
                Response.Write(str.ToString());
            }
        }
    }
}
