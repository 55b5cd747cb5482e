/*
 * Records a shortage request for a product the current member needs. The URL-decoded request
 * values proName, needNum, remarks and unitName, plus the member id from the cookie, fill an
 * ItemShortage, and Logic.Shop.AddItemShortage stores it. The response body is the plain text "1"
 * when the add returns a positive number and "-1" otherwise.
 */
using System;

using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Web
{
    public class AddItemShortage : System.Web.UI.Page
    {
		protected void Page_Load(object sender, EventArgs e)
		{
            HandleItemShortage();
		}

        /// <summary>
        /// 处理缺货登记
        /// </summary>
        private void HandleItemShortage()
        {
            string s = string.Empty;

            string proName = Server.UrlDecode(Request["proName"].ToString());
            decimal needNum =Util.ChangeStrToDecimal(Server.UrlDecode(Request["needNum"].ToString()));
            string remarks = Server.UrlDecode(Request["remarks"].ToString());
            string memberId = MisaZoCookie.ReadMemberId();
            string unitName =Server.UrlDecode(Request["unitName"].ToString());
            // No picture comes with the request, so ProPic is always stored as an empty string.
            string proPic = string.Empty;

            ItemShortage itemShortage = new ItemShortage();
            itemShortage.MemberId = memberId;
            itemShortage.NeedNum = needNum;
            itemShortage.ProInNeedName = proName;
            itemShortage.ProPic = proPic;
            itemShortage.Remarks = remarks;
            itemShortage.UnitName = unitName;
            if (Logic.Shop.AddItemShortage(itemShortage) > 0)
            {
                s = "1";
            }
            else
            {
                s = "-1";
            }
            //处理结果
            Response.Write(s);
        }
    }
}
