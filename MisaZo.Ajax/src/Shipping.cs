/*
 * Checkout endpoints that wrap Shop data sets in a JsonResult and write its serialized form to the
 * response.
 */
using System;
using System.Data;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Json.Util;
using MisaZo.Logic;

namespace MisaZo.Ajax
{
    /// <summary>
    /// 结算：收货地址、付款方式
    /// </summary>
    public class Shipping
    {
        /// <summary>
        /// 当前会员的收货地址，Json；未登录时Success为false
        /// </summary>
        public void GetShippingAddress(HttpContext context)
        {
            JsonResult<DataSet> json = new JsonResult<DataSet>();
            // When no member is logged in, the result is serialized without DataItem or Success
            // being set.
            if (Util.IsMemberLogged())
            {
                AddressList addList = new AddressList();
                // Addresses are looked up by the member ID from the cookie.
                addList.MemberId = MisaZoCookie.ReadMemberId();
                json.DataItem = Shop.GetAddressList(addList);
                json.Success = true;
            }
            context.Response.Write(json.Serialize());
        }

        /// <summary>
        /// 付款方式(银行信息)，Json
        /// </summary>
        public void GetPaymentMode(HttpContext context)
        {
            PaymentMode pm = new PaymentMode();
            pm.ColumnList = "*";
            // Success is set to true whatever Shop.GetPaymentMode returns.
            pm.PageIndex = 0;
            JsonResult<DataSet> json = new JsonResult<DataSet>();
            json.DataItem = Shop.GetPaymentMode(pm);
            json.Success = true;
            context.Response.Write(json.Serialize());
        }
    }
}
