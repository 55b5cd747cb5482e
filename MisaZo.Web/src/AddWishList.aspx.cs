/*
 * Handles a first-load request that adds the product named by the ProId page parameter to the
 * logged-in member's collection, and writes a plain-text result message straight to the response.
 * The member id and language come from the member cookie. The code returned by
 * Logic.Shop.AddMemberCollection picks the message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Web
{
    public partial class AddWishList : System.Web.UI.Page
    {
        public string Result = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                HandleRequest();
        }

        private void HandleRequest()
        {
            if (Util.IsMemberLogged())
            {
                MisaZo.Entity.MemberCollection mcmodel = new MemberCollection();
                mcmodel.ProId = Util.GetPageParamsAndToInt("ProId");
                mcmodel.MemberId = MisaZoCookie.ReadMemberId();
                mcmodel.Languages = MisaZo.Common.MisaZoCookie.ReadMemberLanguage();
                int i = Logic.Shop.AddMemberCollection(mcmodel);
                // A positive return means the row was added and -2 means the product is already
                // collected. Any other value, including 0, gives the generic failure message.
                if (i > 0)
                {
                    Result = "收藏成功!";
                }
                else if (i == -2)
                {
                    Result = "对不起,该商品您已经收藏了!请选择其他商品!";
                }
                else
                {
                    Result = "对不起,发生未知错误,添加失败,请联系我们!";
                }
            }
            else
            {
                // A visitor who is not logged in gets only the login prompt, and nothing is
                // written to the store.
                Result = "对不起,请登陆后继续本操作!";
            }
            Response.Write(Result);
        }
    }
}
