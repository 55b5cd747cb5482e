/*
 * Answers the shopping cart's asynchronous calls. The ShoppingCart request value is split on
 * colons: field 0 is the action, and fields 1 to 3 are a product id, a discount flag and an eSell
 * flag. The action picks one HtmlCart or HtmlPay call, and the string that call returns is written
 * as the whole response body. Some actions also read fields 4 and 5, and any action not matched
 * falls through to a cart record update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.Html;
using MisaZo.Common;
using MisaZo.Entity;
namespace MisaZo.Web
{
    public partial class AddToCart : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.HandleRequest();        
        }

        private void HandleRequest()
        {
            string request = Request["ShoppingCart"].ToString();
            string sResult = string.Empty;

            // Indexes 0 to 3 are read before the switch, so every request needs at least four
            // fields, even for actions such as clear or confirm that ignore them.
            string[] aRequest = request.Split(':');
            string toDo = aRequest[0].ToString();
            string proAutoId = aRequest[1].ToString();
            string discounted = aRequest[2].ToString();
            string isESell = aRequest[3].ToString();

            int iProAutoId = Util.ChangeStrToInt(proAutoId);
            bool iDiscount = Util.ChangeStrToBool(discounted);
            string proAttrVal = string.Empty;
            bool updateSuccess = false;
            int shoppingCartAutoId = 0;

            switch (toDo)
            {
                case "clear":
                    sResult = HtmlCart.ClearShoppingCart();
                    break;
                case "cancel":
                    sResult = HtmlCart.DeleteShoppingCartRecord(iProAutoId);
                    break;
                case "load":
                    // With the eSell flag the item is added and the new total quantity is
                    // returned; without it only the cart HTML is rendered. For example,
                    // load:12:false:true:SUMMER:3 adds product 12 with promo id "(SUMMER)" and
                    // quantity 3.
                    if (Util.ChangeStrToBool(isESell))
                    {
                        string promoid = Server.UrlDecode(aRequest[4].ToString());
                        // A non-blank promo id is wrapped in parentheses, and a blank one passes
                        // through unchanged.
                        promoid = promoid.Trim().Length == 0 ? promoid : "(" + promoid + ")";
                        int cartItemQty = Util.ChangeStrToInt(aRequest[5].ToString());
                        // When ProcessItem fails, the message it leaves in proAttrVal through the
                        // ref becomes the response.
                        if (!HtmlCart.ProcessItem(iProAutoId, iDiscount, ref proAttrVal, promoid, cartItemQty))
                        {
                            sResult = proAttrVal;
                        }
                        else
                        {
                            sResult = HtmlCart.GetTotalQty().ToString("0");
                        }
                    }
                    else
                        sResult = HtmlCart.ShowShoppingCart();
                    break;
                case "gift":
                    string benefitid = aRequest[4].ToString();
                    benefitid = benefitid.Trim().Length == 0 ? benefitid : "(" + benefitid + ")";
                    int iItemQty = Util.ChangeStrToInt(aRequest[5].ToString());
                    sResult = HtmlCart.GiftToShoppingCart(Util.ChangeStrToInt(proAutoId), Util.ChangeStrToBool(discounted), benefitid, iItemQty);
                    break;
                case "confirm":
                    sResult = HtmlCart.FinalShowShoppingCart();
                    break;
                case "coupon":
                    // The coupon action receives the entire undivided request string, not the
                    // split fields.
                    sResult = HtmlPay.PayCallBackValue(request);
                    break;
                case "misazocartsummary":
                    sResult = HtmlCart.GetCartSummary();
                    break;
                case "preupdate":
                    shoppingCartAutoId = Util.ChangeStrToInt(aRequest[4]);
                    // Here the second field is read as a decimal, and field 4 names the cart
                    // record. The trailing true is the only difference from the default branch,
                    // which passes false.
                    sResult = HtmlCart.UpdateShoppingCartRecord(shoppingCartAutoId, Util.ChangeStrToDecimal(proAutoId), Util.ChangeStrToBool(discounted), ref updateSuccess, true);
                    // A successful pre-update answers with an empty body, so the client gets text
                    // only when updateSuccess stays false.
                    if (updateSuccess)
                    {
                        sResult = "";
                    }
                    break;
                default:
                    shoppingCartAutoId = Util.ChangeStrToInt(aRequest[4]);
                    sResult = HtmlCart.UpdateShoppingCartRecord(shoppingCartAutoId, Util.ChangeStrToDecimal(proAutoId), Util.ChangeStrToBool(discounted), ref updateSuccess, false);
                    break;
            }
            Response.Write(sResult);
        }
    }
}
