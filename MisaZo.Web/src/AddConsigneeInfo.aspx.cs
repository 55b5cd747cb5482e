/*
 * Lets a logged-in member add a delivery address through an ASP.NET client callback, while the
 * page body itself comes from generated HTML. On first load, Util.CheckMemberLogStatusAndRedirect
 * handles a visitor who is not logged in. The callback parses one pipe-separated string into an
 * AddressList and stores it with Shop.AddList. It leaves "1" or "0" in CallBackValue, which
 * GetCallbackResult returns because ASP.NET calls RaiseCallbackEvent first.
 */
using System;
using System.Web.UI;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    /// <summary>
    /// 添加收货地址
    /// </summary>
    public partial class AddConsigneeInfo : Page, ICallbackEventHandler
    {
        protected string html = "</body></html>";

        /// <summary>
        /// Starts as "0", so a callback that returns early still reports failure.
        /// </summary>
        private string CallBackValue = "0";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteAddConsigneeInfo());
            base.Render(writer);
        }

        #region ICallbackEventHandler Members

        public string GetCallbackResult()
        {
            return CallBackValue;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            string param = Server.UrlDecode(eventArgument);//获取参数

            // Fields must arrive in this fixed order: consignee, email, tel, address, zip code,
            // cell phone, fax, area id, remarks. Fewer than nine parts throws
            // IndexOutOfRangeException, and a "|" typed inside a field shifts every later field.
            string[] tmpStr = param.Split('|');

            AddressList addList = new AddressList();

            addList.Consignee = tmpStr[0];
            addList.Email = tmpStr[1];
            addList.Tel = tmpStr[2];
            addList.Address = tmpStr[3];
            addList.ZipCode = tmpStr[4];
            addList.CellPhone = tmpStr[5];
            addList.Fax = tmpStr[6];
            addList.DeliveryAreaId = Util.ChangeStrToInt(tmpStr[7]);
            addList.Remarks = tmpStr[8];
            // The member id comes from the cookie, not from the callback argument; an empty id
            // returns "0" before anything is stored.
            addList.MemberId = MisaZoCookie.ReadMemberId();
            if (string.IsNullOrEmpty(addList.MemberId))
            {
                CallBackValue = "0";
                return;
            }

            if (Shop.AddList(addList) > 0)
            {
                MsgBox.AddAlert(1);
                CallBackValue = "1";
            }
            else
            {
                CallBackValue = "0";
            }
        }
        #endregion
    }
}
